// Pieces of MessageActionControl that no piece holds: the fields and routines the obfuscated piece (.2) and the
// others read under names that are declared nowhere, and the designer routine azr, which came with no piece.
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using NormeLin.Base.Messagerie;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;

    public partial class MessageActionControl : SpUserControl
    {
        // Backing fields of BrokerUnreachable and ErrorMessage.
        private bool axp;
        private string axo;
        // Group id given by the caller (mgpPid) and reply route of the message answered (routeReply).
        private int awz;
        private string axa;
        // Name of the item that the reply route names (itemName); its type is _Sender.
        private string axh;
        // PLM password given to SetLogin.
        private string awo;
        // The "Description" column of the type grid (InitializeColumns).
        private DataGridViewTextBoxColumn axj;
        // Designer fields of azr: the reference panel and the panel sized from it.
        private DevComponents.DotNetBar.PanelEx axr;
        private DevComponents.DotNetBar.PanelEx axu;

        /// <summary>The designer routine; it came with no piece.</summary>
        private void azr()
        {
            throw new NotImplementedException("MessageActionControl.azr (designer routine) is in no piece of this commit.");
        }

        /// <summary>The routine PostMessage starts before validating; it came with no piece.</summary>
        private Task azs()
        {
            throw new NotImplementedException("MessageActionControl.azs is in no piece of this commit.");
        }

        /// <summary>Id of the item when it is a message group, else -1 (SelectedMessageGroupId; SelectedUserId and SelectedEmployeeId do the same for their kinds).</summary>
        private int SelectedId(BaseItem item)
        {
            return item is MessageGroupItem ? item.PlmId : -1;
        }

        /// <summary>SetLogin of another version, called by FormMessageCreationManager with the broker host (rmqServer) and exchange prefix (rmqExchangePrefix); no part shows where they go.</summary>
        public void SetLogin(string host, string prefix)
        {
            throw new NotImplementedException("MessageActionControl.SetLogin(host, prefix) of another version is in no part.");
        }

        // Sender of the container application (GetCurrentUser) and the channel chosen (GetFinalTopic): names of another version, in no part.
        private static string AAD_USER_NAME
        {
            get { throw new NotImplementedException("AAD_USER_NAME (another version) is in no part."); }
        }

        private static int ID_CONTACT_CURRENT
        {
            get { throw new NotImplementedException("ID_CONTACT_CURRENT (another version) is in no part."); }
        }

        private CurrentUserItem COMMUNICATION_SELECTED
        {
            get { throw new NotImplementedException("COMMUNICATION_SELECTED (another version) is in no part."); }
        }

        /// <summary>Hands the employees loaded in the background to the Employees list (filtered and bound there).</summary>
        private void FillEmployeeList(NormeLin.Base.Employee.Employee_Table employees)
        {
            this.Employees = employees;
        }

        /// <summary>The row of the message group item selected (_DragDropInfo), matched on its id.</summary>
        private bool FilterMessageGroup(MessageGroup_Row row)
        {
            return this._DragDropInfo is MessageGroupItem && row.MGP_ID.ToInt32(-1) == this._DragDropInfo.PlmId;
        }
    }
}
