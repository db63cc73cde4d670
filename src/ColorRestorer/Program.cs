/*
 * Reads an image, counts how many pixels hold each level 0..255 in each colour channel, picks per
 * channel a low and high level that cut off the given percent of pixels at each end, then rescales
 * every pixel linearly so that range fills 0..255 and saves the result as PNG. The source is
 * locked once as 24-bit data, and CountLevels and then Stretch both read that lock before it is
 * released. The count arrays are shared by reference with ChannelRangeFinder, so its Find calls
 * must come after counting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using ColorRestorer_implementation______;

namespace ColorRestorer
{
    /// <summary>
    /// Counts the image's levels into ImageData, has ChannelRangeFinder find each channel's range
    /// and stretches that range to 0..255 through RangeResult.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            // With fewer than three arguments it prints usage and sets exit code 1 before opening
            // any file.
            if (args.Length < 3)
            {
                Console.WriteLine("usage: mono ColorRestorer.exe <input image> <output image> <percent>");
                Environment.ExitCode = 1;
                return;
            }
            using (var source = new Bitmap(args[0]))
            using (var target = new Bitmap(source.Width, source.Height, PixelFormat.Format24bppRgb))
            {
                var rect = new Rectangle(0, 0, source.Width, source.Height);
                var image = new ImageData
                {
                    ImageBitmap = source.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb),
                    Width = source.Width,
                    arrBlue = new ushort[256],
                    arrGreen = new ushort[256],
                    arrRed = new ushort[256],
                };
                CountLevels(image);
                // Threshold is a pixel count: percent 1 on a 100x100 image gives 1/100*100*100 =
                // 100. The max fields start at 255, so a channel whose scan never reaches the
                // threshold keeps the full top.
                var finder = new ChannelRangeFinder
                {
                    arrRed = image.arrRed,
                    arrGreen = image.arrGreen,
                    arrBlue = image.arrBlue,
                    Threshold = double.Parse(args[2], CultureInfo.InvariantCulture) / 100 * source.Width * source.Height,
                    newMaxR = 255,
                    newMaxG = 255,
                    newMaxB = 255,
                };
                finder.FindMinRed();
                finder.FindMaxRed();
                finder.FindMinGreen();
                finder.FindMaxGreen();
                finder.FindMinBlue();
                finder.FindMaxBlue();
                var range = new RangeResult
                {
                    ImageBitmap = image.ImageBitmap,
                    TargetBitmap = target.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format24bppRgb),
                    Width = source.Width,
                    newMinR = finder.newMinR,
                    newMaxR = finder.newMaxR,
                    newMinG = finder.newMinG,
                    newMaxG = finder.newMaxG,
                    newMinB = finder.newMinB,
                    newMaxB = finder.newMaxB,
                };
                Stretch(range);
                // Unlocking waits until Stretch has read the source rows, and Save comes after
                // both unlocks.
                source.UnlockBits(range.ImageBitmap);
                target.UnlockBits(range.TargetBitmap);
                target.Save(args[1], ImageFormat.Png);
                Console.WriteLine("R {0}..{1} G {2}..{3} B {4}..{5}", range.newMinR, range.newMaxR,
                    range.newMinG, range.newMaxG, range.newMinB, range.newMaxB);
            }
        }

        /// <summary>
        /// Counts the rows in parallel; each row's counts are added under its channel's lock and
        /// stop at 65535.
        /// </summary>
        static void CountLevels(ImageData image)
        {
            Parallel.For(0, image.ImageBitmap.Height, y =>
            {
                var row = new byte[image.Width * 3];
                // Only Width*3 bytes are copied, so the padding up to Stride is skipped.
                Marshal.Copy(image.ImageBitmap.Scan0 + y * image.ImageBitmap.Stride, row, 0, row.Length);
                // Counting into a local table lets each row take each channel lock once rather
                // than once per pixel.
                var counts = new int[3, 256];
                // i % 3 picks the channel (0 blue, 1 green, 2 red), following the byte order of
                // 24-bit pixel data.
                for (int i = 0; i < row.Length; i++)
                    counts[i % 3, row[i]]++;
                Add(image.arrBlue, counts, 0, ColorArrays.arrblue);
                Add(image.arrGreen, counts, 1, ColorArrays.arrgreen);
                Add(image.arrRed, counts, 2, ColorArrays.arrred);
            });
        }

        /// <summary>
        /// The sum is taken in int before clamping, so a level at 65000 plus 1000 more stores 65535
        /// instead of wrapping.
        /// </summary>
        static void Add(ushort[] levels, int[,] counts, int channel, object gate)
        {
            lock (gate)
                for (int i = 0; i < 256; i++)
                    levels[i] = (ushort)Math.Min(ushort.MaxValue, levels[i] + counts[channel, i]);
        }

        /// <summary>
        /// Maps each channel's min level to 0 and its max to 255; a channel whose max is not above
        /// its min is copied unchanged. Pixels are stored blue, green, red.
        /// </summary>
        static void Stretch(RangeResult range)
        {
            // Ordered blue, green, red so that index i % 3 picks the matching channel.
            var min = new[] { range.newMinB, range.newMinG, range.newMinR };
            var max = new[] { range.newMaxB, range.newMaxG, range.newMaxR };
            var row = new byte[range.Width * 3];
            for (int y = 0; y < range.ImageBitmap.Height; y++)
            {
                Marshal.Copy(range.ImageBitmap.Scan0 + y * range.ImageBitmap.Stride, row, 0, row.Length);
                for (int i = 0; i < row.Length; i++)
                {
                    int c = i % 3;
                    // Example: with min 20, max 220 and byte 120, integer division gives
                    // (120-20)*255/200 = 127. Bytes under min go negative and clamp to 0, and
                    // those over max clamp to 255.
                    if (max[c] > min[c])
                        row[i] = (byte)Math.Max(0, Math.Min(255, (row[i] - min[c]) * 255 / (max[c] - min[c])));
                }
                Marshal.Copy(row, 0, range.TargetBitmap.Scan0 + y * range.TargetBitmap.Stride, row.Length);
            }
        }
    }
}
