using System;


namespace ElnoRa.Data
{
    public class MessageBox
    {
        public static System.Windows.Forms.DialogResult Show(Exception ex)
        {
            // The qualified name avoids calling this same method recursively.
            return ElnoRa.MessageBox.Show(ex);
        }

        public static System.Windows.Forms.DialogResult Show(string message)
        {
            return ElnoRa.MessageBox.Show(message, string.Empty);
        }

        /// <summary>The titled question with buttons of ElnoRa's message box (141's cutting-zone tab list asks it).</summary>
        public static System.Windows.Forms.DialogResult Show(string message, string title, ValvoNia.Base.Enums.SP_Message_Image image, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return ElnoRa.MessageBox.Show(message, title, image, buttons);
        }
    }
}
