/*
 * Finds the axis-aligned bounding rectangle of a point list and draws markers onto the
 * _PointSource bitmap. sortRectPoint keeps a rectangle only if its centre passes
 * checkPointInMaskArea and check_CenterPoints_Diatance. It then appends that centre to the shared
 * centerPoint list and stores the corners in a SaverectPoint array chosen by the list's new count.
 * drawRectLine and the two cross methods draw onto _PointSource, but the cross methods check
 * bounds against _noPointSource's size. pictureBox1_Paint outlines the static mask corners at
 * quarter scale.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObdaNor
{
    public partial class SP3 : Form
    {
        /// <summary>
        /// 座標ならびかえ
        /// </summary>
        /// <param name="p">引数pの座標の配列を</param>
        /// <param name="pointCount"></param>
        private void sortRectPoint(List<Point> p, int pointCount)
        {
            // Seeding with p[0] means p must hold at least one point, and the loop can start at
            // index 1.
            int pxMin = p[0].X, pyMin = p[0].Y, pxMax = p[0].X, pyMax = p[0].Y;        //最大最小値を代入するもの4個
            Point[] xy = new Point[4];

            for (int i = 1; i < p.Count; i++)
            {
                if (p[i].X > pxMax)
                    pxMax = p[i].X;

                if (p[i].Y > pyMax)
                    pyMax = p[i].Y;

                if (p[i].X < pxMin)
                    pxMin = p[i].X;

                if (p[i].Y < pyMin)
                    pyMin = p[i].Y;
            }

            // Corners run top-left, top-right, bottom-right, bottom-left in screen coordinates,
            // e.g. points (3,8), (10,2), (6,5) give (3,2), (10,2), (10,8), (3,8); drawRectLine
            // connects them in this order.
            xy[0] = new Point(pxMin, pyMin);

            xy[1] = new Point(pxMax, pyMin);

            xy[2] = new Point(pxMax, pyMax);

            xy[3] = new Point(pxMin, pyMax);

            // The centre uses integer division, so the example above gives ((3+10)/2, (2+8)/2) =
            // (6,5); a rejected rectangle adds nothing and leaves every saved array unchanged.
            if (checkPointInMaskArea((pxMax + pxMin) / 2,(pyMax +pyMin)/2) && check_CenterPoints_Diatance(new Point((pxMax + pxMin) / 2, (pyMax + pyMin) / 2)))
            {
                centerPoint.Add(new Point((pxMax + pxMin) / 2, (pyMax + pyMin) / 2));

                // The slot depends on the count after the add: the first centre fills
                // SaverectPoint1, the second stores no corners, the third and fourth fill
                // SaverectPoint2 and SaverectPoint3, and each later one overwrites SaverectPoint4.
                if (centerPoint.Count == 1)        //輪郭の座標をSaverectPointにまとめる
                {
                    SaverectPoint1[0] = xy[0];
                    SaverectPoint1[1] = xy[1];
                    SaverectPoint1[2] = xy[2];
                    SaverectPoint1[3] = xy[3];
                }
                else if (centerPoint.Count == 2)
                {
                }
                else if (centerPoint.Count == 3)
                {
                    SaverectPoint2[0] = xy[0];
                    SaverectPoint2[1] = xy[1];
                    SaverectPoint2[2] = xy[2];
                    SaverectPoint2[3] = xy[3];
                }
                else if (centerPoint.Count == 4)
                {
                    SaverectPoint3[0] = xy[0];
                    SaverectPoint3[1] = xy[1];
                    SaverectPoint3[2] = xy[2];
                    SaverectPoint3[3] = xy[3];
                }
                else
                {
                    SaverectPoint4[0] = xy[0];
                    SaverectPoint4[1] = xy[1];
                    SaverectPoint4[2] = xy[2];
                    SaverectPoint4[3] = xy[3];
                }


            }


        }
        /// <summary>
        /// 長方形のラインを描く処理
        /// </summary>
        /// <param name="rcPoint"></param>
        private void drawRectLine(Point[] rcPoint)
        {
            // rcPoint needs at least four points; the fourth line returns to rcPoint[0] to close
            // the outline.
            Pen mypen = new Pen(Brushes.Red, 1);
            Graphics mydrawpoint = Graphics.FromImage(_PointSource);
            mydrawpoint.DrawLine(mypen, rcPoint[0], rcPoint[1]);
            mydrawpoint.DrawLine(mypen, rcPoint[1], rcPoint[2]);
            mydrawpoint.DrawLine(mypen, rcPoint[2], rcPoint[3]);
            mydrawpoint.DrawLine(mypen, rcPoint[3], rcPoint[0]);
            mypen.Dispose();
            mydrawpoint.Dispose();
        }



        /// <summary>
        /// 十字を描く処理
        /// </summary>
        /// <param name="cX">x座標に</param>
        /// <param name="cY"></param>
        private void drawCrossLine(double cX, double cY)
        {
            // Each pixel is tested against the bounds, so a centre closer than line_Length to an
            // edge draws only the part of the cross that lies on the bitmap.
            for (int x = (int)cX - line_Length; x < cX + line_Length; x++)    //横線
            {
                // x > 0 also skips column 0, and (int)cY is not checked, so the centre row must
                // already lie inside _PointSource or SetPixel throws.
                if (x > 0 && x < _noPointSource.Width)
                {
                    _PointSource.SetPixel(x, (int)cY, Color.FromArgb(255, 0, 0));
                }

            }
            // The range ends before cY + line_Length: with cY = 30 and line_Length = 10 it covers
            // rows 20 to 39.
            for (int y = (int)cY - line_Length; y < cY + line_Length; y++)
            {
                if (y > 0 && y < _noPointSource.Height)
                {
                    _PointSource.SetPixel((int)cX, y, Color.FromArgb(255, 0, 0));
                }

            }


        }
        /// <summary>
        /// 十字を描く処理2
        /// </summary>
        /// <param name="cX"></param>
        /// <param name="cY"></param>
        private void drawCrossLine_2(double cX, double cY)
        {
            Font stringFont = new Font("Arial", 30);
            Graphics draw = Graphics.FromImage(_PointSource);
            SolidBrush blueBrush = new SolidBrush(Color.Red);

            for (int x = (int)cX - line_Length; x < cX + line_Length; x++)    //横線
            {
                if (x > 0 && x < _noPointSource.Width)
                {
                    // This cross matches drawCrossLine in shape and bounds but uses blue pixels.
                    _PointSource.SetPixel(x, (int)cY, Color.FromArgb(0, 0, 255));
                }

            }
            for (int y = (int)cY - line_Length; y < cY + line_Length; y++)
            {
                if (y > 0 && y < _noPointSource.Height)
                {
                    _PointSource.SetPixel((int)cX, y, Color.FromArgb(0, 0, 255));
                }

            }

            // The label sits 20 pixels right of the centre and uses the brush named blueBrush,
            // whose colour is red. The coordinates print in double's default format, e.g.
            // "(50,30)".
            draw.DrawString("(" + (cX).ToString() + "," + (cY).ToString() + ")", stringFont, blueBrush, new PointF((float)cX + 20, (float)cY));
            draw.Dispose();
            stringFont.Dispose();
            blueBrush.Dispose();
        }
		
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Integer division by four maps a mask corner such as (402,101) to (100,25). The four
            // lines close the shape MaskP1, MaskP2, MaskP3, MaskP4 and back to MaskP1. Only the
            // pen is disposed, because e.Graphics belongs to the paint event.
            Pen pen2 = new Pen(Brushes.Green, 1);

            e.Graphics.DrawLine(pen2, new Point(SP3.MaskP1.X / 4, SP3.MaskP1.Y / 4), new Point(SP3.MaskP2.X / 4, SP3.MaskP2.Y / 4));
            e.Graphics.DrawLine(pen2, new Point(SP3.MaskP2.X / 4, SP3.MaskP2.Y / 4), new Point(SP3.MaskP3.X / 4, SP3.MaskP3.Y / 4));
            e.Graphics.DrawLine(pen2, new Point(SP3.MaskP3.X / 4, SP3.MaskP3.Y / 4), new Point(SP3.MaskP4.X / 4, SP3.MaskP4.Y / 4));
            e.Graphics.DrawLine(pen2, new Point(SP3.MaskP4.X / 4, SP3.MaskP4.Y / 4), new Point(SP3.MaskP1.X / 4, SP3.MaskP1.Y / 4));
            pen2.Dispose();

        
        }
    }
}
