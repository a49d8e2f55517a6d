using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ObdaNor.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SensitivityOpensOnTheStoredStepSendsTheSlidersThresholdAndWritesFlashOnExit()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // The dialog opens on the step that matches the current threshold: 24 gives step
                // 10 here.
                sp3.numeric_threshold.Value = 24;
                sp3.toolStripMenuThreshold.PerformClick();
                ThresholdForm dialog = Open<ThresholdForm>();
                Assert.Equal(10, dialog.ThresholdtrackBar.Value);
                // The context menu stays disabled while the dialog is open, and the Exit button
                // enables it again.
                Assert.False(sp3.contextMenuStrip1.Enabled);

                // The mark is the log's current length, so LogSince returns only what the program
                // sends after this point.
                long mark = Module.LogMark();
                // Moving the slider sends at once: step 1 sets the spinner to 61, and the module
                // logs threshold 61.
                dialog.ThresholdtrackBar.Value = 1;
                Assert.Equal(61, sp3.numeric_threshold.Value);
                Assert.Contains("threshold 61", Module.LogSince(mark));

                // The touch reaches the dialog through window messages, so Pump waits for the
                // touch picture to show red at the expected point, given in quarter scale as
                // 1504/4 and 913/4.
                Module.Touch("640 400");
                Assert.True(Module.Pump(() => dialog.pictureBoxTouch.Image != null
                    && ((System.Drawing.Bitmap)dialog.pictureBoxTouch.Image).GetPixel(1504 / 4, 913 / 4).R > 0));
                // An empty line lifts the touch, so later steps and tests start with no finger
                // down.
                Module.Touch("");

                // Close leaves the dialog open; only the Exit button disposes it and writes page
                // 0x0A at address 0.
                dialog.Close();
                Assert.True(dialog.Visible);

                mark = Module.LogMark();
                dialog.btn_Threshold_Exit.PerformClick();
                Assert.True(dialog.IsDisposed);
                Assert.True(sp3.contextMenuStrip1.Enabled);
                Assert.Contains("flash write 0x0000 page 0x0A", Module.LogSince(mark));
            }
        }

        [Fact]
        public void SensitivityOutOfRangeSaysSoAndFallsToStepFour()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // 70 is outside the range the dialog accepts, so opening it raises a box and falls
                // back to step 4, which sends threshold 46.
                sp3.numeric_threshold.Value = 70;
                long mark = Module.LogMark();
                List<string> boxes = Module.Answer(() => sp3.toolStripMenuThreshold.PerformClick());
                // The box has no title, so its "title: text" entry begins with the colon.
                Assert.Equal(new[] { ":  Sensitivity level is out of range." }, boxes);
                Assert.Equal(4, Open<ThresholdForm>().ThresholdtrackBar.Value);
                Assert.Equal(46, sp3.numeric_threshold.Value);
                Assert.Contains("threshold 46", Module.LogSince(mark));
            }
        }

        [Fact]
        public void DefaultWritesTheEightFactoryPages()
        {
            Module.WriteCalibratedSettings();
            long mark;
            using (SP3 sp3 = Module.Start())
            {
                // The Default entry is available only in installation mode; the mounting box that
                // turning it on raises is answered with Cancel, Answer's default.
                Module.Answer(() => sp3.toolStripMenuInstallation.PerformClick());
                mark = Module.LogMark();
                // Default ends in the restart; from the mark, the flash lines must be exactly the
                // erase and eight writes, 0x20 apart from 0x0000 to 0x00E0, with tags 0x0A to
                // 0x11.
                Restarts(() => sp3.toolStripMenuDefault.PerformClick());
            }
            Assert.Equal(new[] { "flash erase mode 1", "flash write 0x0000 page 0x0A", "flash write 0x0020 page 0x0B",
                "flash write 0x0040 page 0x0C", "flash write 0x0060 page 0x0D", "flash write 0x0080 page 0x0E",
                "flash write 0x00A0 page 0x0F", "flash write 0x00C0 page 0x10", "flash write 0x00E0 page 0x11" },
                Module.LogSince(mark).Split('\n').Where(line => line.StartsWith("flash")));
            // The factory threshold 46 and exposure 32 in the place of the calibrated 50 and 40.
            Assert.Equal(new byte[] { 0x0A, 46, 0, 32, 0 }, File.ReadAllBytes(Path.Combine(Module.Folder, "flash.bin")).Take(5));
        }

        [Fact]
        public void InstallationModeShowsAndHidesItsEntriesAndTellsHowToMountTheModule()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                ToolStripItem[] entries = { sp3.toolStripMenuLaserBeam, sp3.toolStripMenuDefault, sp3.toolStripMenuAAuto, sp3.toolStripMenuAManual };
                // Turning the mode on raises exactly one info box and makes all four entries
                // available, with the menu text ending in ON.
                List<string> boxes = Module.Answer(() => sp3.toolStripMenuInstallation.PerformClick());
                Assert.StartsWith("Info.: Please mount the camera module", Assert.Single(boxes));
                Assert.All(entries, entry => Assert.True(entry.Available));
                Assert.EndsWith("ON", sp3.toolStripMenuInstallation.Text);

                // The second click turns the mode off without any box and hides the entries again.
                Assert.Empty(Module.Answer(() => sp3.toolStripMenuInstallation.PerformClick()));
                Assert.All(entries, entry => Assert.False(entry.Available));
                Assert.EndsWith("OFF", sp3.toolStripMenuInstallation.Text);

                ToolStripItem[] settings = { sp3.Menu_LaserBeam_Adjust, sp3.autoMaskToolStripMenuItem, sp3.manualMaskToolStripMenuItem, sp3.Menu_Default };
                // The InstallationON and InstallationOFF items switch a second set of entries the
                // same way, and OFF stays checked afterwards.
                Assert.Empty(Module.Answer(() => sp3.InstallationONMenuItem.PerformClick()));
                Assert.All(settings, entry => Assert.True(entry.Available));
                sp3.InstallationOFFMenuItem.PerformClick();
                Assert.All(settings, entry => Assert.False(entry.Available));
                Assert.True(sp3.InstallationOFFMenuItem.Checked);
            }
        }

        [Fact]
        public void LaserBeamWizardGoesFromPageOneToDoneWithTheLiveImageAndWritesFlash()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // The laser beam entry is only reachable with installation mode on.
                Module.Answer(() => sp3.toolStripMenuInstallation.PerformClick());
                sp3.toolStripMenuLaserBeam.PerformClick();
                NPageOneForm page1 = Open<NPageOneForm>();
                Assert.Equal("1/4", page1.labelpage.Text);
                page1.buttonNext.PerformClick();
                NPageTwoForm page2 = Open<NPageTwoForm>();
                Assert.True(page2.radioNewAB.Checked);
                page2.buttonNext.PerformClick();
                NPageNew1Form page3 = Open<NPageNew1Form>();
                // The live laser image can take a while to arrive, so the wait is 10 seconds.
                Assert.True(Module.Pump(() => page3.pictureBoxLaser.Image != null, 10000));
                // Front mount: one bottom bar, so no second bar in the corner, and R3 beside it.
                Assert.False(((PictureBox)Module.Get(sp3, "target6")).Visible);
                Assert.True(((Label)Module.Get(sp3, "DisplayTextCF2")).Left > ((PictureBox)Module.Get(sp3, "target5")).Left);
                page3.buttonNext.PerformClick();
                NPageNew2Form page4 = Open<NPageNew2Form>();
                Assert.True(Module.Pump(() => page4.pictureBoxLaser.Image != null, 10000));
                // Back disposes page four and leaves page three open, so Next on page three opens
                // a new page four.
                page4.buttonBack.PerformClick();
                Assert.True(page4.IsDisposed);
                page3.buttonNext.PerformClick();
                page4 = Open<NPageNew2Form>();
                Assert.Equal("4/4", page4.labelpage.Text);

                long mark = Module.LogMark();
                // Done closes all four pages, sends laser sync on, writes page 0x0B, and then
                // reaches the restart.
                Restarts(() => page4.buttonDone.PerformClick());
                // The restart would have ended the process and with it the page's capture timer,
                // whose tiles would hold the module's touches back in the tests after this one.
                ((Timer)Module.Get(sp3, "laserbeamimagetimer")).Stop();
                Assert.True(page1.IsDisposed && page2.IsDisposed && page3.IsDisposed && page4.IsDisposed);
                string log = Module.LogSince(mark);
                Assert.Contains("laser sync on", log);
                Assert.Contains("flash write 0x0020 page 0x0B", log);
            }
        }

        [Fact]
        public void HotkeyStripRecordsTenTouchesIntoHotKeysIni()
        {
            Module.WriteCalibratedSettings();
            // The program reads and writes HotKeys.ini beside its executable; the finally removes
            // it so later tests start without one.
            string ini = Path.Combine(Application.StartupPath, "HotKeys.ini");
            Chime();
            try
            {
                using (SP3 sp3 = Module.Start())
                {
                    // Each pass waits for Delayflag, touches at x 1300 and y 10 + 70 × step (80
                    // for step 1, 710 for step 10), and then waits for N to count that step before
                    // lifting.
                    sp3.RMHotKeySettingToolStripMenuItem.PerformClick();
                    // The strip, right of the screen; flashTimer lets one touch be recorded per tick.
                    for (int step = 1; step <= 10; step++)
                    {
                        Assert.True(Module.Pump(() => (bool)Module.Get(sp3, "Delayflag")));
                        Module.Touch("1300 " + (10 + 70 * step));
                        Assert.True(Module.Pump(() => (int)Module.Get(sp3, "N") == step));
                        Module.Touch("");
                    }
                    Assert.True(Module.Pump(() => File.Exists(ini)));
                }
                string[] lines = File.ReadAllLines(ini);
                // The file holds the header, twenty X/Y lines and DefaultON, 22 lines in all, so
                // skipping 19 leaves X10, Y10 and DefaultON.
                Assert.Equal(new[] { "[location]", "X1=2839", "Y1=304" }, lines.Take(3));
                Assert.Equal(new[] { "X10=2968", "Y10=1560", "DefaultON=1" }, lines.Skip(19));
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void HotkeysOnAReleaseInAreaOneSendsWinD()
        {
            Module.WriteCalibratedSettings();
            string ini = Path.Combine(Application.StartupPath, "HotKeys.ini");
            // Two areas with hotkeys off; the ON click must rewrite DefaultON to 1.
            File.WriteAllLines(ini, new[] { "[location]", "X1=2839", "Y1=304", "X2=2852", "Y2=432", "DefaultON=0" });
            Chime();
            try
            {
                using (SP3 sp3 = Module.Start())
                {
                    sp3.RMKotKeyONToolStripMenuItem.PerformClick();
                    Assert.Contains("DefaultON=1", File.ReadAllLines(ini));
                    Assert.EndsWith("ON", sp3.RMKotKeyONToolStripMenuItem.Text);

                    long mark = Module.LogMark();
                    // 1300,80 is the touch that the recording test stores as X1=2839, Y1=304, so
                    // it lands in area one, and lifting it fires that area's keys.
                    Module.Touch("1300 80");
                    Module.Touch("");
                    // The Windows key's release is the last event, so waiting for it means all
                    // four are in the log.
                    Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("vk=91 scan=69 flags=3")));
                    // Win (vk 91) down, D (vk 68) down, D up, Win up; flags 1 is the extended-key
                    // bit and 3 adds key-up.
                    Assert.Equal(new[] { "host keybd_event vk=91 scan=69 flags=1 extra=0", "host keybd_event vk=68 scan=69 flags=1 extra=0",
                        "host keybd_event vk=68 scan=69 flags=3 extra=0", "host keybd_event vk=91 scan=69 flags=3 extra=0" },
                        Module.LogSince(mark).Split('\n').Where(line => line.Length > 0));
                }
            }
            finally
            {
                File.Delete(ini);
            }
        }

        [Fact]
        public void EngineeringControlsSendTheirCommands()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                Assert.True(sp3.numeric_threshold.Enabled && sp3.btn_writeFlash.Enabled);
                long mark = Module.LogMark();
                // The gain label follows the spinner: 40 shows as 2.50 X.
                sp3.numeric_AGain.Value = 40;
                Assert.Equal("2.50 X", sp3.Gainlabel.Text);
                sp3.textBoxP1X.Text = "120";
                // Set Mask sends the four mask points: the edited first X of 120 together with the
                // calibrated values for the rest.
                sp3.buttonSetMask.PerformClick();
                sp3.btn_syncdisable.PerformClick();
                string log = Module.LogSince(mark);
                Assert.Contains("analog gain 40", log);
                Assert.Contains("mask on 120,100 2900,100 2900,1800 100,1800", log);
                Assert.Contains("laser sync off", log);
            }
        }

        [Fact]
        public void AboutShowsTheModulesFirmwareVersion()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                string shown = null;
                bool menuOff = false;
                // The About box is modal, so PerformClick returns only after it closes; a window
                // timer reads the label and the menu state while the box is open, then presses OK.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) =>
                    {
                        About_Dlg about = Application.OpenForms.OfType<About_Dlg>().FirstOrDefault(form => form.Visible);
                        if (about == null)
                            return;
                        shown = about.Controls.Find("Label_Company", true)[0].Text;
                        menuOff = !sp3.contextMenuStrip1.Enabled;
                        about.btn_OK.PerformClick();
                    };
                    timer.Start();
                    sp3.Menu_About.PerformClick();
                }
                Assert.EndsWith("A :1.0.5_V2     B :1.3_V2", shown);
                Assert.True(menuOff);
                Assert.True(sp3.contextMenuStrip1.Enabled);

                // An unplugged module gives no version, and asking for it comes back.
                string unplugged = Path.Combine(Module.Folder, "unplugged");
                // This file marks the module as unplugged for as long as it exists.
                File.WriteAllText(unplugged, "");
                string version = null;
                // The request runs on a background thread so that, if it never returns, the Join
                // times out and the test fails instead of hanging the run.
                System.Threading.Thread ask = new System.Threading.Thread(() => version = sp3.GetFWVersion()) { IsBackground = true };
                ask.Start();
                bool answered = ask.Join(5000);
                // The file is removed before the asserts, so later tests see a plugged module even
                // if this one fails.
                File.Delete(unplugged);
                Assert.True(answered);
                Assert.Equal("", version);
            }
        }

        /// <summary>
        /// French has no table here, so the About box takes its English fallback; its link still
        /// leads to the support page.
        /// </summary>
        [Fact]
        public void AboutWithoutItsLanguageTableStillLinksTheSupportPage()
        {
            // The language setting is static, so it is saved here and restored in the finally;
            // otherwise later tests would run in French.
            string language = SP3.AllLanguageSetting;
            SP3.AllLanguageSetting = "ObdaNor.Res.LangStr.fr";
            try
            {
                using (About_Dlg about = new About_Dlg())
                {
                    Assert.Equal("WelleRio Copyright (C) 2012", about.Controls.Find("Label_Company", true)[0].Text);
                    LinkLabel link = (LinkLabel)about.Controls.Find("linkLabel1", true)[0];
                    Assert.Equal("http://www.support-site.example/support", link.Links[0].LinkData);
                }
            }
            finally
            {
                SP3.AllLanguageSetting = language;
            }
        }

        /// <summary>
        /// Exit ends the process (Environment.Exit), so this test runs itself again in a copy of
        /// the test runner, where SP3_EXIT makes it click Exit.
        /// </summary>
        [Fact]
        public void ExitWritesFlashAndEndsTheProcess()
        {
            if (Environment.GetEnvironmentVariable("SP3_EXIT") != null)
            {
                // In the child run the parent has already written the calibrated pages.
                SP3 sp3 = Module.Start();
                // Exit_Click ends the process with Environment.ExitCode; a return lets the runner end with its own.
                Environment.ExitCode = 3;
                sp3.Menu_Exit.PerformClick();
                return;
            }
            Module.WriteCalibratedSettings();
            long mark = Module.LogMark();
            // The copy runs the same runner on this assembly, limited to this one method, with
            // SP3_EXIT set.
            ProcessStartInfo copy = new ProcessStartInfo("mono", "\"" + Environment.GetCommandLineArgs()[0] + "\" \"" + typeof(SettingsTests).Assembly.Location
                + "\" -noshadow -method ObdaNor.Tests.SettingsTests.ExitWritesFlashAndEndsTheProcess");
            copy.UseShellExecute = false;
            copy.EnvironmentVariables["SP3_EXIT"] = "1";
            using (Process runner = Process.Start(copy))
            {
                Assert.True(runner.WaitForExit(60000));
                // Exit code 3 can only come from the child's own ExitCode, so it shows that Exit
                // ended the process rather than the runner.
                Assert.Equal(3, runner.ExitCode);
            }
            string log = Module.LogSince(mark);
            // Exit writes all pages: the log shows the erase and the last page, 0x11 at 0x00E0.
            Assert.Contains("flash erase mode 1", log);
            Assert.Contains("flash write 0x00E0 page 0x11", log);
        }

        /// <summary>
        /// The click ends in btn_reload_Click, the program's restart: Program.Run.Close(),
        /// Application.Restart(), Kill. Program.Main has not run in the tests, so Program.Run is
        /// null and the restart stops at its first step.
        /// </summary>
        static void Restarts(Action click)
        {
            // The exception must be a NullReferenceException raised by a call through
            // previewform_btn_OK_Click, so an exception thrown from anywhere else fails the test.
            NullReferenceException restart = Assert.Throws<NullReferenceException>(click);
            Assert.Contains("previewform_btn_OK_Click", restart.StackTrace);
        }


        /// <summary>
        /// The hotkey code plays Windows' chimes.wav, which is not on this machine. Mono loads it
        /// on a pool thread, where a missing file ends the process; a file that is no wave is
        /// skipped, and a real wave spins on a machine without a sound card. So an empty file
        /// where Mono looks for "c:\Windows\Media\chimes.wav": under the working folder.
        /// </summary>
        static void Chime()
        {
            // The working folder changes for the rest of the run, and the Media folder is created
            // under the module's folder.
            Directory.SetCurrentDirectory(Module.Folder);
            Directory.CreateDirectory(Path.Combine("c:", "Windows", "Media"));
            File.WriteAllBytes(Path.Combine("c:", "Windows", "Media", "chimes.wav"), new byte[0]);
        }

        /// <summary>
        /// The open window of that type (the program keeps its tool windows in private fields).
        /// </summary>
        static T Open<T>() where T : Form
        {
            // Last picks the window of that type opened most recently; if none is visible, Last
            // throws and the test fails.
            return Application.OpenForms.OfType<T>().Last(form => form.Visible);
        }
    }
}
