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
    }
}
