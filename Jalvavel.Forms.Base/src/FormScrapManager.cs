/*
 * Edits the scrap rows of one company in a grid bound to a Scrap_Table. Open turns the key into a
 * company id and loads the table, and AfterOpenAndNew then binds it to the grid and registers it
 * with SpDatabase. After that, the add buttons and the grid all work on the same mScrapTable and
 * mCPY_ID. Before saving, rows whose first ten cells repeat an earlier row are painted yellow and
 * an error is shown, and all other rows are reset to white. Event handlers are attached and
 * detached in matching pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Scrap;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Base
{
  public class FormScrapManager : FormStandardManager<FormScrap>
  {
    #region Attributs
    private Scrap_Table mScrapTable;
    /// <summary>
    /// Stays -1 until Open runs. -1 is also the fallback Open uses when the key does not convert.
    /// </summary>
    private int mCPY_ID = -1;
    #endregion

    #region Initialisation - Destruction 
    public FormScrapManager()
      : base()
    {
      LockStandard = new NormeLin.Base.Lock.LockStandard(Form.Name, "Scrap");

      // The standard New and Delete buttons are disabled, so rows are added and removed only
      // through the btnAdd, btnAll and btnDelete handlers below.
      DisableBtnDelete=true;
      DisableBtnNew=true;

      Form.dgvData.ScaleCoumnsAndRows();
    }

    protected override void Initialize()
    {
      base.Initialize();
      // Gives every SPTextBoxMesureColumn the unit held in Param.Unite and leaves other columns
      // unchanged.
      for (int i = 0; i < Form.dgvData.Columns.Count; i++)
      {
        if (Form.dgvData.Columns[i] is SPTextBoxMesureColumn _column)
        {
            _column.Unite = Param.Unite;
        }
      }
    }

    protected override void Trad()
    {
      base.Trad();

      for (int i = 0; i < Form.dgvData.Columns.Count; i++)
      {
        Form.dgvData.Columns[i].HeaderText = Traduction.TradWord(Form.dgvData.Columns[i].HeaderText);
      }

      Form.pnlMaximum.Text = string.Format("[{0}]", Traduction.TradWord(Form.pnlMaximum.Text));
      Form.pnlMinimum.Text = string.Format("[{0}]", Traduction.TradWord(Form.pnlMinimum.Text));
    }
    #endregion

    #region Méthodes virtuelles
    protected override void Open(string key)
    {
      // A key that does not convert gives -1, and the factory is then queried with -1.
      mCPY_ID = key.ToInt32(-1);
      mScrapTable = Scrap_Factory.GetByCpyId(mCPY_ID);
    }

    protected override void AfterOpenAndNew()
    {
      Form.bsScrapTable.DataSource = mScrapTable;
      SpDatabase.Add(mScrapTable);
      // The grid must hold a column named SCP_PRE of this type. Otherwise the cast gives null and
      // setting MaxLength throws.
      SP_TextBoxDataGridViewColumn column = Form.dgvData.Columns["SCP_PRE"] as SP_TextBoxDataGridViewColumn;
      column.MaxLength = 18;
    }

    protected override void FormVisible()
    {
      base.FormVisible();
      Form.ActiveControl = Form.dgvData;
      Form.dgvData.Focus();

      // When Verrou is No, grid rows cannot be deleted by the user.
      if (Verrou == ValvoNia.Base.Enums.Verrou.No)
        Form.dgvData.AllowUserToDeleteRows = false;
    }

    protected override void BeforeSave(CancelEventArgs e)
    {
      List<DataGridViewRow> listSaved = new List<DataGridViewRow>();
      listSaved.Clear();
      bool duplicate = false;

      // Each row is compared only with earlier rows kept in listSaved, on cells 0 to 9. For rows
      // A, B, A2 where A2 matches A in all ten cells, A2 turns yellow and A and B stay white. A
      // row marked as a duplicate is not added to listSaved.
      for (int i = 0; i < Form.dgvData.Rows.Count; i++)
      {
        duplicate = false;

        for (int j = 0; j < listSaved.Count; j++)
        {
          if (AreValuesEqual(listSaved[j].Cells[0].Value, Form.dgvData.Rows[i].Cells[0].Value)
            && AreValuesEqual(listSaved[j].Cells[1].Value, Form.dgvData.Rows[i].Cells[1].Value)
            && AreValuesEqual(listSaved[j].Cells[2].Value, Form.dgvData.Rows[i].Cells[2].Value)
            && AreValuesEqual(listSaved[j].Cells[3].Value, Form.dgvData.Rows[i].Cells[3].Value)
            && AreValuesEqual(listSaved[j].Cells[4].Value, Form.dgvData.Rows[i].Cells[4].Value)
            && AreValuesEqual(listSaved[j].Cells[5].Value, Form.dgvData.Rows[i].Cells[5].Value)
            && AreValuesEqual(listSaved[j].Cells[6].Value, Form.dgvData.Rows[i].Cells[6].Value)
            && AreValuesEqual(listSaved[j].Cells[7].Value, Form.dgvData.Rows[i].Cells[7].Value)
            && AreValuesEqual(listSaved[j].Cells[8].Value, Form.dgvData.Rows[i].Cells[8].Value)
            && AreValuesEqual(listSaved[j].Cells[9].Value, Form.dgvData.Rows[i].Cells[9].Value))
          {
            duplicate = true;
          }
        }
        if (duplicate)
        {
          Form.dgvData.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.Yellow;
          SetError(Form.lblError, "Unable to change Cas rule", true);
        }
        else
        {
          Form.dgvData.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;
          listSaved.Add(Form.dgvData.Rows[i]);
        }
      }
      Form.dgvData.Refresh();
      // This runs after the marking, whether or not a duplicate was found.
      base.BeforeSave(e);
    }
    #endregion

    #region Méthodes privées
    protected override void HandleEvents()
    {
      base.HandleEvents();

      Form.ecCle0.Enter += new EventHandler(Form_Enter);
      Form.btnAll.Click += new EventHandler(btnAll_Click);
      Form.btnAdd.Click += new EventHandler(btnAdd_Click);
      Form.btnDelete.Click += new EventHandler(btnDelete_Click);
    }

    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      // Removing a newly created delegate works because delegates compare equal when their target
      // and method are the same.
      Form.ecCle0.Enter -= new EventHandler(Form_Enter);
      Form.btnAll.Click -= new EventHandler(btnAll_Click);
      Form.btnAdd.Click -= new EventHandler(btnAdd_Click);
      Form.btnDelete.Click -= new EventHandler(btnDelete_Click);
    }

    void Form_Enter(object sender, EventArgs e)
    {
      // The query is set again each time ecCle0 is entered.
      Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
    }

    void btnAdd_Click(object sender, EventArgs e)
    {
      // The new row gets the current company id and an empty category.
      Scrap_Row scrap = new Scrap_Row(mScrapTable.GetTable());

      scrap.CPY_ID = mCPY_ID;
      scrap.SCP_CAT = "";
      mScrapTable.NewRow(scrap);
    }

    void btnAll_Click(object sender, EventArgs e)
    {
      // For each letter, a row is added only when FindByCatAndPre finds no row with that category
      // and a DBNull SCP_PRE. A second click after the first therefore adds nothing.
      char[] listLetter = { 'f', 'n', 'g', 's', 'c', 'k', 'q', 't', 'u', 'w' };
      Scrap_Row scrap = null;

      for (int i = 0; i < listLetter.Length; i++)
      {
        scrap = mScrapTable.FindByCatAndPre(listLetter[i].ToString(), DBNull.Value);

        if (scrap == null)
        {
          scrap = new Scrap_Row(mScrapTable.GetTable());

          scrap.CPY_ID = mCPY_ID;
          scrap.SCP_CAT = listLetter[i].ToString();
          mScrapTable.NewRow(scrap);
        }
      }

      Form.dgvData.Refresh();
    }

    void btnDelete_Click(object sender, EventArgs e)
    {
      // Removal runs from the last index down, because each removal shrinks SelectedRows, and
      // counting upward would skip rows or run past the end.
      for(int i = Form.dgvData.SelectedRows.Count -1; i >= 0 ; i--)
      {
        Form.dgvData.Rows.Remove(Form.dgvData.SelectedRows[i]);
      }
    }

    bool AreValuesEqual(object obj1, object obj2)
    {
      // Two nulls or two DBNull values count as equal.
      if (obj1 == null && obj2 == null
        || obj1 == DBNull.Value && obj2 == DBNull.Value)
      {
        return true;
      }
      else if(obj1 == null && obj2 != null
        || obj1 == DBNull.Value && obj2 != DBNull.Value)
      {
        return false;
      }
      else if (obj1 == null || obj2 == null 
        || obj1 == DBNull.Value || obj2 == DBNull.Value)
      {
        return false;
      }

      // Different runtime types never match, so int 5 against double 5.0 is false.
      if (obj1.GetType() != obj2.GetType())
        return false;

      if (obj1.GetType() == typeof(string))
        return (string)obj1 == (string)obj2;
      else if (obj1.GetType() == typeof(char))
        return (char)obj1 == (char)obj2;
      else if (obj1.GetType() == typeof(int))
        return (int)obj1 == (int)obj2;
      else if (obj1.GetType() == typeof(double))
        return (double)obj1 == (double)obj2;
      else if (obj1.GetType() == typeof(float))
        return (float)obj1 == (float)obj2;

      // Any type not listed, such as decimal or DateTime, returns false, so such cells never count
      // as matching.
      return false;
    }
    #endregion
  }
}
