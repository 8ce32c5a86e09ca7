/*
 * Multiplies ints, doubles, Sizes and Points by a SizeF scale factor, using its Width for
 * horizontal values and its Height for vertical ones.
 */
namespace Torritix.Tuning.MessageBox
{
    using System;
    using System.Drawing;

    using Microsoft.Win32;
    using System.Windows.Forms;

    public class DPI
    {
        /// <summary>
        /// Any BoundsScale other than Height uses Width; Math.Round rounds halves to even by
        /// default, so 10 × 1.25 = 12.5 gives 12.
        /// </summary>
        public static int Scale(int i, SizeF aScaleFactor, BoundsScale aBounds)
        {
            if (aBounds == BoundsScale.Height)
            {
                return (int)Math.Round(i * aScaleFactor.Height, 0);
            }
            
            return (int)Math.Round(i * aScaleFactor.Width, 0);
        }

        /// <summary>
        /// Same axis choice as the int overload, but the product is returned unrounded.
        /// </summary>
        public static double Scale(double i, SizeF aScaleFactor, BoundsScale aBounds)
        {
            if (aBounds == BoundsScale.Height)
            {
                return i * aScaleFactor.Height;
            }

            return i * aScaleFactor.Width;
        }

        /// <summary>
        /// Each axis rounds on its own: 100×75 with factor 1.5 gives 150×112, because 112.5 rounds
        /// to even.
        /// </summary>
        public static System.Drawing.Size Scale(Size s, SizeF aScaleFactor)
        {
            int aWidth = (int)Math.Round(s.Width * aScaleFactor.Width, 0);
            int aHeight = (int)Math.Round(s.Height * aScaleFactor.Height, 0);

            return new Size(aWidth, aHeight);
        }

        public static System.Drawing.Point Scale(Point p, SizeF aScaleFactor)
        {
            int aX = (int)Math.Round(p.X * aScaleFactor.Width, 0);
            int aY = (int)Math.Round(p.Y * aScaleFactor.Height, 0);

            return new Point(aX, aY);
        }
    }
}
