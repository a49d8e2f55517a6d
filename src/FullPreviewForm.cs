using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// The engineering camera window (tooling / full preview). SP3 creates a new one per opening
    /// and wires every control event itself.
    /// </summary>
    public partial class FullPreviewForm : Form
    {
        /// <summary>
        /// Live touch points, set by SP3.ShowHIDData while the mask is being set and cleared when
        /// the fingers lift. These properties forward to static fields, so every FullPreviewForm
        /// shares them.
        /// </summary>
        public static int checkpoint { get { return Global.checkpoint; } set { Global.checkpoint = value; } }
        public static Point[] pts2 { get { return Global.pts2; } set { Global.pts2 = value; } }

        /// <summary>
        /// This form's own 5x5 region gain table, indexed like SP3's RegionGain.
        /// </summary>
        private int[,] RegionGain = new int[5, 5];

        public FullPreviewForm()
        {
            InitializeComponent();
            // As in PreviewForm, no title-bar close button: OK is the way out, which gives the
            // touches back (StartHID, StopLoadImage) or commits the mask.
            ControlBox = false;
        }

        /// <summary>
        /// Resets the region gains to the factory table (flash page 12; the same values as
        /// readFlash's fallback).
        /// </summary>
        public void initialDefaultRegionGain()
        {
            RegionGain[0, 0] = 3; RegionGain[0, 1] = 4; RegionGain[0, 2] = 4; RegionGain[0, 3] = 7; RegionGain[0, 4] = 7;
            RegionGain[1, 0] = 3; RegionGain[1, 1] = 3; RegionGain[1, 2] = 4; RegionGain[1, 3] = 5; RegionGain[1, 4] = 6;
            RegionGain[2, 0] = 2; RegionGain[2, 1] = 2; RegionGain[2, 2] = 3; RegionGain[2, 3] = 4; RegionGain[2, 4] = 5;
            RegionGain[3, 0] = 2; RegionGain[3, 1] = 2; RegionGain[3, 2] = 3; RegionGain[3, 3] = 5; RegionGain[3, 4] = 6;
            RegionGain[4, 0] = 2; RegionGain[4, 1] = 2; RegionGain[4, 2] = 3; RegionGain[4, 3] = 5; RegionGain[4, 4] = 8;
        }

        /// <summary>
        /// Copies this form's region gains into SP3.RegionGainTemp, the main form's public gain
        /// table.
        /// </summary>
        public void UpdateRegionGainToMain()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    SP3.RegionGainTemp[i, j] = RegionGain[i, j];
                }
            }
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Touch points are raw camera units (3008x1920); the image is a quarter of that
            // (752x480), as in SP3's pictureBox1_Paint.
            for (int i = 0; i < checkpoint; i++)
            {
                e.Graphics.FillEllipse(Brushes.Red, pts2[i].X / 4 - 3, pts2[i].Y / 4 - 3, 6, 6);
            }
        }

        /// <summary>
        /// Holds the touch points in static fields so that they are shared across form instances.
        /// </summary>
        private class Global
        {
            public static int checkpoint = 0;
            public static Point[] pts2;
        }
    }
}
