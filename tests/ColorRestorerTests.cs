/*
 * Checks the colour restoring program from outside. Restore runs Program.Main on a bitmap saved to
 * a temporary PNG and reads the result back. The Main tests check the colours that come out for
 * set inputs and the exit code for bad arguments. The ChannelRangeFinder test drives the red range
 * search on a hand-built histogram.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ColorRestorer;
using ColorRestorer_implementation______;
using Xunit;

namespace Tests
{
    public class ColorRestorerTests
    {
        /// <summary>
        /// Saves the input, runs Main with the input path, the output path and the percent text,
        /// and reads the result.
        /// </summary>
        static Bitmap Restore(Bitmap input, string percent)
        {
            var inputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            var outputPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            input.Save(inputPath, ImageFormat.Png);
            Program.Main(new[] { inputPath, outputPath, percent });
            // Loading from a copy of the bytes keeps the Bitmap from holding the output file, so
            // the File.Delete below can succeed.
            var output = new Bitmap(new MemoryStream(File.ReadAllBytes(outputPath)));
            File.Delete(inputPath);
            File.Delete(outputPath);
            return output;
        }

        [Fact]
        public void MainStretchesANarrowBandToTheFullRange()
        {
            var input = new Bitmap(10, 10, PixelFormat.Format24bppRgb);
            for (int y = 0; y < 10; y++)
                for (int x = 0; x < 10; x++)
                    input.SetPixel(x, y, Color.FromArgb(50 + x * 5, 100 - y * 5, 75));
            // Red runs 50..95 along x and green 100..55 down y, while blue stays at 75. So (0,0)
            // goes from (50,100,75) to (0,255,75) and (9,9) from (95,55,75) to (255,0,75).
            var output = Restore(input, "1");
            Assert.Equal(Color.FromArgb(0, 255, 75).ToArgb(), output.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.FromArgb(255, 0, 75).ToArgb(), output.GetPixel(9, 9).ToArgb());
        }

        [Fact]
        public void LevelCountsStopAt65535RatherThanWrapping()
        {
            // 256x257 pixels: the top row of 256 is painted level 50 and the other 65536 stay at
            // level 100.
            var input = new Bitmap(256, 257, PixelFormat.Format24bppRgb);
            using (var g = Graphics.FromImage(input))
            {
                g.Clear(Color.FromArgb(100, 100, 100));
                g.FillRectangle(new SolidBrush(Color.FromArgb(50, 50, 50)), 0, 0, 256, 1);
            }
            // 65536 pixels at level 100 would wrap to a count of 0, so the max would be 50.
            Assert.Equal(Color.White.ToArgb(), Restore(input, "0.1").GetPixel(0, 1).ToArgb());
        }

        [Fact]
        public void MainWithoutThreeArgumentsExitsWithOne()
        {
            Program.Main(new[] { "in.png", "out.png" });
            // Environment.ExitCode is process-wide, so it is set back to 0 and later tests and the
            // runner don't see the 1.
            Assert.Equal(1, Environment.ExitCode);
            Environment.ExitCode = 0;
        }

        [Fact]
        public void RangeFinderScansUpForMinAndDownForMax()
        {
            var counts = new ushort[256];
            counts[0] = 4;
            counts[1] = 3;
            counts[2] = 5;
            counts[255] = 9;
            counts[254] = 1;
            // With Threshold 10, the running sum from the bottom is 4, 7, then 12 at index 2. From
            // the top it is 9, then 10 at index 254. newMaxR starts at 7 to show that FindMaxRed
            // replaces it.
            var finder = new ChannelRangeFinder { arrRed = counts, Threshold = 10, newMaxR = 7 };
            finder.FindMinRed();
            finder.FindMaxRed();
            Assert.Equal(2, finder.newMinR);
            Assert.Equal(254, finder.newMaxR);

            // 100 is more than the total of all counts (22), and both bounds are expected to stay
            // at 2 and 254.
            finder.Threshold = 100;
            finder.FindMinRed();
            finder.FindMaxRed();
            Assert.Equal(2, finder.newMinR);
            Assert.Equal(254, finder.newMaxR);
        }
    }
}
