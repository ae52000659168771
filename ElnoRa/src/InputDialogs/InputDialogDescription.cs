#region using

using System.Windows.Forms;
using ValvoNia.Base.Enums;
#endregion

namespace ElnoRa.InputDialogs
{
    /// <summary>
    /// Describes the title and the content of selected Message associated to a particular selected value to be chosen in a dialog box
    /// </summary>
    public class InputDialogDescription
    {

        #region Properties


        /// <summary>
        /// the message that will be displayed in the dialog form
        /// </summary>
        public string Message { get;  }

        /// <summary>
        /// the title that will be displayed in the dialog form
        /// </summary>
        public string Title { get;  }

        /// <summary>
        /// the details of the message
        /// </summary>
        public string Details { get;  }

        /// <summary>
        /// the Icon that will be displayed in the dialog form
        /// </summary>
        public SP_Message_Image Image { get;  } = SP_Message_Image.Warning;

        /// <summary>
        /// The Button to be displayed in the Message Box
        /// </summary>
        public MessageBoxButtons Buttons { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        public InputDialogDescription(string message, string title, SP_Message_Image image, string details, MessageBoxButtons buttons)
        {
            // Any value is stored as given, with no null checks; GenericInputDialog reads Title,
            // Message, Image and Buttons, but never Details.
            Message = message;
            Details = details;
            Buttons = buttons;
            Image = image;
            Title = title;
        }

        #endregion

    }
}
