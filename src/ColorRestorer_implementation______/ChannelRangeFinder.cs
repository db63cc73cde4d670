/*
 * Finds each channel's low and high cut levels from its 256-entry count array. A Find method sums
 * counts upward from 0, or downward from 255, and stores the first level where the running total
 * reaches Threshold. The six methods are independent and each writes one field, so the arrays and
 * Threshold must be set before any of them is called.
 */
namespace ColorRestorer_implementation______
{
    public class ChannelRangeFinder
    {
        public ushort[] arrRed;
        public double Threshold;
        public ushort newMinR;
        public ushort newMaxR;
        public ushort[] arrGreen;
        public ushort newMinG;
        public ushort newMaxG;
        public ushort[] arrBlue;
        public ushort newMinB;
        public ushort newMaxB;
        public void Initialize()
        {
        }
        public ChannelRangeFinder() => Initialize();
        public void FindMinRed()
        {
            // Example: counts 5, 10, 50 at levels 0..2 with Threshold 12 give totals 5 then 15, so
            // newMinR is 1. A Threshold of 0 or below stops at level 0, and one above the array's
            // total leaves newMinR unchanged.
            ulong total = 0;
            for (int i = 0; i <= 255;i++)
            {
                total += arrRed[i];
                if (total >= Threshold) 
                {
                    newMinR = (ushort)i;
                    break;
                }
            }
        }
        public void ResetMinRed()
        {
        }
        public void FindMaxRed()
        {
            // Mirrors FindMinRed from the top, and a Threshold above the total leaves newMaxR at
            // its previous value.
            ulong total = 0;
            int i = 255;
            while (i >= 0) 
            {
                total += arrRed[i];
                if (total >= Threshold)
                {
                    newMaxR = (ushort)i;
                    break;
                }
                i--;
            }
        }
        public void ResetMaxRed()
        {
        }
        public void FindMinGreen()
        {
            // Green and blue repeat the red scans on their own arrays.
            ulong total = 0;
            for (int i = 0; i <= 255;i++)
            {
                total += arrGreen[i];
                if (total >= Threshold) 
                {
                    newMinG = (ushort)i;
                    break;
                }
            }
        }
        public void ResetMinGreen()
        {
        }
        public void FindMaxGreen()
        {
            ulong total = 0;
            int i = 255;
            while (i >= 0) 
            {
                total += arrGreen[i];
                if (total >= Threshold)
                {
                    newMaxG = (ushort)i;
                    break;
                }
                i--;
            }
        }
        public void ResetMaxGreen()
        {
        }
        public void FindMinBlue()
        {
            ulong total = 0;
            for (int i = 0; i <= 255;i++)
            {
                total += arrBlue[i];
                if (total >= Threshold) 
                {
                    newMinB = (ushort)i;
                    break;
                }
            }
        }
        public void ResetMinBlue()
        {
        }
        public void FindMaxBlue()
        {
            ulong total = 0;
            int i = 255;
            while (i >= 0) 
            {
                total += arrBlue[i];
                if (total >= Threshold)
                {
                    newMaxB = (ushort)i;
                    break;
                }
                i--;
            }
        }
    }
}
