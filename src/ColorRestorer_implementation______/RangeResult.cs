/*
 * Carries the locked source and target pixel data, the width in pixels and each channel's min and
 * max level, all of which Stretch reads to rescale source rows into the target.
 */
namespace ColorRestorer_implementation______
{
    public class RangeResult
    {
        public System.Drawing.Imaging.BitmapData ImageBitmap;
        public System.Drawing.Imaging.BitmapData TargetBitmap;
        public int Width;
        public ushort newMinB;
        public ushort newMaxB;
        public ushort newMinG;
        public ushort newMaxG;
        public ushort newMinR;
        public ushort newMaxR;
        public void Initialize()
        {
        }
        public RangeResult() => Initialize();
    }
}
