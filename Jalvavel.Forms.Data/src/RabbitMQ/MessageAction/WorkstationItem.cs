using System.Drawing;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    /// <summary>
    /// Class implemeting Workstation display in messagerie's bar
    /// </summary>
    internal class WorkstationItem : BaseItem
    {
        #region Overrides

        /// <summary>
        /// Always reports available; values assigned to Available are ignored.
        /// </summary>
        public override bool Available
        {
            get
            { return true; }
        }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">The id of workstation with which it is registered</param>
        /// /// <param name="name">The display name of the workstation</param>
        public WorkstationItem(int id, string name, Image image, int conversationId) : base(id, name,conversationId)
        {
            itemSubType = 0;
            // The caller supplies the image, and SetActive draws its overlay directly onto it, so
            // a shared image would show the overlay everywhere it is used.
            Image = image;
            itemType = MessageTypeEx.Workstation;

        }
    }
}
