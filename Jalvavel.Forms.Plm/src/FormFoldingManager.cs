using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.TradComboList;
using NormeLin.Base.Lock;
using NormeLin.Plm.FoldingParameters;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
  /// <summary>
  /// Folding parameters
  /// </summary>
  public partial class FormFoldingManager : FormStandardManager<FormFolding>
  {
    // Fields
    #region Fields

    /// <summary>
    /// The manager of the Dpi
    /// </summary>
    private DpiManager dpiManager;

    /// <summary>
    /// The Table
    /// </summary>
    private FoldingParameters_Table mFoldingParameters_Table;

    /// <summary>
    /// The Table tfoldtypes
    /// </summary>
    private FoldTypeCollection mFoldTypeCollection;

    /// <summary>
    /// The company key
    /// </summary>
    private int mCpyId;

    #endregion

    // constructors
    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public FormFoldingManager()
      : base()
    {
      this.dpiManager = DpiManager.GetDefault();

      // Marks the grid as a required field for the standard manager.
      this.ChampObligatoire(this.Form.dgvFoldingParameters); 

      // Rows are managed through the dedicated add and remove buttons, not through the standard
      // New and Delete buttons.
      this.DisableBtnNew = true;
      this.DisableBtnDelete = true;

      // LOCKSTANDARD

      this.LockStandard = new LockStandard(this.Name, Strings.Folding_Parameters);

      foreach (DataGridViewColumn columns in this.Form.dgvFoldingParameters.Columns)
      {
        columns.HeaderText = Traduction.TradWord(columns.HeaderText);
        // Design-time widths and heights are scaled to the current DPI. Running this a second time
        // would scale them again.
        columns.Width = this.dpiManager.GetX(columns.Width);
      }

      this.Form.dgvFoldingParameters.RowHeadersWidth = this.dpiManager.GetX(this.Form.dgvFoldingParameters.RowHeadersWidth);
      this.Form.dgvFoldingParameters.ColumnHeadersHeight = this.dpiManager.GetY(this.Form.dgvFoldingParameters.ColumnHeadersHeight);
      this.Form.dgvFoldingParameters.RowTemplate.Height = this.dpiManager.GetY(this.Form.dgvFoldingParameters.RowTemplate.Height);
    }

    #endregion

    // Overrides
    #region Overrides

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    protected override void Initialize()
    {
      // UNITES
      // SPTextBoxMesureColumn.Unite

      for (int i = 0; i < this.Form.dgvFoldingParameters.Columns.Count; i++)
      {
        SPTextBoxMesureColumn spdBoxColumn = this.Form.dgvFoldingParameters.Columns[i] as SPTextBoxMesureColumn;

        if (spdBoxColumn != null)
        {
          // Only measure columns receive the current unit. This must run before base.Initialize.
          spdBoxColumn.Unite = Param.Unite;
        }
      }

      base.Initialize();
    }

    /// <summary>
    /// Handles the events.
    /// </summary>
    protected override void HandleEvents()
    {
      base.HandleEvents();

      this.Form.ecCle0.Enter += new EventHandler(this.cbCle0_Enter);
      this.Form.btnAddAllCatPre.Click += new EventHandler(this.btnAddAllCatPre_Click);
      this.Form.btnDelCatPre.Click += new EventHandler(this.btnDelCatPre_Click);
      this.Form.dgvFoldingParameters.KeyDown += new KeyEventHandler(this.dgvFoldingParameters_KeyDown);
      this.Form.btnAddCatPre.Click += new EventHandler(this.btnAddCatPre_Click);
    }

    /// <summary>
    /// Unhandles the events.
    /// </summary>
    protected override void UnhandleEvents()
    {
      base.UnhandleEvents();

      // Each handler removed here must match one added in HandleEvents, so both lists have to
      // change together.
      this.Form.ecCle0.Enter -= new EventHandler(this.cbCle0_Enter);
      this.Form.btnAddAllCatPre.Click -= new EventHandler(this.btnAddAllCatPre_Click);
      this.Form.btnDelCatPre.Click -= new EventHandler(this.btnDelCatPre_Click);
      this.Form.dgvFoldingParameters.KeyDown -= new KeyEventHandler(this.dgvFoldingParameters_KeyDown);
      this.Form.btnAddCatPre.Click -= new EventHandler(this.btnAddCatPre_Click);
    }

    /// <summary>
    /// Opens the specified key.
    /// </summary>
    /// <param name="key">The key.</param>
    protected override void Open(string key)
    {
      // The key must be a numeric string, because Convert.ToInt32 throws on any other text.
      this.mCpyId = Convert.ToInt32(key);
    }

    /// <summary>
    /// after open or new
    /// </summary>
    protected override void AfterOpenAndNew()
    {
      // Lockstandard

      this.LockStandard.Key = LockKey.Key();

      // LOAD TABLE

      this.mFoldingParameters_Table = FoldingParameters_Factory.GetByCpyId(this.mCpyId);
      // Fold types are reloaded and translated on every open or new, before they are bound to the
      // combo column.
      this.mFoldTypeCollection = FoldTypeCollection.GetAll();
      this.mFoldTypeCollection.DoTrad();

      // ADD TABLE SOFT

      this.SpDatabase.Add(this.mFoldingParameters_Table);

      // ROW COLLECTION CHANGED
      // Gestion de la dirty qd l'item de la liste est affecté

      this.mFoldingParameters_Table.DataRowChange += new DataRowChangeEventHandler(this.TableChanged);

      this.Form.foldTypeCollectionBindingSource.DataSource = this.mFoldTypeCollection;

      // The grid is bound last, after the change handler is attached, so edits made through the
      // grid reach TableChanged.
      this.Form.unfoldTableBindingSource.DataSource = this.mFoldingParameters_Table;
    }

    /// <summary>
    /// before save
    /// </summary>
    /// <param name="e">CancelEventArgs</param>
    protected override void BeforeSave(CancelEventArgs e)
    {
      bool errorShown = false;

      // VALIDATION
      // Rows in error are highlighted, the first error is displayed
      for (int i = 0; i < this.Form.dgvFoldingParameters.Rows.Count; i++)
      {
        // This cast assumes every grid row is bound to a FoldingParameters_Row. A grid that lets
        // the user add an unbound new row would make row null here.
        FoldingParameters_Row row = (FoldingParameters_Row)this.Form.dgvFoldingParameters.Rows[i].DataBoundItem;

        if (!string.IsNullOrEmpty(row.Error))
        {
          // Only the first error found is shown in lblError. Every row in error is still
          // highlighted.
          if (!errorShown)
          {
            base.SetError(this.Form.lblError, row.Error, false);
            errorShown = true;
          }

          this.Form.dgvFoldingParameters.Rows[i].DefaultCellStyle.BackColor = Color.Yellow;
        }
        else
        {
          // Rows without an error are reset to white, so a row fixed since the last save attempt
          // loses its yellow highlight.
          this.Form.dgvFoldingParameters.Rows[i].DefaultCellStyle.BackColor = Color.White;
        }
      }
    }

    /// <summary>
    /// Befores the close.
    /// </summary>
    protected override void BeforeClose()
    {
      if (this.mFoldingParameters_Table != null)
      {
        // Detaching before dropping the reference stops the table from keeping this form alive
        // through the handler.
        this.mFoldingParameters_Table.DataRowChange -= new DataRowChangeEventHandler(this.TableChanged);
        this.mFoldingParameters_Table = null;
      }

      base.BeforeClose();
    }

    #endregion

    // EVENTS
    #region Events

    /// <summary>
    /// Handles the Enter event of the cbCle0 control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void cbCle0_Enter(object sender, EventArgs e)
    {
      // The company list is queried each time the field gains focus, so it reflects the current
      // user.
      this.Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
    }

    /// <summary>
    /// Handles the KeyDown event of the dataGridView_CatPre control.
    /// Delete all selected cells using the Delete Key.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
    private void dgvFoldingParameters_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Delete)
      {
        // A locked form ignores Delete, so cells cannot be cleared while the record is locked.
        if (this.Verrou == ValvoNia.Base.Enums.Verrou.BloqueEnEcriture)
        {
          return;
        }

        int j;
        // Walks backwards from the last selected cell. Each cell is only reset in place and none
        // is removed, so the order matters less here than it does for row removal.
        for (j = this.Form.dgvFoldingParameters.SelectedCells.Count - 1; j >= 0; j--)
        {
          DataGridViewCell ji = this.Form.dgvFoldingParameters.SelectedCells[j];

          // Numeric cells and cells typed as object are reset to 0, and string cells to an empty
          // string. Cells of any other type keep their value.
          if (ji.ValueType == typeof(int) || ji.ValueType == typeof(double) || ji.ValueType == typeof(object))
          {
            ji.Value = 0;
          }
          else if (ji.ValueType == typeof(string))
          {
            ji.Value = string.Empty;
          }
        }
      }
    }

    /// <summary>
    /// Handles the Click event of the btnDelCatPre control.
    /// Remove the rows from ListDataListdgv_CatCategoryPre
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnDelCatPre_Click(object sender, EventArgs e)
    {
      // Iterates backwards because removing a bound row can shrink SelectedRows during the loop.
      // Going forward would skip rows or run past the end of the collection.
      for (int i = this.Form.dgvFoldingParameters.SelectedRows.Count - 1; i >= 0; i--)
      {
        DataGridViewRow item = this.Form.dgvFoldingParameters.SelectedRows[i];
        this.mFoldingParameters_Table.Remove((FoldingParameters_Row)item.DataBoundItem);
      }
    }

    /// <summary>
    /// Handles the Click event of the btnAddCatPre control.
    /// Adds a line to  ListDataListdgv_CatCategoryPre
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnAddCatPre_Click(object sender, EventArgs e)
    {
      FoldingParameters_Row row = new FoldingParameters_Row(this.mFoldingParameters_Table.GetTable());

      // Every new row is tied to the company opened in Open. mCpyId must be set before rows are
      // added.
      row.CPY_ID = this.mCpyId;

      this.mFoldingParameters_Table.NewRow(row);

      // Refresh repaints the grid after the row is added through the table.
      this.Form.dgvFoldingParameters.Refresh();
    }

    /// <summary>
    /// Handles the Click event of the btnAddAllCatPre control.
    /// Adds All categories out ListDataListdgv_CatCategoryPre 
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void btnAddAllCatPre_Click(object sender, EventArgs e)
    {
      // Adds one row per profile type, including the null entry, with no check against rows
      // already in the table. Pressing the button twice gives duplicate categories.
      foreach (ValvoNia.Base.TradCombos.ProfileType tft in ValvoNia.Base.TradCombos.ProfileTypeCollection.GetAllWithNullValue())
      {
        FoldingParameters_Row row = new FoldingParameters_Row(this.mFoldingParameters_Table.GetTable());
        row.CPY_ID = this.mCpyId;
        // The category is stored as the item's Text, so the stored value follows the entry's Text
        // rather than any other key.
        row.FPA_PRF_CAT = tft.Text;
        this.mFoldingParameters_Table.NewRow(row);
      }

      this.Form.dgvFoldingParameters.Refresh();
    }

    /// <summary>
    /// Handles table changed information.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Data.DataRowChangeEventArgs"/> instance containing the event data.</param>
    protected void TableChanged(object sender, DataRowChangeEventArgs e)
    {
      // Any row change marks the form as modified.
      this.ModificationRow();
    }

    #endregion
  }
}
