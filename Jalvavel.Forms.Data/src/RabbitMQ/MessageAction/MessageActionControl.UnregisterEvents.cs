/*
 * Fills and clears the recipient panels of a messaging control (users, employees, workstations and
 * message groups) and resolves conversation ids for recipients. Each DataSourceChanged handler
 * reloads its panel only while that panel is expanded. The message group handler reads the ID of
 * the row selected in dgvTypes and then loads or expands the matching panel, or clears every list.
 * Directory results are fetched on a worker thread, cached in AdsQueryGroups and
 * AdsQueryEmployees, and added as sub-items on the UI thread through _Mt.InvokeMethod.
 * Conversation lookups go from MessageEndpoints to endpoint ids and then to
 * MessageConversationEndpoint_Factory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using NormeLin.Base.Users;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Messagerie;
using Jalvavel.Forms.Data.Link.Exceptions;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction;

public partial class MessageActionControl : SpUserControl {
  /// <summary>
  /// Each removal only takes effect if the same handler was attached before; removing a handler
  /// that is not attached does nothing, so calling this twice is harmless.
  /// </summary>
  private void UnregisterEvents()
  {
    bsMessageGroup.DataSourceChanged -= bsMessageGroup_DataSourceChanged;
    bsWorkstations.DataSourceChanged -= bsWorkstations_DataSourceChanged;
    dgvTypes.SelectionChanged -= CheckedChanged;
    bsEmployees.DataSourceChanged -= bsEmployees_DataSourceChanged;
    bsUsers.DataSourceChanged -= bsUsers_DataSourceChanged;
    MyMessageControl.QueryMessageSendEvent -= bbiSpSaveMessage_Click;
    MyMessageControl.txEditor.MessageChanged -= Messagerie_Exchange_Changed;
  }

  private void InitializeColumns()
  {
    // The image column is frozen so it stays visible during horizontal scrolling, and the
    // description column fills the remaining width; TradHeaders runs only after both columns
    // exist.
    imageColumn1 = SP_DataGridViewColumn.AddImageColumn(global::ck.bhx(54028), (SP_ImageColumnType)29, true);
    imageColumn1.Frozen = true;
    imageColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
    dgvTypes.Columns.Add((DataGridViewColumn)imageColumn1);
    descriptionColumn = SP_DataGridViewColumn.AddTextBoxColumn(global::ck.bhx(54020), global::ck.bhx(54044));
    descriptionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
    dgvTypes.Columns.Add(descriptionColumn);
    TradHeaders();
  }

  /// <summary>
  /// This is an async void event handler, so exceptions are caught here rather than left to escape
  /// to the UI thread. StopProgress is called on both paths so the progress indicator never stays
  /// running. When the panel is collapsed, progress still starts and stops but nothing loads.
  /// </summary>
  private async void bsWorkstations_DataSourceChanged(object sender, EventArgs e)
  {
    _Mt.StartProgress();
    try
    {
      if (((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).Expanded)
        await LoadWorkstationsAsync();
      _Mt.StopProgress();
    }
    catch (Exception ex)
    {
      ElnoRa.MessageBox.Show(ex);
      _Mt.StopProgress();
    }
  }

  private async void bsEmployees_DataSourceChanged(object sender, EventArgs e)
  {
    _Mt.StartProgress();
    try
    {
      if (((DevComponents.DotNetBar.BaseItem)sbpiEmploye).Expanded)
        await LoadEmployeesAsync();
      _Mt.StopProgress();
    }
    catch (Exception ex)
    {
      ElnoRa.MessageBox.Show(ex);
      _Mt.StopProgress();
    }
  }

  private async void bsUsers_DataSourceChanged(object sender, EventArgs e)
  {
    _Mt.StartProgress();
    try
    {
      if (((DevComponents.DotNetBar.BaseItem)sbpiUser).Expanded)
        await LoadUsersAsync();
      _Mt.StopProgress();
    }
    catch (Exception ex)
    {
      ElnoRa.MessageBox.Show(ex);
      _Mt.StopProgress();
    }
  }

  /// <summary>
  /// The method returns before StartProgress when no row is selected, so there is nothing to stop.
  /// </summary>
  private async void bsMessageGroup_DataSourceChanged(object sender, EventArgs e)
  {
    if (dgvTypes.SelectedRows.Count <= 0)
      return;
    _Mt.StartProgress();
    try
    {
      // The selected row's ID picks the branch. A collapsed panel is only expanded here and not
      // loaded, and any ID other than the three listed clears all four lists.
      switch (((Row)dgvTypes.SelectedRows[0].DataBoundItem)["ID"].ToString())
      {
        case "users":
          if (((DevComponents.DotNetBar.BaseItem)sbpiUser).Expanded)
            await LoadUsersAsync();
          else
            ((DevComponents.DotNetBar.BaseItem)sbpiUser).Expand();
          break;
        case "employees":
          if (((DevComponents.DotNetBar.BaseItem)sbpiEmploye).Expanded)
            await LoadEmployeesAsync();
          else
            ((DevComponents.DotNetBar.BaseItem)sbpiEmploye).Expand();
          break;
        case "workstations":
          if (((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).Expanded)
            await LoadWorkstationsAsync();
          else
            ((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).Expand();
          break;
        default:
          ClearAllItems();
          break;
      }
      _Mt.StopProgress();
    }
    catch (Exception ex)
    {
      ElnoRa.MessageBox.Show(ex);
      _Mt.StopProgress();
    }
  }

  private void ClearAllItems()
  {
    ClearWorkstations();
    ClearEmployees();
    ClearUsers();
    ClearMessageGroups();
  }

  private void ClearWorkstations()
  {
    ((CollectionBase)((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).SubItems).Clear();
    ((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).Refresh();
  }

  private void ClearEmployees()
  {
    // _DragDropInfo is the current selection; it is reset only when it belongs to the list being cleared.
    if ((object)_DragDropInfo is EmployeeItem)
      _DragDropInfo = null;
    // Click handlers are detached before the items are removed, so removed items stop routing
    // clicks to GroupItem_Click.
    foreach (BaseItem subItem in ((DevComponents.DotNetBar.BaseItem)sbpiEmploye).SubItems)
      UnregisterItemClick(subItem);
    ((CollectionBase)((DevComponents.DotNetBar.BaseItem)sbpiEmploye).SubItems).Clear();
    ((DevComponents.DotNetBar.BaseItem)sbpiEmploye).Refresh();
  }

  private void ClearUsers()
  {
    if ((object)_DragDropInfo is UserItem)
      _DragDropInfo = null;
    foreach (BaseItem subItem in ((DevComponents.DotNetBar.BaseItem)sbpiUser).SubItems)
      UnregisterItemClick(subItem);
    ((CollectionBase)((DevComponents.DotNetBar.BaseItem)sbpiUser).SubItems).Clear();
    ((DevComponents.DotNetBar.BaseItem)sbpiUser).Refresh();
  }

  private void ClearMessageGroups()
  {
    if ((object)_DragDropInfo is MessageGroupItem)
      _DragDropInfo = null;
    foreach (BaseItem subItem in ((DevComponents.DotNetBar.BaseItem)sbpiMessageGroup).SubItems)
      UnregisterItemClick(subItem);
    ((CollectionBase)((DevComponents.DotNetBar.BaseItem)sbpiMessageGroup).SubItems).Clear();
    ((DevComponents.DotNetBar.BaseItem)sbpiMessageGroup).Refresh();
  }

  /// <summary>
  /// Walks the item tree depth first and detaches the handler at every level, because nested
  /// sub-items may carry their own subscription.
  /// </summary>
  private void UnregisterItemClick(BaseItem item)
  {
    ((BaseItem)item).Click -= GroupItem_Click;
    foreach (BaseItem subItem in ((BaseItem)item).SubItems)
      UnregisterItemClick(subItem);
  }

  private void ExpandAll()
  {
    // Expansion touches controls, so it runs through _Mt.InvokeMethod and stays on the UI thread.
    this._Mt.InvokeMethod((MethodInvoker)delegate
    {
      sbpiUser.Expand();
      sbpiEmploye.Expand();
      sbpiWorkstation.Expand();
    });
  }

  private async Task LoadWorkstationsAsync()
  {
    // The first call waits 300 ms, then queries all computers off the UI thread with
    // RefreshConnections(true). An empty result is cached as well, so later calls return early
    // without querying again; only a null cache triggers a new query.
    if (AdsQueryGroups is null)
    {
      await Task.Delay(300);
      AdsQueryGroups = await Task.Run(async () =>
      {
        LdapModelHelper.RefreshConnections(true);

        List<ComputerPrincipal> val = (await LdapModelHelper.AllComputersAsync()).ToList();
        return val.Select((arg) => AdsHelper.ComputerPrincipalToBaseRow(arg)).ToList();
      });
    }

    if (AdsQueryGroups is null || AdsQueryGroups.Count <= 0)
        return;

    // Workstations that already have an endpoint of type 2 are skipped. For example, if endpoints
    // of type 2 have MEP_ID_ITEM 5 and 7, rows with Id 5 or 7 are not added. An unparsable
    // MEP_ID_ITEM becomes -1, which also excludes rows whose Id is missing.
    HashSet<int> hashSet = MessageEndpoints.Where((arg) => ObjectExtensions.ToInt32(arg.MEP_TYPE, 0) == 2).Select((arg) => ObjectExtensions.ToInt32(arg.MEP_ID_ITEM, -1)).ToHashSet();
    
    List<Row> where1 = ((IEnumerable<Row>)AdsQueryGroups).Where((arg) => !hashSet.Contains(ObjectExtensions.ToInt32(arg["Id"], -1))).ToList();
    
    // Sub-items must be added on the UI thread, so the loop is marshalled through _Mt.
    this._Mt.InvokeMethod((MethodInvoker)delegate
    {
      foreach (Row where2 in where1)
      {
        WorkstationItem workstationItem = WorkstationItemFromRow(where2);
        ((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).SubItems.Add((BaseItem)workstationItem);
        ((DevComponents.DotNetBar.BaseItem)sbpiWorkstation).Expand();
      }
    });
  }

  /// <summary>
  /// An unparsable MGP_ID is passed on as -1, which GetEndpointId cannot match to an endpoint
  /// unless an endpoint also has MEP_ID_ITEM -1.
  /// </summary>
  private int GetMessageGroupConversationId(NormeLin.Base.Messagerie.MessageGroup_Row row)
  {
    return GetConversationId(MessageTypeEx.MessageGroupe, ObjectExtensions.ToInt32((object)row.MGP_ID, -1));
  }

  private async Task LoadEmployeesAsync()
  {
    // Employees are filtered by excluding SamAccountNames in UsersLdapToExclude and accounts for
    // which bhp matches ContainerUsers. Unlike workstations, they are not filtered against
    // existing endpoints.
    if (AdsQueryEmployees is null)
      AdsQueryEmployees = (await Task.Run(async () =>
      {
        LdapModelHelper.RefreshConnections();

        List<UserPrincipal> val = (await LdapModelHelper.AllUsersAsync()).ToList();
        val.RemoveAll((arg) => ((ConcurrentHelper<string>)LdapModelHelper.UsersLdapToExclude).Contains(arg.SamAccountName));

        val = val.Where((arg) => !AdsListHelper.bhp(arg, TradSettingsHelper.ContainerUsers)).ToList();

        return val.Select((arg) => AdsHelper.UsersPrincipalToBaseRow(arg)).ToList();
      }));

    if (AdsQueryEmployees is null || AdsQueryEmployees.Count <= 0)
        return;

    List<Row> where1 = AdsQueryEmployees;

    // Items are added and bsEmployees is rebound inside the same UI-thread delegate, so the list
    // and the binding source update together.
    this._Mt.InvokeMethod((MethodInvoker)delegate
    {
      foreach (Row where2 in where1)
      {
        EmployeeItem employeeItem = EmployeeItemFromRow(where2);
        ((DevComponents.DotNetBar.BaseItem)sbpiEmploye).SubItems.Add((BaseItem)employeeItem);
      }
      ((BindingSource)bsEmployees).DataSource = AdsQueryEmployees;
    });
  }

  private int GetUserConversationId(Users_Row row)
  {
    return GetConversationId(MessageTypeEx.User, ObjectExtensions.ToInt32((object)row.USR_ID, -1));
  }

  /// <summary>
  /// Returns the conversation id between the current endpoint (CurrentUser) and the given recipient, or -1
  /// when either endpoint or the conversation cannot be found. When the recipient resolves to the
  /// current endpoint itself, a user or employee gets its self-conversation, while a message group
  /// gets -1.
  /// </summary>
  private int GetConversationId(MessageTypeEx type, int id)
  {
    int plmId = GetEndpointId((int)CurrentUser.Type, CurrentUser.Id);
    if (plmId == -1)
      return -1;
    int num = GetEndpointId((int)type, id);
    // For example, if the current endpoint is 10, a user resolving to 10 gets its
    // self-conversation and a group resolving to 10 gets -1. A recipient resolving to 12 goes to
    // GetFromEndPointsId(10, 12, isGroup).
    if (num == -1 || num == plmId)
    {
      if (num != -1 && type != MessageTypeEx.MessageGroupe)
      {
        NormeLin.Base.Messagerie.MessageConversationEndpoint_Table ht = MessageConversationEndpoint_Factory.GetFromSelfEndPointId(plmId);
        // A null table or an empty table both give -1, since FirstOrDefault then yields null and
        // MCN_ID converts to the default.
        return ht == null ? -1 : ObjectExtensions.ToInt32((object)ht.FirstOrDefault()?.MCN_ID, -1);
      }
      return -1;
    }
    NormeLin.Base.Messagerie.MessageConversationEndpoint_Table source = MessageConversationEndpoint_Factory.GetFromEndPointsId(plmId, num, type == MessageTypeEx.MessageGroupe);
    return source == null ? -1 : ObjectExtensions.ToInt32((object)source.FirstOrDefault()?.MCN_ID, -1);
  }

  private int GetEndpointId(int endPointType, int endPointPlmId)
  {
    // Takes the first endpoint whose type and item id both match. A null MessageEndpoints or no
    // match gives -1, and an unparsable MEP_TYPE is compared as 0.
    NormeLin.Base.Messagerie.MessageEndpoint_Row val = MessageEndpoints?.Where((arg) => ObjectExtensions.ToInt32(arg.MEP_TYPE, 0) == endPointType && ObjectExtensions.ToInt32((object)arg.MEP_ID_ITEM, -1) == endPointPlmId).FirstOrDefault();
    return ObjectExtensions.ToInt32((object)val?.MEP_ID, -1);
  }
}
