/*
 * Runs touch input through SP3 end to end and checks what reaches the log. Each test writes
 * calibrated settings and starts the app through Module. It then either passes whole camera
 * reports built by Frame straight to ShowHIDData, or goes through Module.Touch. A LogMark taken
 * before the input and a LogSince afterwards limit each check to the lines that input produced.
 * TouchLines and Near pick out touch lines and match a contact against an expected screen
 * position, allowing three pixels so warped positions need not land on the exact pixel.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace ObdaNor.Tests
{
    public class TouchTests
    {
        /// <summary>
        /// One input report of the camera: contacts in raw camera units (x, y pairs).
        /// </summary>
        static byte[] Frame(params int[] raw)
        {
            // Byte 4 carries the contact count. Each contact takes six bytes from offset 7: x then
            // y as little-endian 16-bit values, with the last two bytes left zero. For example,
            // raw x 1504 (0x05E0) becomes 0xE0 at offset 7 and 0x05 at offset 8.
            byte[] report = new byte[65];
            report[1] = 1;
            report[2] = 2;
            // Integer division drops a trailing odd value, so Frame() with no arguments yields a
            // report with zero contacts.
            report[4] = (byte)(raw.Length / 2);
            for (int i = 0; i < raw.Length / 2; i++)
            {
                report[7 + 6 * i] = (byte)(raw[2 * i] & 0xFF);
                report[8 + 6 * i] = (byte)(raw[2 * i] >> 8);
                report[9 + 6 * i] = (byte)(raw[2 * i + 1] & 0xFF);
                report[10 + 6 * i] = (byte)(raw[2 * i + 1] >> 8);
            }
            return report;
        }

        /// <summary>
        /// The touch lines of out.log, each as "id state x y" of its contacts.
        /// </summary>
        static List<string> TouchLines(string log)
        {
            List<string> lines = new List<string>();
            // Only lines starting with "touch" are kept, so mouse and laser sync lines fall out of
            // the indexes the tests use.
            foreach (string line in log.Split('\n'))
                if (line.StartsWith("touch"))
                    lines.Add(line);
            return lines;
        }

        static bool Near(string line, int id, string state, int x, int y)
        {
            // One log line can list several contacts, each as an "id=… state x=… y=…" group. The
            // line matches if any group has the id and state and is within 3 on both axes.
            foreach (Match m in Regex.Matches(line, @"id=(\d+) (\w+) x=(\d+) y=(\d+)"))
                if (int.Parse(m.Groups[1].Value) == id && m.Groups[2].Value == state
                    && System.Math.Abs(int.Parse(m.Groups[3].Value) - x) <= 3 && System.Math.Abs(int.Parse(m.Groups[4].Value) - y) <= 3)
                    return true;
            return false;
        }

        [Fact]
        public void TouchDeviceModeSendsDownMoveAndUpWithIdsAtTheWarpedPositions()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                // Each string lists screen x y pairs for the fingers down. The empty string comes
                // last, and an up is then awaited. The 150 ms pump after each step lets every
                // position reach the log on its own.
                foreach (string line in new[] { "640 400", "660 410", "660 410 900 500", "" })
                {
                    Module.Touch(line);
                    Module.Pump(() => false, 150);
                }
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("up")));
                List<string> touches = TouchLines(Module.LogSince(mark));
                Assert.True(Near(touches[0], 0, "down", 640, 400));
                // A contact that stays down is still logged as "down" at its new position, and id
                // 1 must not appear before the second finger does.
                Assert.Contains(touches, l => Near(l, 0, "down", 660, 410) && !l.Contains("id=1"));
                Assert.Contains(touches, l => Near(l, 0, "down", 660, 410) && Near(l, 1, "down", 900, 500));
                Assert.True(Near(touches[touches.Count - 1], 0, "up", 660, 410) && Near(touches[touches.Count - 1], 1, "up", 900, 500));
                // Adding the second finger must not lift the first, so the only "up" is on the
                // final line.
                Assert.DoesNotContain(touches, l => l.Contains("up") && l != touches[touches.Count - 1]);
            }
        }

        [Fact]
        public void MouseModePressesMovesReleasesAndAHoldGivesARightClick()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                sp3.mouseModeToolStripMenuItem.PerformClick();
                Assert.True(sp3.mouseModeToolStripMenuItem.Checked);
                long mark = Module.LogMark();
                Module.Touch("640 400");
                Module.Pump(() => false, 150);
                Module.Touch("700 420");
                Module.Pump(() => false, 150);
                Module.Touch("");
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("mouse none")));
                string log = Module.LogSince(mark);
                // The ^ anchors to the first line after the mark, so the press must come first.
                // One pixel of slack is allowed for warping.
                Assert.Matches(@"^mouse left x=6(39|40|41) y=(399|400)", log);
                Assert.Matches(@"mouse left x=(699|700|701) y=4(19|20)\nmouse none x=(699|700|701) y=4(19|20)\n$", log);

                // Taps resting 0.3 s, 1.5 s apart: the hold timer of one must not swallow the next.
                mark = Module.LogMark();
                foreach (int tap in new[] { 1, 2 })
                {
                    Module.Touch("500 300");
                    // Each tap rests 0.3 s, well short of the hold that gives a right click, then
                    // waits 1.5 s before the next one.
                    Module.Pump(() => false, 300);
                    Module.Touch("");
                    Module.Pump(() => false, 1500);
                }
                // The whole slice must be exactly two groups of left lines, each closed by one
                // none line. Any right click or merged tap fails the match.
                Assert.Matches(@"^(mouse left x=\d+ y=\d+\n)+mouse none x=\d+ y=\d+\n(mouse left x=\d+ y=\d+\n)+mouse none x=\d+ y=\d+\n$", Module.LogSince(mark));

                mark = Module.LogMark();
                Module.Touch("640 400");
                // Holding still is given up to 4000 ms to turn into a right click.
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("mouse right"), 4000));
                Module.Touch("");
                Module.Pump(() => false, 300);
                Assert.Matches(@"mouse right x=6\d\d y=\d+\nmouse none x=6\d\d y=\d+\n$", Module.LogSince(mark));
            }
        }

        [Fact]
        public void TouchFunctionOffAsksFirstSendsLaserSyncOffAndStopsTouches()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                // Cancelling the single Info dialog must leave the function on and send nothing to
                // the laser.
                Assert.StartsWith("Info.: ", Assert.Single(Module.Answer(() => sp3.Menu_TouchFunction.PerformClick(), null, DialogResult.Cancel)));
                Assert.EndsWith("ON", sp3.Menu_TouchFunction.Text);
                Assert.DoesNotContain("laser sync", Module.LogSince(mark));

                Assert.StartsWith("Info.: ", Assert.Single(Module.Answer(() => sp3.Menu_TouchFunction.PerformClick(), null, DialogResult.OK)));
                Assert.EndsWith("OFF", sp3.Menu_TouchFunction.Text);
                Assert.True(sp3.TouchFunctionOFFMenuItem.Checked);
                Module.Touch("640 400");
                Module.Pump(() => false, 300);
                Module.Touch("");
                Module.Pump(() => false, 200);
                // Exact equality shows that the touches made while the function was off produced
                // no touch or mouse lines at all.
                Assert.Equal("laser sync off\n", Module.LogSince(mark));

                // Turning the function back on is not wrapped in Answer, and touches must flow
                // again afterwards.
                sp3.Menu_TouchFunction.PerformClick();
                Assert.EndsWith("ON", sp3.Menu_TouchFunction.Text);
                Module.Touch("640 400");
                Assert.True(Module.Pump(() => Module.LogSince(mark).Contains("touch id=0 down")));
                Module.Touch("");
            }
        }

        [Fact]
        public void FingersCloserThanFingerDistanceCountAsOne()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                // The raw points differ by 6 and 5 units, inside the finger distance, so they must
                // be reported as one contact.
                sp3.ShowHIDData(Frame(1504, 913, 1510, 918));
                sp3.ShowHIDData(Frame());
                sp3.ShowHIDData(Frame(1504, 913, 2063, 1115));
                sp3.ShowHIDData(Frame());
                List<string> touches = TouchLines(Module.LogSince(mark));
                // Index 2 is the third frame's line, because the empty second frame produces the
                // up line at index 1.
                Assert.True(Near(touches[0], 0, "down", 640, 400) && !touches[0].Contains("id=1"));
                Assert.True(Near(touches[2], 0, "down", 640, 400) && Near(touches[2], 1, "down", 900, 500));
            }
        }

        [Fact]
        public void ALiftedFingerAloneGetsItsContactUp()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                // Under the calibrated settings, raw (1504,913) is expected at screen (640,400)
                // and raw (2063,1115) at (900,500).
                sp3.ShowHIDData(Frame(1504, 913, 2063, 1115));
                sp3.ShowHIDData(Frame(1504, 913, 2063, 1115));
                sp3.ShowHIDData(Frame(2063, 1115));
                sp3.ShowHIDData(Frame(2063, 1115));
                List<string> touches = TouchLines(Module.LogSince(mark));
                // The third frame yields two lines, an up for id 0 alone and then a line for id 1,
                // which makes five lines over four frames.
                Assert.Equal(5, touches.Count);
                Assert.True(Near(touches[2], 0, "up", 640, 400) && !touches[2].Contains("id=1"));
                Assert.True(Near(touches[4], 1, "down", 900, 500) && !touches[4].Contains("id=0"));
                // This lifts the remaining finger so no contact is left down.
                sp3.ShowHIDData(Frame());
            }
        }

        [Fact]
        public void EachFingerKeepsOnePenAndNewFingersTakeTheFreePens()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                // Three new fingers beside a held one: each gets a contact of its own.
                long mark = Module.LogMark();
                sp3.ShowHIDData(Frame(794, 717));
                // The first point is the held finger. The other three are expected at (600,300),
                // (900,300) and (600,600) as ids 1 to 3.
                sp3.ShowHIDData(Frame(794, 717, 1420, 717, 2047, 717, 1417, 1324));
                sp3.ShowHIDData(Frame());
                // Index 1 is the line of the second frame, the one with four fingers.
                string frame = TouchLines(Module.LogSince(mark))[1];
                Assert.True(Near(frame, 1, "down", 600, 300) && Near(frame, 2, "down", 900, 300) && Near(frame, 3, "down", 600, 600));

                // A finger that jumps farther than its pen may move starts a new contact at once.
                mark = Module.LogMark();
                sp3.ShowHIDData(Frame(794, 717));
                // Raw (2071,1324) lies far from (794,717), so it is expected as id 1 instead of a
                // move of id 0.
                sp3.ShowHIDData(Frame(2071, 1324));
                sp3.ShowHIDData(Frame());
                Assert.Contains(TouchLines(Module.LogSince(mark)), l => Near(l, 1, "down", 900, 600));

                // Two pens share the nearest point, and a third, farther than it may move, has it
                // nearest too: the nearer of the two keeps it.
                mark = Module.LogMark();
                sp3.ShowHIDData(Frame(1419, 913, 1504, 913, 2267, 913));
                // Raw x 1462 lies between the pens at 1419 and 1504, and is expected at screen x
                // 620 under id 0.
                sp3.ShowHIDData(Frame(1462, 913));
                sp3.ShowHIDData(Frame());
                Assert.Contains(TouchLines(Module.LogSince(mark)), l => Near(l, 0, "down", 620, 400));

                // A pen that won a shared point takes no second one: the point beside it is a new
                // contact.
                mark = Module.LogMark();
                sp3.ShowHIDData(Frame(784, 913, 1419, 913, 1483, 913));
                sp3.ShowHIDData(Frame(784, 913, 1419, 913, 1483, 913));
                // Raw 1466 is 17 units from the pen at 1483 and 1525 is 42 from it. Once that pen
                // takes 1466, the point at 1525 (screen x 650) must become a fourth contact, id 3.
                sp3.ShowHIDData(Frame(784, 913, 1466, 913, 1525, 913));
                sp3.ShowHIDData(Frame());
                Assert.Contains(TouchLines(Module.LogSince(mark)), l => Near(l, 3, "down", 650, 400));
            }
        }

        [Fact]
        public void AFirstContactPastTheScreenEdgeSendsNothing()
        {
            Module.WriteCalibratedSettings();
            using (SP3 sp3 = Module.Start())
            {
                long mark = Module.LogMark();
                // Raw x 2902 warps past the screen edge, so no touch line may appear until a point
                // on screen arrives.
                sp3.ShowHIDData(Frame(2902, 913));
                Assert.DoesNotContain("touch", Module.LogSince(mark));
                sp3.ShowHIDData(Frame(1504, 913));
                Assert.Contains("touch id=0 down", Module.LogSince(mark));
                sp3.ShowHIDData(Frame());
            }
        }
    }
}
