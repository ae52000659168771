using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Validator;
using DevComponents.Editors;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Employee;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;

namespace Jalvavel.WorkshopAssistant.Forms {
  internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch {
    private void FillEmployeeComboBox() {
      // The picker is shown only when _employees holds more than one employee. With zero or one employee
      // it is hidden and no handler is attached.
      if (_employees != null && _employees.Count > 1) {
        this.Form.cbEmployee.Items.Clear();
        var badge = Context.Badge;
        // The first item is blank and is the default selection (_selectedComboItem) when no badge matches the
        // signed-in Context.Badge.
        ComboItem emptyItem = new ComboItem(string.Empty);
        emptyItem.Tag = (object)string.Empty;
        this.Form.cbEmployee.Items.Add(emptyItem);
        this._selectedComboItem = emptyItem;
        foreach (Employee_Row employeeRow in (Collection<Employee_Row>)this._employees) {
          string text = employeeRow.EMP_NAME + " " + employeeRow.EMP_1ST_NAME;
          ComboItem employeeItem = new ComboItem(text);
          // Badges are compared as trimmed strings. The last matching row is the one kept in _selectedComboItem
          // and shown in bold, and non-matching rows are coloured orange.
          if (employeeRow.EMP_BADGE_NUM.ToString().Trim() == badge) {
            employeeItem.FontStyle = FontStyle.Bold;
            this._selectedComboItem = employeeItem;
          }
          else
            employeeItem.BackColor = Color.Orange;
          employeeItem.Tag = (object)employeeRow.EMP_BADGE_NUM.ToString().Trim();
          this.Form.cbEmployee.Items.Add(employeeItem);
        }
        this.SelectDefaultEmployee();
        this.Form.cbEmployee.Visible = true;
        ((ListControl) this.Form.cbEmployee).SelectedValueChanged += new EventHandler(_EmployeeFilter_SelectedIndexChanged);
      }
      else
        this.Form.cbEmployee.Visible = false;
    }

    private void SelectDefaultEmployee() {
      this.Form.cbEmployee.SelectedItem = (object) this._selectedComboItem;
      // Clears any validation highlight left on the picker after the default selection is
      // restored.
      this.Form.highlighter.SetHighlightColor(this.Form.cbEmployee, eHighlightColor.None);
      this.Form.highlighter.UpdateHighlights();
    }

    /// <summary>
    /// Joins the filter clauses of every box except searchBox with AND, so a box's candidates are
    /// narrowed only by the other active filters. Its own filter is left out so that its current
    /// choice does not hide the other values. With only one entry, belonging to searchBox itself,
    /// the expression is empty. Returns null when _searchBoxes is null.
    /// </summary>
    private DataRow[] GetRowsFilteredByOtherBoxes(DBSearchTextBox searchBox) {
      if (this._searchBoxes != null) {
        List<string> filters = new List<string>();
        using (List<Tuple<string, DBSearchTextBox>>.Enumerator enumerator = this._searchBoxes.GetEnumerator()) {
          while (enumerator.MoveNext()) {
            Tuple<string, DBSearchTextBox> entry = enumerator.Current;
            if (entry.Item2 != searchBox)
              filters.Add(entry.Item1);
          }
        }
        return this._feedbackView.SelectDataRows(string.Join(" AND ", (IEnumerable<string>) filters));
      }
      return (DataRow[]) null;
    }

    private void SetFabjobSearchCommand() {
      this.Form.dbstbFabjob.ModeRequete = true;
      if (this._searchBoxes != null) {
        string columnName = "fabjob_id";
        DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbFabjob);
        if (rows != null) {
          // A HashSet removes duplicate ids, because many feedback rows can share one job. A null
          // or unconvertible fabjob_id becomes 0 and is added as id 0.
          HashSet<int> ids = new HashSet<int>();
          foreach (DataRow row in rows)
            ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
          this.Form.dbstbFabjob.Command = Fabjob_Factory.GetCommandForIdList(ids.ToList());
        }
      }
      // Requete is cleared after Command is set, so the box runs the id-list command and not a
      // leftover text query. When _searchBoxes is null or no rows are returned, the previous Command is
      // kept.
      this.Form.dbstbFabjob.Requete = string.Empty;
    }

    private void SetProjectSearchCommand() {
      this.Form.dbstbProject.ModeRequete = true;
      // In this tab the project list comes from the rows held in _projects rather than from the feedback
      // rows, so the other filters do not narrow it.
      if (this.Form.tsModeChoser.SelectedTab == this.Form.tiOpsApi) {
        HashSet<int> ids = new HashSet<int>();
        foreach (Project_Row projectRow in (Collection<Project_Row>) this._projects)
          ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32((object) projectRow.COM_ID, 0));
        this.Form.dbstbProject.Command = Project_Factory.GetCommandForIdList(ids.ToList());
      }
      else if (this._searchBoxes != null) {
        string columnName = "com_id";
        DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbProject);
        if (rows != null) {
          HashSet<int> ids = new HashSet<int>();
          foreach (DataRow row in rows)
            ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
          this.Form.dbstbProject.Command = Project_Factory.GetCommandForIdList(ids.ToList());
        }
      }
      this.Form.dbstbProject.Requete = string.Empty;
    }

    private void SetWorkstationSearchCommand() {
      this.Form.dbstbWorkstation.ModeRequete = true;
      HashSet<int> ids = new HashSet<int>();
      // A WS_CON value of 1 lets the box offer every workstation found in the filtered feedback
      // rows. Otherwise it is limited to the current workstation and, when one is set, its alias.
      if (DefaultWsRow != null && ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(DefaultWsRow.WS_CON, 0) == 1) {
        if (this._searchBoxes != null) {
          string columnName = "wsid_id";
          DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbWorkstation);
          if (rows != null) {
            foreach (DataRow row in rows)
              ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
            // This command is built by Ws_Factory, so the ids taken from wsid_id are sent to the
            // workstation id-list query.
            this.Form.dbstbWorkstation.Command = Ws_Factory.GetCommandForIdList(ids.ToList());
          }
        }
      }
      else {
        int? aliasId = new int?();
        Ws_Row wsRow = Enumerable.FirstOrDefault<Ws_Row>(this.Context.WsTable.Select(string.Format("WS_ID = {0}", (object) this.Context.WsId)));
        if (wsRow != null && !ValvoNia.Base.Extensions.ObjectExtensions.IsNullOrDbNull(wsRow.WS_ALIAS))
          aliasId = new int?(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(wsRow.WS_ALIAS, 0));
        ids.Add(this.Context.WsId);
        if (aliasId.HasValue)
          ids.Add(aliasId.Value);
        this.Form.dbstbWorkstation.Command = Ws_Factory.GetCommandForIdList(ids.ToList());
      }
      this.Form.dbstbWorkstation.Requete = string.Empty;
    }

    private void SetDrawingSearchCommand() {
      this.Form.dbstbDrawing.ModeRequete = true;
      if (this._searchBoxes != null) {
        string columnName = "DRA_ID";
        DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbDrawing);
        if (rows != null) {
          HashSet<int> ids = new HashSet<int>();
          foreach (DataRow row in rows)
            ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
          this.Form.dbstbDrawing.Command = Drawing_Factory.GetCommandForIdList(ids.ToList());
        }
      }
      this.Form.dbstbDrawing.Requete = string.Empty;
    }

    private void SetAssemblySearchCommand() {
      this.Form.dbstbAssembly.ModeRequete = true;
      if (this._searchBoxes != null) {
        string columnName = "ASS_ID";
        DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbAssembly);
        if (rows != null) {
          HashSet<int> ids = new HashSet<int>();
          foreach (DataRow row in rows)
            ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
          this.Form.dbstbAssembly.Command = NormeLin.Plm.Assembly.Assembly_Factory.GetCommandForIdList(ids.ToList());
        }
      }
      this.Form.dbstbAssembly.Requete = string.Empty;
    }

    private void SetProfileSearchCommand() {
      this.Form.dbstbProfile.ModeRequete = true;
      string columnName;
      // Part and Profile both map to PRO_ID. Any other entity type throws, so a new
      // ProductionEntityType value needs its own case here.
      switch (this.GetType()) {
        case ProductionEntityType.Part:
          columnName = "PRO_ID";
          break;
        case ProductionEntityType.Profile:
          columnName = "PRO_ID";
          break;
        default:
          throw new InvalidOperationException();
      }
      // Unlike the other boxes, the command is always replaced here. If no rows come back, it is
      // built from an empty id list.
      HashSet<int> ids = new HashSet<int>();
      DataRow[] rows = this.GetRowsFilteredByOtherBoxes(this.Form.dbstbProfile);
      if (rows != null) {
        foreach (DataRow row in rows)
          ids.Add(ValvoNia.Base.Extensions.ObjectExtensions.ToInt32(row[columnName], 0));
      }
      this.Form.dbstbProfile.Command = Profile_Factory.GetCommandForIdList(ids.ToList(), true);
      this.Form.dbstbProfile.Requete = string.Empty;
    }
  }
}
