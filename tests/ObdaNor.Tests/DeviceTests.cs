using Xunit;

namespace ObdaNor.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void StartReadsTheStoredSettingsIntoTheControlsAndWritesNothing()
        {
            Module.WriteCalibratedSettings();
            // The mark is taken after the test's own flash writes, so the log checks below see
            // only what Start sends.
            long mark = Module.LogMark();
            using (SP3 sp3 = Module.Start())
            {
                Assert.Equal(50, sp3.numeric_threshold.Value);
                Assert.Equal(40, sp3.numeric_exposure.Value);
                Assert.Equal(24, sp3.numeric_AGain.Value);
                Assert.True(sp3.radioFront.Checked);
                Assert.Equal("2900", sp3.textBoxP2X.Text);
                Assert.Equal("1800", sp3.textBoxP4Y.Text);
                Assert.Equal("(468,304)", sp3.Pt1_list.Text);
                Assert.Equal("(2642,1582)", sp3.Pt4_list.Text);
                string log = Module.LogSince(mark);
                Assert.Contains("flash read 0x00E0 page 0x11", log);
                Assert.Contains("threshold 50", log);
                Assert.DoesNotContain("flash write", log);
                Assert.DoesNotContain("flash erase", log);
            }
        }

        [Fact]
        public void TouchFrameReachesShowHIDDataAndATouchReportIsWritten()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // Marked after Start, so only what the touch causes is in the log.
                long mark = Module.LogMark();
                Module.Touch("640 400");
                Assert.True(Module.Pump(() => sp3.listBox2.Items.Count > 0 && Module.LogSince(mark).Contains("touch id=0 down")));
                Assert.Contains("1 points   1504 ,913", sp3.listBox2.Items[0].ToString());
                // An empty touch line is a frame with no fingers, which lifts finger 0.
                Module.Touch("");
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("touch id=0 up")));
            }
        }
    }
}
