using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data.Properties;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    /// <summary>
    /// Class implemeting Users displayed in messagerie's bar
    /// </summary>
    internal class EmployeeItem : BaseItem
    {
        #region Overrides

        /// <summary>
        /// Always reports available and ignores the base setter, so assigning Available has no
        /// effect here.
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
        /// <param name="id">The id of user with which it is registered</param>
        /// <param name="name">The display name of the user</param>
        public EmployeeItem(int id, string name,int conversationId) : base(id, name, conversationId)
        {
            itemSubType = 0;
            // Uses the same icon as an Employee group in MessageGroupItem.
            Image = Properties.Resources.Function_Icon_77.ToBitmap();
            this.itemType = MessageTypeEx.Employee;
        }
    }
}
