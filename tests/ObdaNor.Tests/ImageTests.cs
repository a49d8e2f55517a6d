using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObdaNor.Tests
{
    /// <summary>
    /// The camera image and touch-area jobs: preview, full preview, manual and automatic mask,
    /// digitizer check. The module's camera sees this test's screen; with its IR shutter closed
    /// (as at start) the frame is dark except for a spot at each finger.
    /// </summary>
    public class ImageTests
    {
        /// <summary>
        /// Holds a finger at a screen point and returns its raw camera point, as the main
        /// window's log lists it ("1 points X ,Y").
        /// </summary>
        static Point Finger(SP3 sp3, int x, int y)
        {
            Module.Touch(x + " " + y);
            Assert.True(Module.Pump(() => sp3.listBox2.Items.Count > 0 && sp3.listBox2.Items[0].ToString().Contains(" 1 points")));
            string[] parts = sp3.listBox2.Items[0].ToString().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            return new Point(int.Parse(parts[3]), int.Parse(parts[4]));
        }

        /// <summary>
        /// Lifts the fingers and waits for the main window's log of the empty frame.
        /// </summary>
        static void Lift(SP3 sp3)
        {
            Module.Touch("");
            Assert.True(Module.Pump(() => sp3.listBox2.Items[0].ToString().Contains("Mode :0")));
        }

        /// <summary>
        /// Runs the action and answers the file dialog it opens with the file name and Save.
        /// </summary>
        static void Save(Action action, FileDialog dialog, string fileName)
        {
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (((Form)typeof(FileDialog).GetField("form", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Visible)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).Text = fileName;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog)).PerformClick();
                    }
                };
                timer.Start();
                action();
            }
        }

        [Fact]
        public void PreviewShowsTheModulesFrameWithTheFingerSpot()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                Point raw = Finger(sp3, 640, 200);
                Module.Call(sp3, "PreviewWindow_Click", null, EventArgs.Empty);
                PreviewForm preview = (PreviewForm)Module.Get(sp3, "previewDialog");
                Assert.True(Module.Pump(() => preview.pictureBox1.Image != null));
                Bitmap image = (Bitmap)preview.pictureBox1.Image;
                Assert.Equal(new Size(752, 480), image.Size);
                // Quarter scale shown x4: the picture's pixels are the frame's, a quarter of raw.
                Assert.True(image.GetPixel(raw.X / 4 + 1, raw.Y / 4 + 1).R > 200);
                Assert.Equal(Color.FromArgb(255, 0, 0, 0), image.GetPixel(raw.X / 4 + 40, raw.Y / 4));
                preview.Close();
                Lift(sp3);
            }
        }

        [Fact]
        public void ATileWithABrokenSequenceIsDroppedAndTheOthersAreDrawn()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                Module.Call(sp3, "PreviewWindow_Click", null, EventArgs.Empty);
                PreviewForm preview = (PreviewForm)Module.Get(sp3, "previewDialog");
                Assert.True(Module.Pump(() => preview.pictureBox1.Image != null));
                ((Timer)Module.Get(sp3, "imagetimer")).Stop();
                Module.Pump(() => false, 600);
                // A version query from another handle puts a group-4 report numbered 0 before
                // the first tile's 69 reports: the tile's own report 0 then breaks the sequence.
                Module.Send(0, 4, 0, 0);
                Module.Pump(() => false, 200);
                Module.Call(sp3, "LoadShrunkImage2");
                Bitmap image = (Bitmap)preview.pictureBox1.Image;
                Assert.Equal(0, image.GetPixel(128, 128).A);
                Assert.Equal(255, image.GetPixel(384, 128).A);
                Assert.Equal(255, image.GetPixel(128, 384).A);
                preview.Close();
            }
        }

        [Fact]
        public void FullPreviewSaveWritesTheShownImage()
        {
            Module.WriteCalibratedSettings();
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            using (SP3 sp3 = Module.Start())
            {
                Point raw = Finger(sp3, 640, 200);
                sp3.button1.PerformClick();
                FullPreviewForm full = (FullPreviewForm)Module.Get(sp3, "fullpreviewDialog");
                full.btn_fullpreview.PerformClick();
                Save(() => full.btn_Save.PerformClick(), sp3.saveFileDialog1, file);
                using (Bitmap saved = new Bitmap(file))
                {
                    Assert.Equal(new Size(752, 480), saved.Size);
                    Assert.Equal(255, saved.GetPixel(raw.X / 4, raw.Y / 4).R);
                    Assert.Equal(0, saved.GetPixel(raw.X / 4 + 40, raw.Y / 4).R);
                }
                SP3.MaskSetingMode = false;
                full.btn_OK.PerformClick();
                Lift(sp3);
            }
            File.Delete(file);
        }

        [Fact]
        public void RegionGainDefaultSendsTheFactoryTable()
        {
            Module.WriteCalibratedSettings();
            Module.WritePage(0x40, 0x0C, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9, 9);
            using (SP3 sp3 = Module.Start())
            {
                sp3.button1.PerformClick();
                FullPreviewForm full = (FullPreviewForm)Module.Get(sp3, "fullpreviewDialog");
                long mark = Module.LogMark();
                full.btn_Default.PerformClick();
                Assert.Contains("digital gain regions 3 3 2 2 2 4 3 2 2 2 4 4 3 3 3 7 5 4 5 5 7 6 5 6 8 ", Module.LogSince(mark));
                SP3.MaskSetingMode = false;
                full.btn_OK.PerformClick();
            }
        }

        /// <summary>
        /// Runs the manual mask up to the merged image in the full preview, as the tray's Touch
        /// area > Manual does.
        /// </summary>
        static FullPreviewForm ManualMask(SP3 sp3)
        {
            Module.Call(sp3, "manualMaskToolStripMenuItem_Click", null, EventArgs.Empty);
            FullPreviewForm full = (FullPreviewForm)Module.Get(sp3, "fullpreviewDialog");
            Assert.True(Module.Pump(() => ((Form)Module.Get(sp3, "ImageCalibrationForm")).IsDisposed, 30000));
            return full;
        }

        [Fact]
        public void ManualMaskOkSendsTheCornersSetWhileTheMaskImageIsShown()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                FullPreviewForm full = ManualMask(sp3);
                Assert.NotNull(full.pictureBox1.Image);
                sp3.textBoxP1X.Text = "200"; sp3.textBoxP1Y.Text = "140";
                sp3.textBoxP2X.Text = "2808"; sp3.textBoxP2Y.Text = "140";
                sp3.textBoxP3X.Text = "2970"; sp3.textBoxP3Y.Text = "1790";
                sp3.textBoxP4X.Text = "40"; sp3.textBoxP4Y.Text = "1790";
                sp3.buttonSetMask.PerformClick();
                // OK in mask setting mode also writes flash and restarts the program, which a
                // test cannot follow: the mode is left first, so OK takes its closing branch.
                SP3.MaskSetingMode = false;
                long mark = Module.LogMark();
                full.btn_OK.PerformClick();
                Assert.Equal("ir shutter close\nmask on 200,140 2808,140 2970,1790 40,1790\n", Module.LogSince(mark).Replace("stop image\n", ""));
                Assert.True(full.IsDisposed);
            }
        }

        [Fact]
        public void MaskImageKeepsTheBrighterOfTheShutterClosedAndOpenFrames()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // Shutter closed: dark with the finger spot. Open: the black mask screen with its
                // white frame and diagonals, which cross at the screen's centre, frame (376,228).
                Point raw = Finger(sp3, 640, 200);
                FullPreviewForm full = ManualMask(sp3);
                Bitmap merged = (Bitmap)full.pictureBox1.Image;
                Assert.Equal(255, merged.GetPixel(raw.X / 4, raw.Y / 4).R);
                Assert.Equal(255, merged.GetPixel(376, 228).R);
                Assert.Equal(0, merged.GetPixel(376, 330).R);
                SP3.MaskSetingMode = false;
                full.btn_OK.PerformClick();
                Lift(sp3);
            }
        }

        [Fact]
        public void CheckMaskImageCountsTheDarkSamplesOfBlock320x128Only()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                sp3.button1.PerformClick();
                FullPreviewForm full = (FullPreviewForm)Module.Get(sp3, "fullpreviewDialog");
                // Shutter closed: the whole frame is dark.
                Assert.True((bool)Module.Call(sp3, "CheckMaskImage"));
                // Shutter open on a black screen with a white patch over frame block (320,128):
                // the three other blocks it reads are dark but not counted.
                using (Form screen = new Form { FormBorderStyle = FormBorderStyle.None, BackColor = Color.Black, StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.Bounds, TopMost = true })
                {
                    screen.Controls.Add(new Panel { BackColor = Color.White, Bounds = new Rectangle(515, 175, 155, 170) });
                    screen.Show();
                    Module.Pump(() => false, 300);
                    Module.Call(sp3, "IRopen");
                    Assert.False((bool)Module.Call(sp3, "CheckMaskImage"));
                }
                SP3.MaskSetingMode = false;
                full.btn_OK.PerformClick();
            }
        }

        [Fact]
        public void DigitizerMessageOnlyWithoutADigitizer()
        {
            Module.WriteCalibratedSettings();
            string unplugged = Path.Combine(Module.Folder, "unplugged");
            using (SP3 sp3 = Module.Start())
            {
                Assert.Empty(Module.Answer(() => Module.Call(sp3, "deviceCheckToolStripMenuItem_Click", null, EventArgs.Empty)));
                File.WriteAllText(unplugged, "");
                try
                {
                    Assert.Equal(new[] { "Info.: " + Module.Get(sp3, "Msg_Maskpreviewlong") }, Module.Answer(() => Module.Call(sp3, "deviceCheckToolStripMenuItem_Click", null, EventArgs.Empty)));
                }
                finally
                {
                    File.Delete(unplugged);
                }
                Assert.Equal(new[] { "Info.: " + Module.Get(sp3, "Msg_Maskpreviewlong") }, Module.Answer(() => sp3.button10.PerformClick()));
            }
        }

        /// <summary>
        /// A black screen over the auto mask form with five white marks placed where this
        /// camera's view puts them in the blocks the capture reads: top-left, then the one it
        /// takes for the lens centre, top-right, bottom-left, bottom-right (frame (100,90),
        /// (400,210), (665,235), (165,350), (480,410)).
        /// </summary>
        static Form Marks()
        {
            Form marks = new Form { FormBorderStyle = FormBorderStyle.None, BackColor = Color.Black, StartPosition = FormStartPosition.Manual, Bounds = Screen.PrimaryScreen.Bounds, TopMost = true, ShowInTaskbar = false };
            foreach (Point c in new[] { new Point(96, 111), new Point(686, 363), new Point(1185, 414), new Point(255, 636), new Point(826, 746) })
                marks.Controls.Add(new Panel { BackColor = Color.White, Bounds = new Rectangle(c.X - 12, c.Y - 12, 24, 24) });
            marks.Show();
            return marks;
        }

        static Point[] Corners(string line)
        {
            string[] parts = line.Substring(line.LastIndexOf(" on ") + 4).Split(' ', ',');
            Point[] corners = new Point[4];
            for (int i = 0; i < 4; i++)
                corners[i] = new Point(int.Parse(parts[2 * i]), int.Parse(parts[2 * i + 1]));
            return corners;
        }

        /// <summary>
        /// The auto mask as on its second run (no confirmation), with the marks on the screen.
        /// </summary>
        static Form AutoMask(SP3 sp3)
        {
            Module.Set(sp3, "MaskAutoState", true);
            Module.Call(sp3, "autoMaskToolStripMenuItem_Click", null, EventArgs.Empty);
            return Marks();
        }

        [Fact]
        public void AutoMaskPushesTheFoundCornersOutAndStoresThem()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                using (AutoMask(sp3))
                    Assert.True(Module.Pump(() => !(bool)Module.Get(sp3, "MaskAutoState"), 30000));
                string[] log = Module.LogSince(mark).Split('\n');
                int found = Array.FindIndex(log, l => l.StartsWith("mask on "));
                int stored = Array.FindLastIndex(log, l => l.StartsWith("mask on "));
                Point[] first = Corners(log[found]), last = Corners(log[stored]);
                Assert.Equal(log[stored - 1].Replace("pre-mask", "mask"), log[stored]);
                Assert.Contains("flash write 0x0020 page 0x0B", string.Join("\n", log, stored, log.Length - stored));
                Assert.True(last[0].X < first[0].X && last[0].Y < first[0].Y);
                Assert.True(last[1].X > first[1].X && last[1].Y < first[1].Y);
                Assert.True(last[2].X > first[2].X && last[2].Y > first[2].Y);
                Assert.True(last[3].X < first[3].X && last[3].Y > first[3].Y);
                Assert.Equal(last, new[] { SP3.MaskP1, SP3.MaskP2, SP3.MaskP3, SP3.MaskP4 });
                // The module sends touches again once the run has ended.
                mark = Module.LogMark();
                Module.Touch("640 400");
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("touch id=0 down")));
                Lift(sp3);
            }
        }

        [Fact]
        public void EscapeDuringTheAutoMaskStopsTheCornerPush()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                using (AutoMask(sp3))
                {
                    Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("pre-mask on"), 30000));
                    Module.Call(sp3, "ImageCalibrationForm_KeyDown", null, new KeyEventArgs(Keys.Escape));
                }
                mark = Module.LogMark();
                Module.Pump(() => false, 2000);
                Assert.DoesNotContain("mask on", Module.LogSince(mark));
                Assert.False((bool)Module.Get(sp3, "MaskAutoState"));
            }
        }
    }
}
