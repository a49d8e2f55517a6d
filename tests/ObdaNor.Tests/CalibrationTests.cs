using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ObdaNor.Tests
{
    public class CalibrationTests
    {
        // The stand-in module's raw points of the four targets (screen corners inset by 10%).
        static readonly int[] TargetPoints = { 468, 304, 2540, 304, 366, 1582, 2642, 1582 };

        [Fact]
        public void ManualCalibrationStoresTheFourTouchedPointsAndTouchesComeOutWhereTheyAreMade()
        {
            Module.WriteCalibratedSettings();
            // An old 16:10 calibration 100 units off on every point.
            Module.WritePage(0xA0, 0x0F, Page(1, TargetPoints.Select(v => v + 100).ToArray()));
            using (SP3 sp3 = Module.Start())
            {
                long fourth = 0;
                List<string> seen = Module.Answer(() =>
                {
                    sp3.toolStripMenuCManual.PerformClick();
                    PictureBox target = (PictureBox)Module.Get(sp3, "target");
                    Assert.Equal(new Point(108, 60), target.Location);
                    Point[] next = { new Point(1132, 60), new Point(108, 700), new Point(1132, 700) };
                    for (int i = 0; i < 4; i++)
                    {
                        fourth = Module.LogMark();
                        Module.Touch((target.Left + 20) + " " + (target.Top + 20));
                        // The fourth target is held half a second: none of that touch goes out.
                        if (i == 3)
                            Module.Pump(() => false, 500);
                        Module.Touch("");
                        if (i < 3)
                            Assert.True(Module.Pump(() => target.Location == next[i]));
                    }
                    Assert.True(Module.Pump(() => (int)Module.Get(sp3, "calibrationState") == 0 && Application.OpenForms.OfType<DetectInterfereForm>().Count() == 0));
                });
                Assert.Equal(new[] { (string)Module.Get(sp3, "Msg_CalibrationFinish") }, seen);
                int flag;
                Assert.Equal(TargetPoints, Stored(0xA0, out flag));
                Assert.Equal(1, flag);
                Module.Pump(() => false, 300);
                Assert.DoesNotContain("touch id", Module.LogSince(fourth));
                Point touch = TouchAt(640, 400);
                Assert.InRange(touch.X, 637, 643);
                Assert.InRange(touch.Y, 397, 403);
            }
        }

        [Fact]
        public void DeviceCalibrationShowsItsBannerAndEscapeKeepsTheOldCalibrationAndNotTheBanner()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                sp3.deviceCalibrationToolStripMenuItem.PerformClick();
                Assert.Equal("<Device Calibration>:Please use the Light Pen to touch the target marks on the screen.", ((Label)Module.Get(sp3, "DisplayText")).Text);
                // Two touches far from the targets, then Escape.
                foreach (string wrong in new[] { "200 150", "1000 100" })
                {
                    int state = (int)Module.Get(sp3, "calibrationState");
                    Module.Touch(wrong);
                    Module.Touch("");
                    Assert.True(Module.Pump(() => (int)Module.Get(sp3, "calibrationState") == state + 1));
                }
                Escape(sp3);
                Point touch = TouchAt(640, 400);
                Assert.InRange(touch.X, 637, 643);
                Assert.InRange(touch.Y, 397, 403);

                sp3.toolStripMenuCManual.PerformClick();
                Assert.Equal(Module.Get(sp3, "Msg_Calibration"), ((Label)Module.Get(sp3, "DisplayText")).Text);
                Escape(sp3);
            }
        }

        [Fact]
        public void AutomaticCalibrationFindsTheTargetsTheModuleSeesAndStoresTheirPoints()
        {
            // A view of the screen that puts the five targets into the blocks the capture reads.
            string camera = Path.Combine(Module.Folder, "camera");
            File.WriteAllText(camera, "178 158 620 213 98 403 540 458");
            string grid;
            try
            {
                Module.WriteCalibratedSettings();
                // Page 10 with a ceiling mount (threshold, exposure, points, 0, gain): the fifth
                // target, the lens centre, is at the top.
                Module.WritePage(0x00, 0x0A, new[] { 50, 0, 40, 0 }.Concat(Page(0, TargetPoints).Skip(4)).Concat(new[] { 0, 24 }).ToArray());
                using (SP3 sp3 = Module.Start())
                {
                    long mark = Module.LogMark();
                    List<string> seen = Module.Answer(() =>
                    {
                        sp3.toolStripMenuCAuto.PerformClick();
                        Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("msg=0x8017"), 60000));
                    }, null, DialogResult.OK);
                    Assert.Equal(new[] { "Info.: " + Module.Get(sp3, "AutoStr"), (string)Module.Get(sp3, "Msg_CalibrationFinish") }, seen);
                    Assert.Contains("flash write 0x00A0 page 0x0F", Module.LogSince(mark));
                    // The centres of the targets in this view, within 40 units: the red frame and
                    // diagonals of the calibration screen reach into the marks' search boxes.
                    int[] centres = { 857, 752, 2271, 928, 601, 1536, 2015, 1712 };
                    int flag;
                    int[] stored = Stored(0xA0, out flag);
                    Assert.Equal(1, flag);
                    for (int i = 0; i < 8; i++)
                        Assert.InRange(stored[i], centres[i] - 40, centres[i] + 40);
                    Point touch = TouchAt(640, 400);
                    Assert.InRange(touch.X, 615, 665);
                    Assert.InRange(touch.Y, 375, 425);
                    // The gain regions' grid: where the screen's fifths lie in this view, in
                    // frame pixels (an even grid, as the view's sides are parallel).
                    grid = Regex.Matches(Module.LogSince(mark), @"digital gain regions.* grid (x [\d,]+ y [\d,]+)").Cast<Match>().Last().Groups[1].Value;
                    int[] fifths = { 0, 226, 315, 403, 492, 752, 0, 234, 283, 332, 381, 480 };
                    int[] sent = Regex.Matches(grid, @"\d+").Cast<Match>().Select(m => int.Parse(m.Value)).ToArray();
                    for (int i = 0; i < 12; i++)
                        Assert.InRange(sent[i], fifths[i] - 8, fifths[i] + 8);
                }
                long restart = Module.LogMark();
                using (Module.Start())
                    Assert.Contains("grid " + grid, Module.LogSince(restart));
            }
            finally
            {
                File.Delete(camera);
            }
        }

        [Fact]
        public void AFailedAutomaticCalibrationKeepsTheOldCalibrationAndTheTouches()
        {
            // The module's own view leaves most targets outside the blocks the capture reads.
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // A manual calibration left after two touches far from the targets.
                sp3.toolStripMenuCManual.PerformClick();
                foreach (string wrong in new[] { "200 150", "1000 100" })
                {
                    int state = (int)Module.Get(sp3, "calibrationState");
                    Module.Touch(wrong);
                    Module.Touch("");
                    Assert.True(Module.Pump(() => (int)Module.Get(sp3, "calibrationState") == state + 1));
                }
                Escape(sp3);
                long mark = Module.LogMark();
                List<string> seen = Module.Answer(() =>
                {
                    sp3.toolStripMenuCAuto.PerformClick();
                    Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("msg=0x8017"), 60000));
                }, null, DialogResult.OK);
                Assert.Equal(new[] { "Info.: " + Module.Get(sp3, "AutoStr"), "Info.: Auto calibration failed." }, seen);
                Assert.DoesNotContain("flash write", Module.LogSince(mark));
                Point touch = TouchAt(640, 400);
                Assert.InRange(touch.X, 637, 643);
                Assert.InRange(touch.Y, 397, 403);
            }
        }

        [Fact]
        public void AScreenRatioWithoutCalibrationAsksOnceAndOkStartsTheAutomaticCalibration()
        {
            Module.WriteCalibratedSettings();
            // 16:10, this screen's ratio, not calibrated (flag 0).
            Module.WritePage(0xA0, 0x0F, Page(0, TargetPoints));
            SP3 sp3 = null;
            List<string> seen = Module.Answer(() => sp3 = Module.Start());
            using (sp3)
            {
                string prompt = "Info.: " + Module.Get(sp3, "resStr2") + Environment.NewLine + "< 0 x 0---->1280x800>";
                Assert.Equal(new[] { prompt }, seen);
                Assert.Equal("16:10", sp3.label17.Text);
                // Cancel built the warp of the stored points.
                Point touch = TouchAt(640, 400);
                Assert.InRange(touch.X, 637, 643);
                Assert.InRange(touch.Y, 397, 403);

                // Asked again while the prompt is open: no second prompt. OK: the automatic
                // calibration asks next (and is cancelled).
                seen = Module.Answer(() => Module.Call(sp3, "CheckScreenCaliFlag"), () => sp3.BeginInvoke(new Action(() => Module.Call(sp3, "CheckScreenCaliFlag"))), DialogResult.OK);
                Assert.Equal(new[] { prompt, "Info.: " + Module.Get(sp3, "AutoStr") }, seen);
            }
        }

        [Fact]
        public void WarperMapsTheSourceCornersOntoTheDestinationCornersAndExtendsPastThem()
        {
            Warper warper = new Warper();
            warper.setSource(468, 304, 2540, 304, 366, 1582, 2642, 1582);
            warper.setDestination(128, 80, 1152, 80, 128, 720, 1152, 720);
            warper.computeWarp();
            // The four corners, then the screen's corners as the module sees them (frame x 4).
            int[] source = TargetPoints.Concat(new[] { 224, 160, 2944, 1760 }).ToArray();
            int[] screen = { 128, 80, 1152, 80, 128, 720, 1152, 720, 0, 0, 1280, 800 };
            for (int i = 0; i < source.Length; i += 2)
            {
                float x = 0, y = 0;
                warper.warp(source[i], source[i + 1], ref x, ref y);
                Assert.InRange(x, screen[i] - 1, screen[i] + 1);
                Assert.InRange(y, screen[i + 1] - 1, screen[i + 1] + 1);
            }
        }

        [Fact]
        public void DistortionCorrectionKeepsTheCentreAndTheRadiusAndScalesBetween()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // Lens centre (1604, 900): offsets 100, -60 from the frame's middle; radius 1504.
                float x = 0, y = 0;
                sp3.DistortionCorrection(3008, 1920, 100, -60, 1604 + 752, 900, 10, ref x, ref y);
                Assert.Equal(1604 + 752 * 0.925, x, 1);
                Assert.Equal(900, y, 1);
                sp3.DistortionCorrection(3008, 1920, 100, -60, 1604 + 1504, 900, 10, ref x, ref y);
                Assert.Equal(3108, x, 1);
                // K 0 keeps the point, its offset cut to whole units towards the centre.
                sp3.DistortionCorrection(3008, 1920, 100, -60, 2000.6f, 500.4f, 0, ref x, ref y);
                Assert.Equal(2000, x, 1);
                Assert.Equal(501, y, 1);
            }
        }

        [Fact]
        public void TargetImageStepsJudgeEachBlockAloneAndDrawCrossesNearTheEdge()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // A speck clearer's block with 6 white of 20 is kept, whatever the black blocks
                // before it held.
                Bitmap image = new Bitmap(8, 5);
                using (Graphics g = Graphics.FromImage(image))
                {
                    g.Clear(Color.Black);
                    g.FillRectangle(Brushes.White, 5, 0, 2, 3);
                }
                Module.Set(sp3, "result", image);
                Module.Call(sp3, "eatSuperStar");
                Assert.Equal(255, ((Bitmap)Module.Get(sp3, "result")).GetPixel(5, 1).R);

                // A cross 3 pixels from the corner draws the part that lies on the image.
                Module.Set(sp3, "_PointSource", new Bitmap(100, 80));
                Module.Set(sp3, "_noPointSource", new Bitmap(100, 80));
                Module.Call(sp3, "drawCrossLine", 3.0, 3.0);
                Module.Call(sp3, "drawCrossLine_2", 96.0, 76.0);
                Bitmap crosses = (Bitmap)Module.Get(sp3, "_PointSource");
                Assert.Equal(Color.FromArgb(255, 0, 0), crosses.GetPixel(12, 3));
                Assert.Equal(Color.FromArgb(0, 0, 255), crosses.GetPixel(96, 70));
            }
        }

        static void Escape(SP3 sp3)
        {
            Module.Call(sp3, "CalibrationForm_KeyDown", Module.Get(sp3, "CalibrationForm"), new KeyEventArgs(Keys.Escape));
        }

        /// <summary>
        /// Touches the screen point through the module and returns where the touch report put it.
        /// </summary>
        static Point TouchAt(int x, int y)
        {
            long mark = Module.LogMark();
            Module.Touch(x + " " + y);
            Module.Touch("");
            Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("touch id=0 up")));
            Match down = Regex.Match(Module.LogSince(mark), @"touch id=0 down x=(\d+) y=(\d+)");
            Assert.True(down.Success);
            return new Point(int.Parse(down.Groups[1].Value), int.Parse(down.Groups[2].Value));
        }

        /// <summary>
        /// The data of a ratio page's flash write: the flag, three zeros, then the four points.
        /// </summary>
        static int[] Page(int flag, int[] points)
        {
            List<int> data = new List<int> { flag, 0, 0, 0 };
            foreach (int v in points)
            {
                data.Add(v & 0xFF);
                data.Add(v >> 8);
            }
            return data.ToArray();
        }

        /// <summary>
        /// The flag and the four points the module keeps in the flash page at address.
        /// </summary>
        static int[] Stored(int address, out int flag)
        {
            byte[] flash = File.ReadAllBytes(Path.Combine(Module.Folder, "flash.bin"));
            // Report byte 5 (the page id) is kept at 2 * address.
            flag = flash[2 * address + 1];
            int[] points = new int[8];
            for (int i = 0; i < 8; i++)
                points[i] = flash[2 * address + 5 + 2 * i] | flash[2 * address + 6 + 2 * i] << 8;
            return points;
        }
    }
}
