using System;

namespace ObdaNor
{
    /// <summary>
    /// Four-point projective (homography) warp from camera space to screen space. Corners are
    /// given in the order top-left, top-right, bottom-left, bottom-right; computeWarp must run
    /// after both setSource and setDestination before warp gives the new mapping.
    /// </summary>
    public class Warper
    {
        private float[] srcCornerX = new float[4];
        private float[] srcCornerY = new float[4];
        private float[] dstCornerX = new float[4];
        private float[] dstCornerY = new float[4];

        /// <summary>
        /// 3x3 source-to-destination matrix, row-major. Identity until computeWarp is called.
        /// </summary>
        private double[] warpMat = new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };

        /// <summary>
        /// Source corners (camera): top-left, top-right, bottom-left, bottom-right.
        /// </summary>
        public void setSource(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            srcCornerX[0] = x0; srcCornerY[0] = y0;
            srcCornerX[1] = x1; srcCornerY[1] = y1;
            srcCornerX[2] = x2; srcCornerY[2] = y2;
            srcCornerX[3] = x3; srcCornerY[3] = y3;
        }

        /// <summary>
        /// Destination corners (screen): top-left, top-right, bottom-left, bottom-right.
        /// </summary>
        public void setDestination(float x0, float y0, float x1, float y1, float x2, float y2, float x3, float y3)
        {
            dstCornerX[0] = x0; dstCornerY[0] = y0;
            dstCornerX[1] = x1; dstCornerY[1] = y1;
            dstCornerX[2] = x2; dstCornerY[2] = y2;
            dstCornerX[3] = x3; dstCornerY[3] = y3;
        }

        /// <summary>
        /// Builds the matrix as square-to-quad of the destination composed with quad-to-square of
        /// the source, so each source corner lands on the matching destination corner.
        /// </summary>
        public void computeWarp()
        {
            double[] squareToDst = squareToQuad(dstCornerX, dstCornerY);
            double[] srcToSquare = adjugate(squareToQuad(srcCornerX, srcCornerY));
            warpMat = multiply(squareToDst, srcToSquare);
        }

        /// <summary>
        /// Maps one source point through the warp, including points outside the quad. The ref
        /// arguments are left unchanged when the point lies on the vanishing line (w = 0).
        /// </summary>
        public void warp(float srcX, float srcY, ref float dstX, ref float dstY)
        {
            double[] m = warpMat;
            double w = m[6] * srcX + m[7] * srcY + m[8];
            if (w == 0)
                return;
            dstX = (float)((m[0] * srcX + m[1] * srcY + m[2]) / w);
            dstY = (float)((m[3] * srcX + m[4] * srcY + m[5]) / w);
        }

        /// <summary>
        /// Matrix taking the unit square (0,0),(1,0),(0,1),(1,1) to the quad (x[i],y[i]) in
        /// the same corner order. Scaled by the 2x2 determinant so no division is needed; a
        /// homography is only defined up to scale.
        /// </summary>
        private static double[] squareToQuad(float[] x, float[] y)
        {
            double sx = x[0] - x[1] - x[2] + x[3];
            double sy = y[0] - y[1] - y[2] + y[3];
            double dx1 = x[1] - x[3], dx2 = x[2] - x[3];
            double dy1 = y[1] - y[3], dy2 = y[2] - y[3];
            double det = dx1 * dy2 - dx2 * dy1;
            // g, h: perspective terms (times det); both are 0 for a parallelogram.
            double g = sx * dy2 - dx2 * sy;
            double h = dx1 * sy - sx * dy1;
            return new double[]
            {
                x[1] * (g + det) - x[0] * det, x[2] * (h + det) - x[0] * det, x[0] * det,
                y[1] * (g + det) - y[0] * det, y[2] * (h + det) - y[0] * det, y[0] * det,
                g,                             h,                             det
            };
        }

        /// <summary>
        /// Adjugate of a 3x3 matrix: its inverse up to scale, which is enough for a homography.
        /// </summary>
        private static double[] adjugate(double[] a)
        {
            return new double[]
            {
                a[4] * a[8] - a[5] * a[7], a[2] * a[7] - a[1] * a[8], a[1] * a[5] - a[2] * a[4],
                a[5] * a[6] - a[3] * a[8], a[0] * a[8] - a[2] * a[6], a[2] * a[3] - a[0] * a[5],
                a[3] * a[7] - a[4] * a[6], a[1] * a[6] - a[0] * a[7], a[0] * a[4] - a[1] * a[3]
            };
        }

        private static double[] multiply(double[] a, double[] b)
        {
            double[] r = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = a[i * 3] * b[j] + a[i * 3 + 1] * b[3 + j] + a[i * 3 + 2] * b[6 + j];
            return r;
        }
    }
}
