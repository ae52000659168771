/*
 * Extension that converts a Padding through a DpiManager one side at a time, so all four sides are
 * converted together.
 */
using ValvoNia.Base;
using System;
using System.Windows.Forms;

namespace ElnoRa
{
    public static class DpiManagerExtender
    {
        public static Padding Get(this DpiManager dpiManager, Padding padding)
        {
            if (dpiManager == null)
            {
                // A null manager throws at once rather than failing partway through the
                // conversion.
                throw new ArgumentNullException(nameof(dpiManager));
            }
            // Left and Right go through GetX and Top and Bottom through GetY, in the Padding(left,
            // top, right, bottom) argument order.
            return new Padding(dpiManager.GetX(padding.Left), dpiManager.GetY(padding.Top), dpiManager.GetX(padding.Right), dpiManager.GetY(padding.Bottom));
        }
    }
}
