/*
 * Holds a range either as two int bounds or as two object bounds, depending on which constructor
 * runs; the other pair keeps its default of 0 or null.
 */
namespace PABCSystem
{
    public struct Diapason
    {
        public int low;
        public int high;
        public object clow;
        public object chigh;
        public void InitializeDefaults()
        {
        }
        public void ClearBounds()
        {
        }
        /// <summary>
        /// Chaining to this() zeroes every field before the chosen pair is assigned.
        /// </summary>
        public Diapason(int _low, int _high) : this()
        {
            this.InitializeDefaults();
low = _low;
high = _high;
        }
        public Diapason(object _low, object _high) : this()
        {
            this.InitializeDefaults();
clow = _low;
chigh = _high;
        }
        public static bool operator==(Diapason  a, Diapason  b)
        {
            if (!(a.low == b.low)) 
            return false;
            if (!(a.high == b.high)) 
            return false;
            // The object bounds compare by reference, so two ranges each built as new
            // Diapason((object)1, (object)1) box separately and are unequal.
            if (!(a.clow == b.clow)) 
            return false;
            if (!(a.chigh == b.chigh)) 
            return false;
            return true;
        }
        public static bool operator!=(Diapason  a, Diapason  b)
        {
            if (a.low != b.low)
            return true;
            if (a.high != b.high)
            return true;
            if (a.clow != b.clow)
            return true;
            if (a.chigh != b.chigh)
            return true;
            return false;
        }
    }
}
