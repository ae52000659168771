/*
 * Drives an employee edit form. It loads or creates one employee row and the table of rows linking
 * that employee to companies. It lists the available companies, flags those already linked, and
 * adds or removes link rows as the user moves companies between the two lists. The call order is
 * BeforeOpenAndNew, which fills the company table, then New or Open, which loads the employee and
 * its links, then AfterOpenAndNew, which binds the row, hooks table events, registers both tables
 * for saving and fills the list. BeforeSave checks the exit date and that no other employee holds
 * the badge number. After the employee insert, every link row is given the employee's EMP_ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevComponents.AdvTree;

using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Employee;
using NormeLin.Base.EmpCpy;
using NormeLin.Base.Lock;
using NormeLin.Base.Users;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Model;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using static Jalvavel.Forms.Plm.EmployeeHiddenStrings;

using MoveEventHandler = ElnoRa.Data.SourceDest.MoveEventHandler;

namespace Jalvavel.Forms.Plm
{
  /// <summary>
  /// T must derive from FormEmployeeBase, so Form exposes the employee controls used throughout,
  /// such as tbEmpRegNum, SourceDestCompany and dtiDateOut.
  /// </summary>
  public abstract class FormEmployeeBaseManager<T> : FormStandardManager<T> where T : FormEmployeeBase
  {
    #region fields

    //------------------------------------------------------------------------------------------------------------------
    private Employee_Table _employeeTableEnter = null;

    //------------------------------------------------------------------------------------------------------------------
    private Employee_Table _employeeTable;

    //------------------------------------------------------------------------------------------------------------------
    private Employee_Row _employeeRow;

    //------------------------------------------------------------------------------------------------------------------
    private EmpCpy_Table _empCpyTable;

    //------------------------------------------------------------------------------------------------------------------
    private Company_Table _companyTableGlobal;

    #endregion fields

    #region properties

    //------------------------------------------------------------------------------------------------------------------
    public Employee_Table EmployeeTableEnter
    {
      get { return _employeeTableEnter; }
      set { _employeeTableEnter = value; }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected Employee_Row EmployeeRow => _employeeRow;

    //------------------------------------------------------------------------------------------------------------------
    protected EmpCpy_Table EmpCpyTable => _empCpyTable;

    #endregion

    #region methodes

    //------------------------------------------------------------------------------------------------------------------
    public FormEmployeeBaseManager()
    {
      // These three controls are registered through ChampObligatoire as required fields.
      ChampObligatoire(Form.tbEmpRegNum);
      ChampObligatoire(Form.tbEmpName);
      ChampObligatoire(Form.dtiDateIn);

      // The lock key is only set later, in Open or in AfterSave after a creation, once an employee
      // id exists.
      LockStandard = new LockStandard(Name, L.Tag);

      Form.tbCmt1.MaxLength = 31;
      Form.tbCmt2.MaxLength = 31;
      Form.tbCmt3.MaxLength = 31;
    }

    //------------------------------------------------------------------------------------------------------------------
    private void ShowCompany()
    {
      // With no companies the method returns before clearing the list, so the list is left as it
      // was.
      if (_companyTableGlobal.Count<=0)
        return;

      Form.SourceDestCompany.Clear();

      // GetFirst/GetNext step through the table, and each company is added with a flag that is
      // true when a link row with its CPY_ID exists, e.g. company 5 is flagged when the employee
      // has a link row with CPY_ID 5.
      for (Company_Row rCompanyRow = _companyTableGlobal.GetFirst(); rCompanyRow != null; rCompanyRow = _companyTableGlobal.GetNext())
      {
        Form.SourceDestCompany.AddToListView(rCompanyRow.CPY_ID.ToString(), rCompanyRow.CPY_NAM.ToString(),
          _empCpyTable.FindByIdSociety((int)rCompanyRow.CPY_ID) != null);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    void Access_DestAdd(object sender, SPRowMoveEventArgs e) // on ajoute
    {
      // The new link row is built on the link table's schema, keyed by the moved company's id
      // parsed from e.Key. For a new employee, its EMP_ID is set again by
      // UsersTableOnAfterInsertRowInDatabase after the employee insert.
      EmpCpy_Row rEmpCpyRow = new EmpCpy_Row(_empCpyTable.GetTable());

      rEmpCpyRow.CPY_ID = Convert.ToInt32(e.Key);
      rEmpCpyRow.EMP_ID = _employeeRow.EMP_ID;

      _empCpyTable.NewRow(rEmpCpyRow);

      OnEmployeeCompanyAdded(rEmpCpyRow);
    }

    //------------------------------------------------------------------------------------------------------------------
    void Access_DestRemove(object sender, SPRowMoveEventArgs e) // on retire
    {
      // Does nothing when the employee has no link row for the removed company.
      EmpCpy_Row rEmpCpyRow = _empCpyTable.FindByIdSociety(Convert.ToInt32(e.Key));

      if (rEmpCpyRow != null)
      {
        int iCpyId = 0;
        _ = _empCpyTable.Remove(rEmpCpyRow);
        // The company id is read from the removed row, and ToInt32(-1) yields -1 when the value
        // can't be converted, so derived handlers receive -1 in that case.
        iCpyId = rEmpCpyRow.CPY_ID.ToInt32(-1);
        OnEmployeeCompanyRemoved(rEmpCpyRow, iCpyId);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    private void UsersUI_UsersRowChanged(object sender, DataRowChangeEventArgs e)
    {
      // Any change to the link table marks the record as modified, so company moves alone count as
      // an edit.
      ModificationRow();
    }

    //------------------------------------------------------------------------------------------------------------------
    private void TbEmployeeBadgeNum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Letters and digits pass. Backspace (0x8) and the period are let through, and every other
      // key is swallowed by setting Handled.
      if (!char.IsLetterOrDigit(e.KeyChar))
      {
        if (e.KeyChar == 0x8|| e.KeyChar == '.')
        {
          return; // on autorise le effacement arriere ainsi que le point necessaire pour les reference CAM
        }
        e.Handled = true;
      }
    }

    //...................................................................................................................
    protected virtual void UsersTableOnAfterInsertRowInDatabase(object sender, EventArgs e)
    {
      // Runs after the employee row is inserted, so each link row then refers to the employee's
      // EMP_ID; an empty link table is skipped.
      if (_empCpyTable.Count>0)
      {
        for (EmpCpy_Row rEmpCpyRow = _empCpyTable.GetFirst(); rEmpCpyRow != null; rEmpCpyRow = _empCpyTable.GetNext())
        {
          rEmpCpyRow.EMP_ID = _employeeRow.EMP_ID;
        }
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    private void UsersUI_DbsUsersEnter(object sender, EventArgs e)
    {
      // On entering ecCle0, its query mode is turned off and dbstbUser is switched to query mode
      // using the visible-user query.
      Form.ecCle0.ModeRequete = false;
      Form.dbstbUser.ModeRequete = true;
      Form.dbstbUser.Requete = Users_Factory.TBSTBUserVisibleQuery;
    }

    //..................................................................................................................
    protected virtual void OnEmployeeCompanyRemoved(EmpCpy_Row empCpyRow, int cpyId)
    {
    }

    //..................................................................................................................
    protected virtual void OnEmployeeCompanyAdded(EmpCpy_Row empCpyRow)
    {
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void BeforeOpenAndNew()
    {
      // The list headers are translated. The company set is every company when
      // CurrentCompany.Multi is true, otherwise only the current company's row.
      base.BeforeOpenAndNew();
      Form.SourceDestCompany.EnTeteDestination = Traduction.TradWord(L[562]);
      Form.SourceDestCompany.EnTeteSource = Traduction.TradWord(L[513]);

      if (CurrentCompany.Multi)
      {
        _companyTableGlobal = Company_Factory.GetAll();
      }
      else
      {
        _companyTableGlobal = Company_Factory.GetById(CurrentCompany.ID);
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void New(string regNum)
    {
      if (_employeeTableEnter != null)
      {
        // The supplied table receives the new row instead of one loaded from the factory.
        _employeeTable = _employeeTableEnter; // seulement si a ete fournie avant le new
      }
      else
      {
        // The table returned by Employee_Factory.GetById(-1) is used to hold the new row.
        _employeeTable = Employee_Factory.GetById(-1);
      }

      // Defaults for a new employee: the given registration number, an empty name, today's date
      // with the time cut off as entry date, and EMP_SUPER set to 0.
      _employeeRow = new Employee_Row(_employeeTable.GetTable());
      _employeeRow.EMP_REG_NUM = regNum;
      _employeeRow.EMP_NAME = "";
      _employeeRow.EMP_DAT_IN = DateTime.Now.Date;
      _employeeRow.EMP_SUPER = 0;
      _employeeTable.NewRow(_employeeRow);

      _empCpyTable = EmpCpy_Factory.GetByEmpId(-1);
      DisableBtnDelete = false;

      // With exactly one available company, as in single-company mode where GetById returns only
      // the current company, the link is created automatically so the user need not move it.
      if (_companyTableGlobal.Count == 1)
      {
        Company_Row rCompanyRow = _companyTableGlobal.GetFirst();
        if (rCompanyRow != null)
        {
          EmpCpy_Row rEmpCpyRow = new EmpCpy_Row(_empCpyTable.GetTable());
          rEmpCpyRow.EMP_ID = _employeeRow.EMP_ID;
          rEmpCpyRow.CPY_ID = rCompanyRow.CPY_ID;

          _empCpyTable.NewRow(rEmpCpyRow);
        }
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void Open(string key)
    {
      // The key is parsed with Convert.ToInt32, which throws on a non-numeric string. It serves
      // both the employee lookup and the link-table load.
      if (_employeeTableEnter != null)
      {
        _employeeTable = _employeeTableEnter; // seulement si a ete fournie avant le new
        _employeeRow = _employeeTable.FindPrimaryKey(Convert.ToInt32(key));
      }
      else
      {
        _employeeTable = Employee_Factory.GetById(Convert.ToInt32(key));
        _employeeRow = _employeeTable.GetFirst();
      }

      _empCpyTable = EmpCpy_Factory.GetByEmpId(Convert.ToInt32(key));

      DisableBtnDelete = false;

      // The lock is keyed on the opened employee's id.
      LockStandard.Key = LockKey.Key(_employeeRow.EMP_ID.ToString());
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void AfterOpenAndNew()
    {
      // Binds the form's controls to the current employee row.
      Form.bsUsersRow.DataSource = _employeeRow;

      // This subscription is removed again in BeforeClose.
      _employeeTable.OnAfterInsertRowInDatabase += new AfterInsertRowInDatabase(UsersTableOnAfterInsertRowInDatabase);

      // sur update on compare la ligne pour voir si il ya eu un changements
      _empCpyTable.DataRowChange += new DataRowChangeEventHandler(UsersUI_UsersRowChanged);

      // une fois charge on lui indique qu'il doit enregistrer au prochain UpdateAll
      SpDatabase.Add(_employeeTable);
      // Registering both tables means the employee and its company links are written together on
      // the next UpdateAll.
      SpDatabase.Add(_empCpyTable);

      // The 31-character limits here and in the constructor cap the text entered in these boxes.
      Form.tbEmpRegNum.MaxLength = 31;
      Form.tbEmpBadgeNum.MaxLength = 31;
      Form.tbEmpName.MaxLength = 31;
      Form.tbEmp1stName.MaxLength = 31;

      ShowCompany();

      // The company tab is hidden when no company is available.
      Form.tiCompany.Visible = _companyTableGlobal.Count>0;

      // Applies the form's read-only state to the employee functions list.
      Form.employeeFunctionsList1.SetReadOnly(isReadOnly);
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void Delete(CancelEventArgs e)
    {
      // Removes the employee row and deletes the link table's rows, so both go out on the next
      // save.
      _ = _employeeTable.Remove(_employeeRow);
      _empCpyTable.Delete(false);
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void FormVisible()
    {
      // Always opens on the general tab with the registration number focused. Without modification
      // rights, the company lists are disabled.
      Form.tsGeneral.SelectedTab = Form.tiGeneral;
      Form.tbEmpRegNum.Focus();

      if (!bDroitModification)
      {
        Form.SourceDestCompany.Enabled = false;
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void Cancel()
    {
      // A Detached row is no longer in the table, so the form is rebound to the table's first row.
      // Link changes are rejected and the company list rebuilt to match.
      if (_employeeRow.State == DataRowState.Detached)
      {
        _employeeRow = _employeeTable.GetFirst();
        Form.bsUsersRow.DataSource = _employeeRow;
      }

      _empCpyTable.RejectChanges();

      ShowCompany();
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void BeforeSave(CancelEventArgs e)
    {
      // An exit date at or below DateTime.MinValue means no exit date and is stored as DBNull.
      if (Form.dtiDateOut.Value <= DateTime.MinValue)
      {
        _employeeRow.EMP_DAT_OUT = DBNull.Value;
      }

      if (Form.dtiDateOut.Value > DateTime.MinValue)
      {
        // The exit date must be strictly later than the entry date; an exit date equal to the
        // entry date also cancels the save.
        if (Form.dtiDateOut.Value <= Form.dtiDateIn.Value)
        {
          SetError(Form.dtiDateOut, L[4242], true);
          e.Cancel = true;
          return;
        }
      }

      // The badge number is trimmed before the check, so a whitespace-only badge skips the
      // duplicate lookup.
      var isBadgeNumFilled = !string.IsNullOrWhiteSpace(_employeeRow.EMP_BADGE_NUM.ToTrim());

      if (isBadgeNumFilled)
      {
        var employeesService = new Processes.Plm.Api.Service.EmployeeService();

        var allEmployeesByBadge = employeesService.GetEmployeesByBadge(_employeeRow.EMP_BADGE_NUM.ToTrim());

        var isEmployeeWithBadgeNumberFound = allEmployeesByBadge.Count > 0;
        if (isEmployeeWithBadgeNumberFound)
        {
          // Matches that are this same employee are ignored. The error names the first other
          // employee found and cancels the save.
          if(TryGetAnotherEmployee(allEmployeesByBadge, out Employee otherEmployee))
          {
            SetError(Form.tbEmpBadgeNum, Traduction.TradWord(L[4240]) + L[4243] + otherEmployee.GetFullName() + L[4246], false);
            e.Cancel = true;
            return;
          }
        }
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void AfterSave()
    {
      // On creation the employee id only exists after the insert, so the lock key is set here
      // rather than in Open.
      if (bEnCreation)
      {
        LockStandard.Key = LockKey.Key(_employeeRow.EMP_ID.ToString());
      }
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void HandleEvents()
    {
      // Each handler attached here is detached in UnhandleEvents. Removing with a new delegate
      // works because delegates compare equal by target and method.
      base.HandleEvents();
      Form.SourceDestCompany.DestAdd += new MoveEventHandler(Access_DestAdd);
      Form.SourceDestCompany.DestRemove += new MoveEventHandler(Access_DestRemove);
      Form.tbEmpBadgeNum.KeyPress += new KeyPressEventHandler(TbEmployeeBadgeNum_KeyPress);
      Form.ecCle0.Enter += new EventHandler(UsersUI_DbsUsersEnter);
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      Form.SourceDestCompany.DestAdd -= new MoveEventHandler(Access_DestAdd);
      Form.SourceDestCompany.DestRemove -= new MoveEventHandler(Access_DestRemove);
      Form.tbEmpBadgeNum.KeyPress -= new KeyPressEventHandler(TbEmployeeBadgeNum_KeyPress);
      Form.ecCle0.Enter -= new EventHandler(UsersUI_DbsUsersEnter);
    }

    //------------------------------------------------------------------------------------------------------------------
    protected override void BeforeClose()
    {
      // Detaches the insert handler and drops the table reference before the base close runs.
      if (_employeeTable != null)
      {
        _employeeTable.OnAfterInsertRowInDatabase -= new AfterInsertRowInDatabase(UsersTableOnAfterInsertRowInDatabase);
        _employeeTable = null;
      }

      base.BeforeClose();
    }

    //------------------------------------------------------------------------------------------------------------------
    private static Node GetTop(Node node)
    {
      // Walks Parent links up to the root and returns the node itself when it has no parent.
      var topNode = node;

      while (topNode.Parent != null)
        topNode = topNode.Parent;

      return topNode;
    }

    //------------------------------------------------------------------------------------------------------------------
    private bool TryGetAnotherEmployee(List<Employee> allEmployeesByBadge, out Employee employeeFound)
    {
      // Returns the first employee whose Id differs from the current EMP_ID, which is compared as
      // 0 when it can't be converted.
      foreach(Employee empl in allEmployeesByBadge)
      {
        if (empl.Id != _employeeRow.EMP_ID.ToInt32(0))
        {
          employeeFound = empl;
          return true;
        }
      }
      employeeFound = null;
      return false;
    }

    #endregion

    /// <summary>
    /// Tree node carrying an entity id and name, shown as Text, with the id string stored in Name.
    /// </summary>
    private abstract class EmployeeAccessNode : Node
    {
      public int EntityId => _entityId;

      public string EntityName => _entityName;

      private int _entityId = -1;
      private string _entityName = string.Empty;

      public EmployeeAccessNode(int id, string name)
      {
        _entityId = id;
        _entityName = name;
        Text = _entityName;
        Name = _entityId.ToString();
      }

      public override Node Copy()
      {
        // Copies by calling the runtime type's (int, string) constructor, so every subclass needs
        // that constructor. Settings made there, such as RegionNode's, are reapplied, and the
        // image is copied afterwards.
        var node = (EmployeeAccessNode)Activator.CreateInstance(GetType(),
            new object[] { _entityId, _entityName }
        );
        node.Image = Image;

        return node;
      }
    }

    private class RegionNode : EmployeeAccessNode
    {
      public RegionNode(int id, string name) : base(id, name)
      {
        // Region nodes use image 0, can't be selected and start expanded.
        ImageIndex = 0;
        Selectable = false;
        Expanded = true;
      }
    }

    private class DepartmentNode : EmployeeAccessNode
    {
      public DepartmentNode(int id, string name) : base(id, name)
      {
      }
    }

    private class ServiceNode : EmployeeAccessNode
    {
      public ServiceNode(int id, string name) : base(id, name)
      {
      }
    }

    private class WorkshopNode : EmployeeAccessNode
    {
      public WorkshopNode(int id, string name) : base(id, name)
      {
      }
    }
  }
}
