using System;
using System.Collections.Generic;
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
                sp3.numeric_threshold.Value = 24;
                sp3.toolStripMenuThreshold.PerformClick();
                ThresholdForm dialog = Open<ThresholdForm>();
                Assert.Equal(10, dialog.ThresholdtrackBar.Value);
                Assert.False(sp3.contextMenuStrip1.Enabled);

                long mark = Module.LogMark();
                dialog.ThresholdtrackBar.Value = 1;
                Assert.Equal(61, sp3.numeric_threshold.Value);
                Assert.Contains("threshold 61", Module.LogSince(mark));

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
                sp3.numeric_threshold.Value = 70;
                long mark = Module.LogMark();
                List<string> boxes = CloseBoxes(() => sp3.toolStripMenuThreshold.PerformClick());
                Assert.Equal(new[] { " Sensitivity level is out of range." }, boxes);
                Assert.Equal(4, Open<ThresholdForm>().ThresholdtrackBar.Value);
                Assert.Equal(46, sp3.numeric_threshold.Value);
                Assert.Contains("threshold 46", Module.LogSince(mark));
            }
        }

        /// <summary>
        /// The open window of that type (the program keeps its tool windows in private fields).
        /// </summary>
        static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last(form => form.Visible);
        }

        /// <summary>
        /// Runs action and closes every message box it shows; returns their texts.
        /// </summary>
        static List<string> CloseBoxes(Action action)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
                Module.Pump(() => false, 300);
            }
            return texts;
        }
    }
}
