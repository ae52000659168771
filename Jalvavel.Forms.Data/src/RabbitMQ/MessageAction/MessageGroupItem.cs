using System.Drawing;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Properties;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    /// <summary>
    /// Class implemeting Groups display in messagerie's bar
    /// </summary>
    internal class MessageGroupItem : BaseItem
    {
        #region Overrides

        public override bool Available
        {
            get { return true; }
        }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">Id of the group with which it is registered</param>
        /// <param name="name">Display name of the group</param>
        /// <param name="elementType">Element type for which it is</param>
        public MessageGroupItem(int id, string name, MessageTypeEx elementType,int conversationId) : base(id, name, conversationId)
        {
            itemSubType = 0;
            itemType = elementType;
            // Only these element types get an icon; any other value leaves Image unset, and
            // SetActive would then fail on it.
            switch (elementType)
            {
                case MessageTypeEx.Workstation:
                   Image = Properties.Resources.Function_Icon_29.ToBitmap();
                    break;
                case MessageTypeEx.User:
                    Image = Properties.Resources.Function_Icon_24.ToBitmap();
                    break;
                case MessageTypeEx.Employee:
                    Image = Properties.Resources.Function_Icon_77.ToBitmap();
                    break;
                // The default type gets a generic icon, and SetActive skips overlays for it.
                case default(MessageTypeEx):
                    Image = Properties.Resources.spIcon.ToBitmap();
                    break;
            }
        }

        /// <summary>
        /// Replaces the type icon, for instance with a workstation's own image; a later SetActive
        /// draws onto the new image.
        /// </summary>
        internal void SetImage(Image wsImage)
        {
            Image = wsImage;
        }
    }
}
