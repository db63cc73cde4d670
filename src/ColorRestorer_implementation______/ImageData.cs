/*
 * Carries the locked source pixels, the width in pixels and the three per-level count arrays that
 * CountLevels fills.
 */
namespace ColorRestorer_implementation______
{
    public class ImageData
    {
        public System.Drawing.Imaging.BitmapData ImageBitmap;
        public int Width;
        public ushort[] arrBlue;
        public ushort[] arrGreen;
        public ushort[] arrRed;
        public void Initialize()
        {
        }
        public ImageData() => Initialize();
    }
}
