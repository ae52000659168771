using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Properties;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    /// <summary>
    /// Class implemeting Users display in messagerie's bar
    /// </summary>
    internal class UserItem : BaseItem
    {
        #region Overrides

        /// <summary>
        /// Always reports available; values assigned through the base setter are ignored.
        /// </summary>
        public override bool Available
        {
            get{ return true; }
        }

        #endregion

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="id">The id of user with which it is registered</param>
        /// <param name="name">The display name of the user</param>
        public UserItem(int id, string name,int conversationId) : base(id, name,conversationId)
        {
            itemSubType = 0;
            // Uses the same icon as a User group in MessageGroupItem.
            Image = Properties.Resources.Function_Icon_24.ToBitmap();
            itemType = MessageTypeEx.User;
        }
    }
}
