/*
 * Turns a flash.display.BitmapData parameter table into a System.Drawing.Bitmap.
 * ParametersAreValid is meant to be checked first, because Reconstitute casts width, height and
 * data without any checks. Width and height arrive as doubles, and data holds one ARGB number per
 * pixel, row by row.
 */
using System;
using System.Collections;
using System.Drawing;

namespace Faster.GameUtility
{
    /// <summary>
    /// Rebuilds a flash BitmapData (width, height and its pixels as ARGB numbers, row by row) as a Bitmap
    /// </summary>
    public class BitmapReconstitutor : IReconstitutor
    {
        public string RegisteredName
        {
            get { return "flash.display.BitmapData"; }
        }

        /// <summary>
        /// Valid only when width and height are boxed doubles and data is an ArrayList with exactly
        /// width*height entries; for example, a 4 by 2 image needs 8 pixels.
        /// </summary>
        public bool ParametersAreValid(Hashtable parameters)
        {
            ArrayList pixels = parameters["data"] as ArrayList;
            return parameters["width"] is double && parameters["height"] is double && pixels != null
                && pixels.Count == (int)(double)parameters["width"] * (int)(double)parameters["height"];
        }

        public object Reconstitute(Hashtable parameters)
        {
            int width = (int)(double)parameters["width"];
            ArrayList pixels = (ArrayList)parameters["data"];
            Bitmap bitmap = new Bitmap(width, (int)(double)parameters["height"]);
            for (int i = 0; i < pixels.Count; i++)
            {
                // Index i maps to column i % width and row i / width, so with width 3, i = 7 lands
                // at (1, 2). The unsigned ARGB value is reinterpreted as a signed int for
                // Color.FromArgb, so a fully opaque pixel becomes a negative int.
                bitmap.SetPixel(i % width, i / width, Color.FromArgb(unchecked((int)Convert.ToUInt32(pixels[i]))));
            }
            return bitmap;
        }
    }
}
