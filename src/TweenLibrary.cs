using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor
{
    /// <summary>
    /// Moves a control's Location to a target over a number of Windows Forms timer ticks, so the
    /// animation runs on the UI thread without blocking it.
    /// </summary>
    public class TweenLibrary
    {
        private Timer tweenTimer = new Timer();
        private Control tweenControl;
        private Point startPoint;
        private Point destPoint;
        private string tweenEasing;
        private int totalSteps;
        private int currentStep;

        public TweenLibrary()
        {
            // About 60 ticks per second, so 60 steps take roughly one second.
            tweenTimer.Interval = 16;
            tweenTimer.Tick += new EventHandler(tweenTimer_Tick);
        }

        /// <summary>
        /// Starts moving c from where it is now to (destX, destY) in the given number of steps.
        /// A tween still running on this instance is stopped and the new one starts from the
        /// control's current place. Easing "easeoutexpo" is supported; any other name is linear.
        /// </summary>
        public void startTweenEvent(Control c, int destX, int destY, string easing, int steps)
        {
            tweenTimer.Stop();
            tweenControl = c;
            startPoint = c.Location;
            destPoint = new Point(destX, destY);
            tweenEasing = easing;
            totalSteps = steps;
            currentStep = 0;
            tweenTimer.Start();
        }

        private void tweenTimer_Tick(object sender, EventArgs e)
        {
            currentStep++;
            // The last step lands exactly on the target and ends the tween.
            if (currentStep >= totalSteps)
            {
                tweenTimer.Stop();
                tweenControl.Location = destPoint;
                return;
            }
            float p = ease(tweenEasing, (float)currentStep / totalSteps);
            tweenControl.Location = new Point(
                (int)Math.Round(startPoint.X + (destPoint.X - startPoint.X) * p),
                (int)Math.Round(startPoint.Y + (destPoint.Y - startPoint.Y) * p));
        }

        /// <summary>
        /// Eased progress (0 to 1) for linear progress t (0 to 1).
        /// </summary>
        private static float ease(string easing, float t)
        {
            switch (easing)
            {
                case "easeoutexpo":
                    // Fast start, slowing exponentially: 1 - 2^(-10t).
                    return (float)(1 - Math.Pow(2, -10 * t));
                default:
                    return t;
            }
        }
    }
}
