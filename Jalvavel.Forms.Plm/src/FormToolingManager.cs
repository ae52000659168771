/*
 * Drives a form that creates, opens, saves, deletes and cancels a tooling record. New builds a row
 * and Open loads one, each from a caller-supplied table when ToolingTableEnter is set and from
 * Tooling_Factory otherwise. AfterOpenAndNew then binds the row, registers the table and refreshes
 * the warning about undefined master machinings. Saving is refused when the name starts with XXXX.
 * The _bUse flag set on opening disables the delete button and the correspondence picker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Tooling;
using NormeLin.Plm.PartTool;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm
{
  public class FormToolingManager : FormStandardManager<FormTooling>
  {
    Tooling_Table _Table;
    /// <summary>
    /// Caller-supplied table; when set, New adds its row here and Open searches it by primary key
    /// instead of querying the factory.
    /// </summary>
    Tooling_Table _ToolingTable_Entrée; 
    Tooling_Row _Ligne;

    public Tooling_Table ToolingTableEnter
    {
      get { return _ToolingTable_Entrée; }
      set { _ToolingTable_Entrée = value; }
    }

    /// <summary>
    /// True when the opened record's TOL_COR marks it as in use; New resets it to false.
    /// </summary>
    bool _bUse;

    #region //--- CONSTRUCTEUR ---
    public FormToolingManager() : base()
    {
      ChampObligatoire(new Control[] { form.tOL_NAMTextBoxX });

      LockStandard = new LockStandard(Name, "Outillage");
    }
    #endregion //    --- CONSTRUCTEUR ---

    #region //--- SYSTEM parties communes EVENT HANDLER TO MANAGER ---
    void ecCle0_EnterFrom(object a, System.EventArgs b)
    {
      form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
    }

    void ecCle1_EnterFrom(object a, System.EventArgs b)
    {
      // Tooling choices are filtered by the company picked in ecCle0, so that key must already
      // hold a numeric value.
      form.ecCle1.Requete = Tooling_Factory.sRequeteToolingForCompany(Convert.ToInt32(form.ecCle0.ValeurCle));
    }
    #endregion //    --- SYSTEM parties communes EVENT HANDLER TO MANAGER ---

    /// <summary>
    /// Fetches the undefined master machinings for the selected company and shows their count in
    /// the label. The panel is visible only when that count is above zero, and only then is the
    /// tooltip rebuilt, with one translated item per line.
    /// </summary>
    void MissingMachingForMachine()
    {
      var items = Tooling_Factory.GetNbUsinageMaitreNonDefini(Convert.ToInt32(form.ecCle0.ValeurCle));

      StringBuilder strB = new StringBuilder();
      DevComponents.DotNetBar.SuperTooltipInfo toolTipInfo;
      form.LblUsinageManquant.Text = items.Count + " " + Traduction.TradWord("Usinage maître non défini");
      form.PnlUsinageMaitreManquant.Visible = items.Count > 0;
      if (items.Count > 0)
      {
        for (int i = 0; i < items.Count; i++)
        {
          strB.AppendLine(Traduction.TradWord(items[i]));
        }

        toolTipInfo = new DevComponents.DotNetBar.SuperTooltipInfo(Traduction.TradWord("Usinage maître non défini"), strB.ToString(), null, null, null, DevComponents.DotNetBar.eTooltipColor.System);
        toolTipInfo.FooterVisible = true;
        form.toolTipUsinageManquant.SetSuperTooltip(form.LblUsinageManquant, toolTipInfo);
      }
    }

    void DisplayMessageErrorTitle()
    {
      base.SetError(base.Form.tOL_NAMTextBoxX, "Le code de l'outillage ne doit pas commencer par XXXX", true);
      base.Form.tOL_NAMTextBoxX.Focus();
    }

    #region //--- PARTIES COMMUNES Manager Form Data ---
    protected override void BeforeSave(CancelEventArgs e)
    {
      // The cancel flag is set before base.BeforeSave runs, so the base class already sees the
      // refusal.
      if (_Ligne.TOL_NAM.ToString().StartsWith("XXXX"))
      {
        DisplayMessageErrorTitle();
        e.Cancel = true;
      }

      base.BeforeSave(e);
    }

    protected override void AfterSave()
    {
      #region //--- LOCK ---
      if (base.bEnCreation)
      {
        // Only a new record needs its lock key here, because its TOL_ID is known only after the
        // save; Open sets the key for existing records.
        LockStandard.Key = LockKey.Key(_Ligne.TOL_ID.ToString());
      }
      #endregion //--- LOCK ---

      MissingMachingForMachine();
    }

    protected override void New(string key1, string nom)
    {
      #region //--- Requete ---
      if (_ToolingTable_Entrée != null)
      {
        _Table = _ToolingTable_Entrée;
      }
      else
      {
        _Table = Tooling_Factory.GetById(-1);
      }
      #endregion //--- Requete ---

      _Ligne = new Tooling_Row(_Table.GetTable());
      // A name longer than the column is cut, e.g. with TOL_NAM_LENGTH 30 a 40-character name
      // keeps its first 30 characters.
      if (nom != null && nom.Length > _Table.TOL_NAM_LENGTH)
      {
        nom = nom.Substring(0, _Table.TOL_NAM_LENGTH);
      }
      _Ligne.TOL_NAM = nom;
      _Ligne.CPY_ID = Convert.ToInt32(key1);
      _Table.NewRow(_Ligne);

      form.tOL_CORSP_UsinageCorrespondancePicker.Enabled = true;
      _bUse = false;
    }

    protected override void Open (string key1, string key2)
    {
      #region //--- Requete ---
      if (_ToolingTable_Entrée != null)
      {
        _Table = _ToolingTable_Entrée;
        _Ligne = _Table.FindPrimaryKey(key2);
      }
      else
      {
        _Table = Tooling_Factory.GetById(Convert.ToInt32(key2));
        _Ligne = _Table.GetFirst();
      }
      #endregion //--- Requete ---

      // && binds tighter than ||, so this is (1..10) or exactly 7000000: TOL_COR 5 or 7000000
      // gives true, while 0 or 11 gives false.
      _bUse = (_Ligne.TOL_COR.ToInt32() > 0 && _Ligne.TOL_COR.ToInt32() < 11 || _Ligne.TOL_COR.ToInt32() == 7000000);
      // The picker is enabled only when _bUse is false and the tooling is referenced by a part
      // tool.
      form.tOL_CORSP_UsinageCorrespondancePicker.Enabled = _bUse == false && PartTool_Factory.bToolingUseInPartTool(Convert.ToInt32(key2));

      #region //--- LOCK ---
      LockStandard.Key = LockKey.Key(_Ligne.TOL_ID.ToString());
      #endregion //--- LOCK ---
    }

    /// <summary>
    /// Runs after both New and Open, so it uses whichever _Table and _Ligne those set.
    /// </summary>
    protected override void AfterOpenAndNew()
    {
      form.tooling_RowBindingSource.DataSource = _Ligne;

      SpDatabase.Add(_Table);

      form.tOL_NAMTextBoxX.MaxLength = _Table.TOL_NAM_LENGTH;
      this.form.tOL_CORSP_UsinageCorrespondancePicker.iIDCompany = Convert.ToInt32(form.ecCle0.ValeurCle);

      MissingMachingForMachine();
    }

    protected override void Delete(CancelEventArgs e)
    {
      _Table.Remove(_Ligne);
    }

    protected override void FormVisible()
    {
      form.tOL_NAMTextBoxX.Focus();
      DisableBtnDelete = _bUse;
    }

    protected override void BeforeClose()
    {
      if (_Ligne != null)
      {
        // A result is returned only for a row already stored; an Added or Detached row leaves
        // Retour unset.
        if (_Ligne.State != System.Data.DataRowState.Added && _Ligne.State != System.Data.DataRowState.Detached)
        {
          Retour = new FormRetour(_Ligne.TOL_ID.ToString(), _Ligne.TOL_NAM.ToString());
        }
      }

      base.BeforeClose();
    }

    protected override void BeforeCancelNew()
    {
      base.BeforeCancelNew();

      // Both checks guard against cancelling before New has created the table and row.
      if (_Table != null && _Ligne != null)
      {
        _Table.Remove(_Ligne);
      }
    }

    protected override void Cancel()
    {
      // A row left Detached, such as a new row removed on cancel, is replaced by the table's first
      // row and rebound to the form.
      if (_Ligne.State == System.Data.DataRowState.Detached)
      {
        _Ligne = _Table.GetFirst();
        form.tooling_RowBindingSource.DataSource = _Ligne;
      }
    }
    #endregion //--- PARTIES COMMUNES Manager Form Data ---

    #region //--- SYSTEM parties communes ---
    protected override void HandleEvents()
    {
      base.HandleEvents();
      form.ecCle0.Enter += new System.EventHandler(this.ecCle0_EnterFrom);
      form.ecCle1.Enter += new System.EventHandler(this.ecCle1_EnterFrom);
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();
      // Removes exactly the handlers that HandleEvents added, so the pair must stay symmetric.
      form.ecCle0.Enter -= this.ecCle0_EnterFrom;
      form.ecCle1.Enter -= this.ecCle1_EnterFrom;     
    }
    #endregion //--- SYSTEM parties communes ---
  }
}
