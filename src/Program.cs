/*
 * Keeps the Windows Forms application to a single running instance by means of a named system
 * mutex. The process that creates the mutex runs the SP3 form, and shows the text of any exception
 * that escapes it in a message box. A later launch does not open the form. If no window titled
 * "Error" exists, it loads an "already running" message from the embedded string resources chosen
 * by the current culture and shows it. In every case the later launch then exits.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Management;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;
using System.Globalization;

namespace ObdaNor
{
    static class Program
    {
        public const int WM_CLOSE = 0x0010;
        /// <summary>
        /// Held in a static field so the mutex handle stays open for the life of the process, which
        /// lets later launches find the name already in use.
        /// </summary>
        public static Mutex Run;
        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll", EntryPoint = "PostMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int PostMessage(IntPtr hWnd, // handle to destination window 
            int msg, // message 
            IntPtr wParam, // first message parameter 
            IntPtr lParam // second message parameter 
        );
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool ret = false;
            // ret comes back true only when this call created the named mutex, so it is false
            // whenever another process still holds a handle to the same name.
            Run = new Mutex(true, "SP10-2", out ret);
            if (ret)
            {
                // Ownership is given up at once, but the handle stays open through Run, so the
                // name still exists for later launches to detect.
                Run.ReleaseMutex();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                try
                {
                    // Blocks until the SP3 form closes, so the catch below sees exceptions thrown
                    // while the form is running.
                    Application.Run(new SP3());
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.ToString());
                }
                finally
                {
                    Application.Exit();
                }
            }
            else
            {
                // If a window with exactly the caption "Error" is found, the message block is
                // skipped and the process simply exits.
                IntPtr faWin = FindWindow(null, "Error");
                if (faWin == IntPtr.Zero)
                {
                    string xx = "ObdaNor.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name;
                    string culture;
                    string msg = "";
                    bool rtl = false;
                    // Only the two-letter prefix picks the resource set, so "fr-CA" becomes "fr"
                    // and maps to "ObdaNor.Res.LangStr.fr".
                    culture = System.Globalization.CultureInfo.CurrentCulture.Name.Substring(0, 2);
                    switch (culture)
                    {
                        case "zh":
                            // Of the Chinese cultures, only zh-CN keeps its own set, and any
                            // other, such as zh-HK, uses zh-TW.
                            if (System.Globalization.CultureInfo.CurrentCulture.Name == "zh-CN")
                            {
                                xx = "ObdaNor.Res.LangStr." + System.Globalization.CultureInfo.CurrentCulture.Name;
                            }
                            else
                            {
                                xx = "ObdaNor.Res.LangStr.zh-TW";
                            }
                            break;
                        case "en":
                            xx = "ObdaNor.Res.LangStr.en";
                            break;
                        case "ja":
                            xx = "ObdaNor.Res.LangStr.ja";
                            break;
                        case "fr":
                            xx = "ObdaNor.Res.LangStr.fr";
                            break;
                        case "de":
                            xx = "ObdaNor.Res.LangStr.de";
                            break;
                        case "es":
                            xx = "ObdaNor.Res.LangStr.es";
                            break;
                        case "it":
                            xx = "ObdaNor.Res.LangStr.it";
                            break;
                        case "ar":
                            xx = "ObdaNor.Res.LangStr.ar";
                            // For Arabic, this flag causes "!" to be put in front of the message
                            // text.
                            rtl = true;
                            break;
                        case "ko":
                            xx = "ObdaNor.Res.LangStr.ko";
                            break;
                        case "pt":
                            xx = "ObdaNor.Res.LangStr.pt";
                            break;
                        case "ru":
                            xx = "ObdaNor.Res.LangStr.ru";
                            break;
                        case "nl":
                            xx = "ObdaNor.Res.LangStr.nl";
                            break;
                        case "sv":
                            xx = "ObdaNor.Res.LangStr.sv";
                            break;
                        case "pl":
                            xx = "ObdaNor.Res.LangStr.pl";
                            break;
                        case "tr":
                            xx = "ObdaNor.Res.LangStr.tr";
                            break;
                        default:
                            // Any language not listed here falls back to the English set.
                            xx = "ObdaNor.Res.LangStr.en";
                            break;
                    }

                    // The resources are looked up in the assembly that contains SP3.
                    ResourceManager LangStr = new ResourceManager(xx, typeof(SP3).Assembly);
                    try
                    {
                        LangStr.GetString("Msg_Error").ToString();
                        msg = LangStr.GetString("Msg_Running").ToString();
                        if (rtl)
                            msg = "!" + msg;
                    }
                    catch
                    {
                        // Reached when the culture's resources cannot be loaded or a lookup fails.
                        // This English retry is not guarded, so a failure here escapes Main.
                        LangStr = new ResourceManager("ObdaNor.Res.LangStr.en", typeof(SP3).Assembly);
                        LangStr.GetString("Msg_Error").ToString();
                        msg = LangStr.GetString("Msg_Running").ToString();
                    }
                    PostMessage(faWin, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    // The caption is a single space, and the box shows the exclamation icon.
                    MessageBox.Show(msg, " ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                // Both paths of the second launch end here without opening a form.
                Application.Exit();
            }
            
        }
    }
}
