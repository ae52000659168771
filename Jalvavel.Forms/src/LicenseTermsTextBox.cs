/*
 * Extends a RichTextBox so it can print its own rich-text content across pages through the Win32
 * EM_FORMATRANGE message. PrintTerms wires a PrintDocument so that each PrintPage calls FormatText
 * with the index of the first character not yet printed. FormatText converts the page and margin
 * bounds to twips, marshals a FORMATRANGE block to unmanaged memory and has the control render
 * that range onto the printer's device context. The returned index becomes the start of the next
 * page, and EndPrint sends a final message to release the control's cached formatting.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms
{
    public class LicenseTermsTextBox : RichTextBox
    {
        /// <summary>
        /// Edges in twips, laid out sequentially to match the native rectangle the control expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct CHARRANGE
        {
            /// <summary>
            /// Character positions; the range runs from CpMin up to CpMax.
            /// </summary>
            public int CpMin;
            public int CpMax;
        }

        /// <summary>
        /// Sequential layout keeps the field order identical to the native structure that the
        /// message reads through lParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct FORMATRANGE
        {
            public IntPtr Hdc;
            public IntPtr HdcTarget;
            public RECT Rc;
            public RECT RcPage;
            public CHARRANGE Chrg;
        }

        /// <summary>
        /// Multiplier from hundredths of an inch to twips: a 100-unit margin becomes 100 × 14.4 =
        /// 1440 twips, which is one inch.
        /// </summary>
        const double anInch = 14.4;

        // Convert the unit used by the .NET framework (1/100 inch) 
        // and the unit used by Win32 API calls (twips 1/1440 inch)
        const int WM_USER = 1024;
        /// <summary>
        /// Asks the rich edit control to format a character range for a device context and,
        /// optionally, to render it.
        /// </summary>
        const int EM_FORMATRANGE = WM_USER + 57;

        [DllImport("USER32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(
        IntPtr hWnd,
        int Msg,
        IntPtr wParam,
        IntPtr lParam
        );


        public void PrintTerms(string documentTitle)
        {
            using (PrintDocument pd = new PrintDocument())
            {
                // Index of the next character to print, carried between pages by the closures
                // below.
                int checkPrint = 0;
                if (!String.IsNullOrWhiteSpace(documentTitle))
                    pd.DocumentName = documentTitle;
                pd.BeginPrint += new PrintEventHandler((sender, e) =>
                {
                    // Reset so that a second print run starts again from the first character.
                    checkPrint = 0;
                });
                pd.EndPrint += new PrintEventHandler((sender, e) =>
                {
                    SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
                });
                pd.PrintPage += new PrintPageEventHandler((sender, e) => 
                {
                    // Example: with TextLength 5000, if page one fits characters 0 to 2199 the
                    // call returns 2200, so another page follows; when a call returns 5000,
                    // printing stops.
                    checkPrint = FormatText(checkPrint, TextLength, e);

                    if (checkPrint < TextLength)
                        e.HasMorePages = true;
                    else
                        e.HasMorePages = false;
                });

                using (PrintDialog printDialog = new PrintDialog())
                {
                    printDialog.Document = pd;
                    // Printing happens only if the user confirms the dialog; the document is
                    // disposed either way.
                    if (printDialog.ShowDialog() == DialogResult.OK)
                        pd.Print();
                }
            }
        }
        int FormatText(int start, int end, PrintPageEventArgs e)
        {
            RECT rectToPrint;
            RECT rectPage;
            IntPtr hdc;
            IntPtr hdcTarget;
            FORMATRANGE fmtRange;
            IntPtr lres;
            IntPtr wparam = IntPtr.Zero;

            // Margin bounds give the printable area and page bounds give the full sheet, both
            // converted to twips.
            rectToPrint.Top = (int)(e.MarginBounds.Top * anInch);
            rectToPrint.Bottom = (int)(e.MarginBounds.Bottom * anInch);

            rectToPrint.Left = (int)(e.MarginBounds.Left * anInch);
            rectToPrint.Right = (int)(e.MarginBounds.Right * anInch);

            rectPage.Top = (int)(e.PageBounds.Top * anInch);
            rectPage.Bottom = (int)(e.PageBounds.Bottom * anInch);

            rectPage.Left = (int)(e.PageBounds.Left * anInch);
            rectPage.Right = (int)(e.PageBounds.Right * anInch);

            // The same printer device context serves as both the render target and the measurement
            // target.
            hdc = e.Graphics.GetHdc();
            hdcTarget = hdc;

            // A nonzero wParam makes the control draw the text rather than only measure it.
            wparam = new IntPtr(1);
            // Set up the print range structure
            fmtRange.Chrg.CpMin = start;
            fmtRange.Chrg.CpMax = end;    // print the whole document, RTB will stop at the end

            // Set up the print area rectangle structure
            fmtRange.RcPage = rectPage;
            fmtRange.Rc = rectToPrint;

            fmtRange.HdcTarget = hdcTarget;
            fmtRange.Hdc = hdc;

            // Allocate the memory and convert the structure to an IntPtr for lparam
            lres = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(
            System.Runtime.InteropServices.Marshal.SizeOf(fmtRange));
            // false because the freshly allocated block holds no earlier structure to free.
            System.Runtime.InteropServices.Marshal.StructureToPtr(
            fmtRange, lres, false);

            // Called once per page; the final null-lParam call is sent at EndPrint to clear the
            // control's format cache.
            IntPtr res = SendMessage(Handle, EM_FORMATRANGE, wparam, lres);

            // Release the device contexts we've grabbed

            e.Graphics.ReleaseHdc(hdc);

            Marshal.FreeCoTaskMem(lres);

            // The control replies with the index of the first character that did not fit, which
            // becomes the next page's start.
            return res.ToInt32();
        }

    }
}
