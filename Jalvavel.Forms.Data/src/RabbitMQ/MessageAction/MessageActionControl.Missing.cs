// Pieces of MessageActionControl that no piece holds: the fields and routines the obfuscated piece (.CurrentUser) and the
// others read under names that are declared nowhere, and the designer routine azr, which came with no piece.
// Below it, the classes the control calls that no part holds (the directory-service stand-ins, ConcurrentHelper,
// APIServiceConfigHelper).
namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Jalvavel.RabbitMQ.Helper;
    using NormeLin.Base.Messagerie;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.UI;

    public partial class MessageActionControl : SpUserControl
    {
        // Backing fields of BrokerUnreachable and ErrorMessage.
        private bool brokerUnreachable;
        private string errorMessage;
        // Group id given by the caller (mgpPid) and reply route of the message answered (routeReply).
        private int messageGroupPid;
        private string replyRoute;
        // Name of the item that the reply route names (itemName); its type is _Sender.
        private string replyItemName;
        // PLM password given to SetLogin.
        private string plmPassword;
        // The "Description" column of the type grid (InitializeColumns).
        private DataGridViewTextBoxColumn descriptionColumn;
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

        /// <summary>Hands the workstations loaded in the background to the Workstations list (bound there), as FillEmployeeList does for employees.</summary>
        private void FillWsList(List<MessageWS_Item> workstations)
        {
            this.Workstations = workstations;
        }

        // Directory (Active Directory) rows cached by LoadWorkstationsAsync and LoadEmployeesAsync (.UnregisterEvents), queried once.
        private List<NormeLin.Row> AdsQueryGroups;
        private List<NormeLin.Row> AdsQueryEmployees;

        /// <summary>The workstation item built from a directory row (ExplorerBarItem.ItemData of another version); no part shows the row's columns.</summary>
        private WorkstationItem WorkstationItemFromRow(NormeLin.Row row)
        {
            throw new NotImplementedException("A workstation item from a directory row (another version's ExplorerBarItem.ItemData) is in no part.");
        }

        /// <summary>The employee item built from a directory row (ExplorerBarItem.ItemData of another version); no part shows the row's columns.</summary>
        private EmployeeItem EmployeeItemFromRow(NormeLin.Row row)
        {
            throw new NotImplementedException("An employee item from a directory row (another version's ExplorerBarItem.ItemData) is in no part.");
        }

        /// <summary>Loads the side list of users (.UnregisterEvents calls it as it does LoadEmployeesAsync); the routine came with no piece.</summary>
        private Task LoadUsersAsync()
        {
            throw new NotImplementedException("MessageActionControl.LoadUsersAsync is in no piece of this commit.");
        }

        // Topic-list refresh of another version (.ButtonX_Click): the broker API address, the cached topic bindings, the lists and routines
        // it refreshes. No piece sets the fields or holds the routines; those whose work no caller shows throw.
        private List<MessageHelper.Bindings> m_usersTopicList;
        private DateTime m_usersTopicListLastUpdate;
        private List<MessageHelper.Bindings> CurrentUserBindings15Minutes;

        private string RabbitMqUrl
        {
            get { throw new NotImplementedException("RabbitMqUrl (another version) is in no part."); }
        }

        private string RabbitMqApiSuffix
        {
            get { throw new NotImplementedException("RabbitMqApiSuffix (another version) is in no part."); }
        }

        private List<MessageWS_Item> MessageGroupList
        {
            get { throw new NotImplementedException("MessageGroupList (another version) is in no part."); }
        }

        private Task SaveAsync()
        {
            throw new NotImplementedException("MessageActionControl.SaveAsync (another version) is in no part.");
        }

        private Task RefreshItemsAsync()
        {
            throw new NotImplementedException("MessageActionControl.RefreshItemsAsync (another version) is in no part.");
        }

        private Task RefreshGroupsAsync()
        {
            throw new NotImplementedException("MessageActionControl.RefreshGroupsAsync (another version) is in no part.");
        }

        private Task RefreshDirectEndpointAsync()
        {
            throw new NotImplementedException("MessageActionControl.RefreshDirectEndpointAsync (another version) is in no part.");
        }

        private Task RefreshUserDestAsync()
        {
            throw new NotImplementedException("MessageActionControl.RefreshUserDestAsync (another version) is in no part.");
        }

        private Task RefreshPlmItemListAsync()
        {
            throw new NotImplementedException("MessageActionControl.RefreshPlmItemListAsync (another version) is in no part.");
        }

        private void ResetAll()
        {
            throw new NotImplementedException("MessageActionControl.ResetAll (another version) is in no part.");
        }

        private void ResetUserDest()
        {
            throw new NotImplementedException("MessageActionControl.ResetUserDest (another version) is in no part.");
        }

        private void ResetDirectEndpoint()
        {
            throw new NotImplementedException("MessageActionControl.ResetDirectEndpoint (another version) is in no part.");
        }

        private void ResetPlmItemList()
        {
            throw new NotImplementedException("MessageActionControl.ResetPlmItemList (another version) is in no part.");
        }

        // Tabbed message-group view of another version (.LoadMessageGroup): LoadMessageGroup(bool) clears its tabs and reloads its items.
        private void ClearTabs()
        {
            throw new NotImplementedException("MessageActionControl.ClearTabs (another version) is in no part.");
        }

        private Task LoadItemsAsync()
        {
            throw new NotImplementedException("MessageActionControl.LoadItemsAsync (another version) is in no part.");
        }

        // What the caller of another version asked to open (.LoadMessageGroup's InitControlAsync/LoadEmployee): a group id, an item kind, the
        // employee's full name, and whether a group shows the open tabs. No piece sets them; as declared nothing is opened.
        private int LimitRolePlmId = -1;
        private MessageTypeEx ItemType = MessageTypeEx.Undef;
        private string userFullName;
        private bool IsGroupShowContainsMe;

        /// <summary>The row of the message group item selected (_DragDropInfo), matched on its id.</summary>
        private bool FilterMessageGroup(MessageGroup_Row row)
        {
            return this._DragDropInfo is MessageGroupItem && row.MGP_ID.ToInt32(-1) == this._DragDropInfo.PlmId;
        }
    }
}

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using System.Threading.Tasks;

    // Stand-ins for the sign-in directory service (Active Directory / LDAP) of another version, which MessageActionControl.UnregisterEvents
    // queries for its workstation and employee lists. No part holds them; only the members called are declared: the
    // directory answers with no computers and no users, and what would read a directory entry throws.

    /// <summary>Directory connections and queries (stand-in: no directory is reached).</summary>
    internal static class LdapModelHelper
    {
        /// <summary>Account names left out of the employee list (stand-in: none).</summary>
        public static ConcurrentHelper<string> UsersLdapToExclude { get; } = new ConcurrentHelper<string>();

        /// <summary>Reopens the directory connections (stand-in: there are none).</summary>
        public static void RefreshConnections(bool force = false)
        {
        }

        /// <summary>The computers of the directory (stand-in: none).</summary>
        public static Task<IEnumerable<ComputerPrincipal>> AllComputersAsync()
        {
            return Task.FromResult(Enumerable.Empty<ComputerPrincipal>());
        }

        /// <summary>The user accounts of the directory (stand-in: none).</summary>
        public static Task<IEnumerable<UserPrincipal>> AllUsersAsync()
        {
            return Task.FromResult(Enumerable.Empty<UserPrincipal>());
        }
    }

    /// <summary>Turns directory entries into rows (stand-in).</summary>
    internal static class AdsHelper
    {
        public static NormeLin.Row ComputerPrincipalToBaseRow(ComputerPrincipal computer)
        {
            throw new NotImplementedException("AdsHelper.ComputerPrincipalToBaseRow (directory service of another version) is in no part.");
        }

        public static NormeLin.Row UsersPrincipalToBaseRow(UserPrincipal user)
        {
            throw new NotImplementedException("AdsHelper.UsersPrincipalToBaseRow (directory service of another version) is in no part.");
        }
    }

    /// <summary>Directory list filters (stand-in); bhp is the obfuscated name the caller uses.</summary>
    internal static class AdsListHelper
    {
        public static bool bhp(UserPrincipal user, IEnumerable<string> containers)
        {
            throw new NotImplementedException("AdsListHelper.bhp (directory service of another version) is in no part.");
        }
    }

    /// <summary>Directory settings (stand-in).</summary>
    internal static class TradSettingsHelper
    {
        /// <summary>The directory containers whose accounts are left out of the employee list.</summary>
        public static IEnumerable<string> ContainerUsers
        {
            get { throw new NotImplementedException("TradSettingsHelper.ContainerUsers (directory settings of another version) is in no part."); }
        }
    }

    /// <summary>A set that several threads may read and fill (in no part; written from its one use, Contains).</summary>
    internal class ConcurrentHelper<T>
    {
        private readonly ConcurrentDictionary<T, byte> items = new ConcurrentDictionary<T, byte>();

        public bool Contains(T item)
        {
            return item != null && items.ContainsKey(item);
        }
    }

    /// <summary>Service configuration of the broker API (another version; in no part). GetActiveItems (.GetReplyTopic) awaits it and uses no result.</summary>
    internal static class APIServiceConfigHelper
    {
        public static Task<object> GetServiceConfigAsync(string appName)
        {
            throw new NotImplementedException("APIServiceConfigHelper.GetServiceConfigAsync (another version) is in no part.");
        }
    }
}
