/*
 * Shows a preview picture box and a side text box of hints about light interference and mask
 * setup. When a shared flag is set, the picture box draws a purple mask outline and a yellow-green
 * reference outline. The point and flag values live in a private nested static class and are
 * reached through public static properties, so code that sets them changes what the next repaint
 * draws. The constructor builds the controls, hides the control box, and then sets the captions
 * from a resource set named by SP3.AllLanguageSetting, switching to the English set if that lookup
 * throws.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ObdaNor.Properties;
using System.Globalization;
using System.Resources;

namespace ObdaNor
{
    public partial class PreviewForm : Form
    {
        /// <summary>
        /// Holds the culture captured in the constructor; adjustCulture reads
        /// CultureInfo.CurrentCulture directly rather than this field.
        /// </summary>
        private CultureInfo culture;
        /// <summary>
        /// These static wrappers over Global are shared by every PreviewForm instance and keep
        /// their values after a form closes; setting them does not repaint, so new values appear
        /// only on the next Paint of pictureBox1.
        /// </summary>
        public static Point ReferencePoint0 { get { return Global.ReferencePoint0; } set { Global.ReferencePoint0 = value; } }
        public static Point ReferencePoint1 { get { return Global.ReferencePoint1; } set { Global.ReferencePoint1 = value; } }
        public static Point ReferencePoint2 { get { return Global.ReferencePoint2; } set { Global.ReferencePoint2 = value; } }
        public static Point ReferencePoint3 { get { return Global.ReferencePoint3; } set { Global.ReferencePoint3 = value; } }
        /// <summary>
        /// Showflag gates all drawing in pictureBox1_Paint and starts false, so nothing is drawn
        /// until it is set.
        /// </summary>
        public static Boolean Showflag { get { return Global.Showflag; } set { Global.Showflag = value; } }
        public static Point MaskPoint0 { get { return Global.MaskPoint0; } set { Global.MaskPoint0 = value; } }
        public static Point MaskPoint1 { get { return Global.MaskPoint1; } set { Global.MaskPoint1 = value; } }
        public static Point MaskPoint2 { get { return Global.MaskPoint2; } set { Global.MaskPoint2 = value; } }
        public static Point MaskPoint3 { get { return Global.MaskPoint3; } set { Global.MaskPoint3 = value; } }

        public PreviewForm()
        {
            InitializeComponent();
            // With the control box turned off, the window shows no title-bar close button.
            ControlBox = false;
            culture = CultureInfo.CurrentCulture;
            // adjustCulture must run after InitializeComponent because it writes the Text of
            // Msg_Detect, btn_Exit and richTextBox_Warrning.
            adjustCulture();
            this.FormClosed += new FormClosedEventHandler(PreviewForm_FormClosed);
        }

        void adjustCulture()
        {
            string AllStr = "ObdaNor.Res.LangStr." + CultureInfo.CurrentCulture.Name;
            // Substring(0, 2) throws ArgumentOutOfRangeException when the culture name is shorter
            // than two characters, as with the invariant culture's empty name.
            string twoWord = CultureInfo.CurrentCulture.Name.Substring(0, 2);

            
            // Examples: "zh-CN" keeps its own name, "zh-HK" maps to the zh-TW base name, "en-GB"
            // maps to en, and an unlisted "hi-IN" falls to the default en.
            switch (twoWord)
            {
                case "zh":
                    if(CultureInfo.CurrentCulture.Name == "zh-CN")
                        AllStr = "ObdaNor.Res.LangStr."+ CultureInfo.CurrentCulture.Name;
                    else
                        AllStr = "ObdaNor.Res.LangStr." + "zh-TW";
                    break ;
                case "en":
                    AllStr = "ObdaNor.Res.LangStr.en";
                    break;
                case "ja":
                    AllStr = "ObdaNor.Res.LangStr.ja";
                    break;
                case "fr":
                    AllStr = "ObdaNor.Res.LangStr.fr";
                    break;
                case "de":
                    AllStr = "ObdaNor.Res.LangStr.de";
                    break;
                case "es":
                    AllStr = "ObdaNor.Res.LangStr.es";
                    break;
                case "it":
                    AllStr = "ObdaNor.Res.LangStr.it";
                    break;
                case "ar":
                    AllStr = "ObdaNor.Res.LangStr.ar";
                    break;
                case "ko":
                    AllStr = "ObdaNor.Res.LangStr.ko";
                    break;
                case "pt":
                    AllStr = "ObdaNor.Res.LangStr.pt";
                    break;
                case "ru":
                    AllStr = "ObdaNor.Res.LangStr.ru";
                    break;
                case "nl":
                    AllStr = "ObdaNor.Res.LangStr.nl";
                    break;
                case "sv":
                    AllStr = "ObdaNor.Res.LangStr.sv";
                    break;
                case "pl":
                    AllStr = "ObdaNor.Res.LangStr.pl";
                    break;
                case "uk":
                    AllStr = "ObdaNor.Res.LangStr.uk";
                    break;
                case "vi":
                    AllStr = "ObdaNor.Res.LangStr.vi";
                    break;
                case "tr":
                    AllStr = "ObdaNor.Res.LangStr.tr";
                    break;
                default:
                    AllStr = "ObdaNor.Res.LangStr.en";
                    break;
            }

            // The language chosen in SP3 decides the resource base name, whatever the switch
            // above picked.
            AllStr = SP3.AllLanguageSetting;
            // ResourceManager does no lookup until GetString. A missing resource set throws at
            // that call, and a missing key returns null, so the following ToString throws. Both
            // exceptions land in the catch below.
            ResourceManager resources = new ResourceManager(AllStr, typeof(SP3).Assembly);
            try
            {
                Msg_Detect.Text = resources.GetString("Msg_Detect").ToString();
                btn_Exit.Text = resources.GetString("btnExit").ToString();
                String s1 = "a.Light interference on the whiteboard:";
                String s2 = "a-1. Strong sunlight, or strong interior lighting, on whiteboard.";
                String s3 = "a-2. Foreign objects, such as Post-it notes, on whiteboard.";
                String s4 = "a-3. Laser bean on whiteboard. Please click on “Laser Beam Adjust” and follow installation guide for adjustment.";
                String s5 = "b.Mask boundary setting is not optimized: ";
                String s6 = "b-1. Check if bezel is 20mm.";
                String s7 = "b-2. Please click on “Mask Setting” and follow installation guide for adjustment. ";
                // The hint text is fixed English: seven lines joined with Environment.NewLine. It
                // replaces the localized text set in the designer, so only the two button captions
                // come from the resource set.
                richTextBox_Warrning.Text = s1 + System.Environment.NewLine + s2 + System.Environment.NewLine + s3 + System.Environment.NewLine + s4 + System.Environment.NewLine + s5 + System.Environment.NewLine + s6 + System.Environment.NewLine + s7+ System.Environment.NewLine;
                
            }
            catch
            {
                // The fallback repeats the lookups against the English set and uses its Msg_NG
                // string as the hint text; an exception thrown here is not caught and leaves the
                // constructor.
                resources = new ResourceManager("ObdaNor.Res.LangStr.en", typeof(SP3).Assembly);
                Msg_Detect.Text = resources.GetString("Msg_Detect").ToString();
                btn_Exit.Text = resources.GetString("btnExit").ToString();
                richTextBox_Warrning.Text = resources.GetString("Msg_NG").ToString();
            }
        }

        private void PreviewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void PreviewForm_Load(object sender, EventArgs e)
        {
            
        }


        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // The pens are created on each paint and disposed at the end of the handler.
            Pen p = new Pen(Brushes.Purple, 1);
            Pen p2 = new Pen(Brushes.YellowGreen, 1);
            if (Showflag)
            {
                // The mask edges run 0→1→3→2→0, so corners 0 and 3 are opposite; with 0 top-left,
                // 1 top-right, 3 bottom-right and 2 bottom-left this closes a rectangle. The
                // reference edges instead run 0→1→2→3→0.
                e.Graphics.DrawLine(p, Global.MaskPoint0, Global.MaskPoint1);
                e.Graphics.DrawLine(p, Global.MaskPoint1, Global.MaskPoint3);
                e.Graphics.DrawLine(p, Global.MaskPoint3, Global.MaskPoint2);
                e.Graphics.DrawLine(p, Global.MaskPoint2, Global.MaskPoint0);
                e.Graphics.DrawLine(p2, Global.ReferencePoint0, Global.ReferencePoint1);
                e.Graphics.DrawLine(p2, Global.ReferencePoint1, Global.ReferencePoint2);
                e.Graphics.DrawLine(p2, Global.ReferencePoint2, Global.ReferencePoint3);
                e.Graphics.DrawLine(p2, Global.ReferencePoint3, Global.ReferencePoint0);
            }
            p.Dispose();
            p2.Dispose();

        }

        /// <summary>
        /// Static storage behind the form's properties; unset points default to (0,0), so with
        /// Showflag true and no points assigned, every line collapses at the picture box origin.
        /// </summary>
        private class Global
        {
            public static Point ReferencePoint0;
            public static Point ReferencePoint1;
            public static Point ReferencePoint2;
            public static Point ReferencePoint3;

            public static Point MaskPoint0;
            public static Point MaskPoint1;
            public static Point MaskPoint2;
            public static Point MaskPoint3;

            public static Boolean Showflag = false;
        }
    }
}
