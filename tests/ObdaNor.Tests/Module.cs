using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The program's forms share one display and one module stand-in: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObdaNor.Tests
{
    /// <summary>
    /// The stand-in camera module as the tests use it: its folder ($SP3_DEVICE, set by test.sh),
    /// flash pages written through its own protocol, touch lines, and its log of what the
    /// program sent.
    /// </summary>
    static class Module
    {
        public static readonly string Folder = Environment.GetEnvironmentVariable("SP3_DEVICE");
        const string DevicePath = @"\\?\hid#vid_f055&pid_5303#7&1a2b3c4d&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}";

        public static void WritePage(int address, byte tag, params int[] data)
        {
            byte[] report = new byte[6 + data.Length];
            report[1] = 2;
            report[2] = 1;
            report[3] = (byte)(address & 0xFF);
            report[4] = (byte)(address >> 8);
            report[5] = tag;
            for (int i = 0; i < data.Length; i++)
                report[6 + i] = (byte)data[i];
            Send(report);
        }

        /// <summary>
        /// One output report to the module from a handle of the test's own.
        /// </summary>
        public static void Send(params byte[] bytes)
        {
            byte[] report = new byte[65];
            bytes.CopyTo(report, 0);
            IntPtr handle = Win32Api.CreateFile(DevicePath, Win32Api.GENERIC_READ | Win32Api.GENERIC_WRITE, 3, IntPtr.Zero, Win32Api.OPEN_EXISTING, 0, IntPtr.Zero);
            uint written;
            Win32Api.WriteFile(handle, report, 65, out written, IntPtr.Zero);
            Win32Api.CloseHandle(handle);
        }

        static int[] Words(params int[] values)
        {
            int[] bytes = new int[values.Length * 2];
            for (int i = 0; i < values.Length; i++)
            {
                bytes[2 * i] = values[i] & 0xFF;
                bytes[2 * i + 1] = values[i] >> 8;
            }
            return bytes;
        }

        static int[] Join(params int[][] parts)
        {
            int length = 0;
            foreach (int[] part in parts) length += part.Length;
            int[] all = new int[length];
            length = 0;
            foreach (int[] part in parts) { part.CopyTo(all, length); length += part.Length; }
            return all;
        }

        /// <summary>
        /// A calibrated module: threshold 50, exposure 40, analog gain 24, front mount, the mask
        /// (100,100) (2900,100) (2900,1800) (100,1800), and for every screen ratio the camera
        /// points of the screen corners inset by 10% (the module's own perspective at 1280x800).
        /// </summary>
        public static void WriteCalibratedSettings()
        {
            int[] points = Words(468, 304, 2540, 304, 366, 1582, 2642, 1582);
            WritePage(0x00, 0x0A, Join(Words(50, 40), points, new int[] { 1, 24 }));
            WritePage(0x20, 0x0B, Join(new int[] { 0, 2, 0, 1 }, Words(100, 100, 2900, 100, 2900, 1800, 100, 1800, 1280, 800), new int[] { 1 }));
            WritePage(0x40, 0x0C, 3, 4, 4, 7, 7, 3, 3, 4, 5, 6, 2, 2, 3, 4, 5, 2, 2, 3, 5, 6, 2, 2, 3, 5, 8);
            WritePage(0x60, 0x0D, Join(Words(0, 187, 300, 375, 441, 752), Words(0, 182, 292, 363, 404, 480)));
            for (int page = 0; page < 4; page++)
                WritePage(0x80 + 0x20 * page, (byte)(0x0E + page), Join(new int[] { 1, 0, 0, 0 }, points));
            WritePage(0xF000, 0x0A, 0);
        }

        public static void Touch(string line)
        {
            File.AppendAllText(Path.Combine(Folder, "touch"), line + "\n");
        }

        public static long LogMark()
        {
            string log = Path.Combine(Folder, "out.log");
            return File.Exists(log) ? new FileInfo(log).Length : 0;
        }

        public static string LogSince(long mark)
        {
            using (FileStream log = new FileStream(Path.Combine(Folder, "out.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                log.Seek(mark, SeekOrigin.Begin);
                return new StreamReader(log).ReadToEnd();
            }
        }

        /// <summary>
        /// Runs the window messages (the touch reports reach ShowHIDData through them) until
        /// done holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> done, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        const System.Reflection.BindingFlags Members = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;

        /// <summary>
        /// The program's private fields and methods, as the tests reach them.
        /// </summary>
        public static object Get(object owner, string name)
        {
            return owner.GetType().GetField(name, Members).GetValue(owner);
        }

        public static void Set(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Members).SetValue(owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Members).Invoke(owner, args);
        }

        /// <summary>
        /// Runs action while a timer notes every message box ("title: text") and "finished" notice
        /// it finds, calls onBox when it finds the first box and, one tick after finding a box,
        /// answers it with the next of answers (Cancel when they run out); the timer goes on for
        /// 300 ms after action.
        /// </summary>
        public static List<string> Answer(Action action, Action onBox = null, params DialogResult[] answers)
        {
            List<string> seen = new List<string>();
            HashSet<Form> found = new HashSet<Form>();
            int answered = 0;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    {
                        if (form is DetectInterfereForm && found.Add(form))
                            seen.Add(((DetectInterfereForm)form).Label_Warning.Text);
                        else if (form.GetType().Name == "MessageBoxForm" && found.Add(form))
                        {
                            seen.Add(form.Text + ": " + Get(form, "msgbox_text"));
                            if (found.Count(f => !(f is DetectInterfereForm)) == 1)
                                onBox?.Invoke();
                        }
                        else if (form.GetType().Name == "MessageBoxForm" && form.DialogResult == DialogResult.None)
                            form.DialogResult = answered < answers.Length ? answers[answered++] : DialogResult.Cancel;
                    }
                };
                timer.Start();
                action();
                Pump(() => false, 300);
            }
            return seen;
        }

        /// <summary>
        /// The main window as Program.Main starts it.
        /// </summary>
        public static SP3 Start()
        {
            SP3 sp3 = new SP3();
            sp3.Show();
            Pump(() => false, 300);
            return sp3;
        }
    }
}
