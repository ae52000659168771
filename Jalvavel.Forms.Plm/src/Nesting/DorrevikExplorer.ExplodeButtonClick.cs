/*
 * Extends the explorer control with the events, table properties, nesting-type switch and
 * constructor that host forms use to configure it. The project, drawing and location tables load
 * themselves on first read and stay cached, while the material, profile, treatment, country and
 * storage tables are set by the host and forwarded to the tvStockExp tree view. Assigning a stock
 * view table binds it through a new BindingSource to both the tree view and the grid, and
 * restricts column lookups to the table's nesting. Changing the nesting type sets the grid's
 * new-row required and read-only fields and shows or hides the plate-only columns. The constructor
 * reads the lazy tables, which triggers their loads, and hands them to the tree view.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia;
using NormeLin;
using ElnoRa;
using ElnoRa.Data;
using Jalvavel.Forms;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Plan;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Nesting;
using NormeLin.Base.Storage;
using Jalvavel.Processes.Api.Model;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Country;
using NormeLin.Base.Treatment;
using NormeLin.Base.Project;
using NormeLin.Base.Location;
using NormeLin.Plm.Drawing;

using NormeLin;
using global::ValvoNia.Base;
using global::ValvoNia.UI;

namespace Jalvavel.Forms.Plm.Nesting
{
  public partial class DorrevikExplorer : SpUserControl, SOLVEVANReadOnly
  {
    /// <summary>
    /// Handlers are stored in the explodeButtonClick delegate field, so subscribing and
    /// unsubscribing go through that field.
    /// </summary>
    public event EventHandler ExplodeButtonClick
    {
      add { explodeButtonClick += value; }
      remove { explodeButtonClick -= value; }
    }
    public event ExplodeButtonEnabledValueRequiredEventHandler ExplodeButtonEnabledValueRequired
    {
      add { explodeButtonEnabledValueRequired += value; }
      remove { explodeButtonEnabledValueRequired -= value; }
    }
    public event EventHandler RotationChute90Click
    {
      add { rotationChute90Click += value; }
      remove { rotationChute90Click -= value; }
    }
    
    public Project_Table ProjectTable
    {
      get
      {
        // Loaded once for the company current at the first read; later reads return the cached
        // table, even if the company has changed since.
        if (_projects == null)
          _projects = Project_Factory.GetByCpyId(CurrentCompany.ID, true);
        return _projects;
      }
      
    }
    public Drawing_Table DrawingTable
    {
      get
      {
        // Loads every drawing with no company filter and caches the result.
        if (_drawings == null)
          _drawings = Drawing_Factory.GetAll();
        return _drawings;
      }
      
    }
    /// <summary>
    /// Write-only: stores the table and forwards the same instance to the tree view.
    /// </summary>
    public Material_Table MaterialTable
    {
      set
      {
        _materials = value;
        tvStockExp.MaterialTable = _materials;
      }
      
    }
    public Profile_Table ProfileTable
    {
      set
      {
        _profiles = value;
        tvStockExp.ProfileTable = _profiles;
      }
    }
    public Treatment_Table TreatmentTable
    {
      set
      {
        _treatments = value;
        tvStockExp.TreatmentTable = _treatments;
      }
      
    }
    public Country_Table CountryTable
    {
      set
      {
        _countries = value;
        tvStockExp.CountryTable = _countries;
        // The pre-allocation column gets the same table only if it already exists.
        if (_colPreAllocation2 != null)
          _colPreAllocation2.SPTable = _countries;
      }
    }
    // Source Table for in the warehouse explorer
    public StockViewTable NestDorrevikViewTable
    {
      get { return _stockTable; }
      set
      {
        // Reassigning the same instance does nothing, so no second BindingSource is created.
        if (_stockTable != value)
        {
          _stockTable = value;
          if (_stockTable != null)
          {
            // A new BindingSource is built for every non-null table, and the tree view and the
            // grid both bind to this one instance.
            _bsNestdet = new BindingSource();
            // Subscribed before DataSource is set, so the reset that assigning DataSource raises
            // reaches OnBsStockListChanged.
            _bsNestdet.ListChanged += new ListChangedEventHandler(OnBsStockListChanged);
            _bsNestdet.DataSource = _stockTable;
            tvStockExp.DataSource = _bsNestdet;
            this.DataGridView.DataSource = _bsNestdet;
            _bsNestdet.CurrentChanged += new EventHandler(RaiseBsStockCurrentChanged);
            _defaultRow = _stockTable.NestingRow;
            // With a nesting row, the material, treatment and profile columns only offer entries
            // tied to that nesting's id; otherwise each falls back to the fixed deletion filter.
            if (_defaultRow != null)
            {
              _colMaterial.Requete = Material_Factory.RequestGetForNesting(Convert.ToInt32(_defaultRow.NES_ID));
              _colTreatment.Requete = Treatment_Factory.RequestGetForNesting(Convert.ToInt32(_defaultRow.NES_ID));
              _colDescription.Requete = Profile_Factory.RequestGetForNesting(Convert.ToInt32(_defaultRow.NES_ID));
            }
            else
            {
              _colMaterial.Requete = "(MAT_DELETED IS NULL)";
              _colTreatment.Requete = "(MAT_DELETED IS NULL)";
              _colDescription.Requete = "(MAT_DELETED IS NULL)";
            }
          }
          else
          {
            if (_bsNestdet != null)
            {
              // Clearing DataSource empties both bound views but keeps the same BindingSource.
              _bsNestdet.DataSource = null;
            }
            else
            {
              throw new InvalidOperationException();
            }
          }
        }
      }
    }
    public SP_DataGridView DataGridView { get { return normeLinGridView1; } }
    private NestingType mNestingType = NestingType.Bar;
    public NestingType NestingType
    {
      get
      {
        return mNestingType;
      }
      set
      {
        // The tree view is updated only on a real change, but the grid setup below runs on every
        // assignment.
        if (mNestingType != value)
        {
          mNestingType = value;
          tvStockExp.NestingType = mNestingType;
        }
        // These columns are read-only on the new row for every nesting type.
        normeLinGridView1.SetNewRowReadOnlyProperty(new string[] { "NS_LENGTH", "NS_WIDTH", "NS_HEIGHT", "NS_WEIGHT", "ST_COUNTRY", "NS_SUPPLIER", "SLP_DESIGNATION" });

        if (mNestingType == NestingType.Bar)
        {
          // For bars, the parameter flags decide whether material name is a required field.
          _isLoaded = Param.MebDistinctMaterial;
          _isManual = Param.MebDistinctTreatment;

          if (_isLoaded)
            normeLinGridView1.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_MATERIAL_NAME", "ST_HEIGHT", "NS_CODE_BAR" });
          else
            normeLinGridView1.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_HEIGHT", "NS_CODE_BAR" });
        }
        else if (mNestingType == NestingType.Plate)
        {
          // Plate forces _isLoaded to true, so the required set is material name, height,
          // ST_ID_MNR, name and bar code.
          _isLoaded = true;
          _isManual = false;

          if (_isLoaded)
            normeLinGridView1.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_MATERIAL_NAME", "ST_HEIGHT", "ST_ID_MNR", "NS_CODE_BAR" });
          else
            normeLinGridView1.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_HEIGHT", "ST_ID_MNR", "NS_CODE_BAR" });
        }       
        else
        {
          _isLoaded = false;
          _isManual = false;
          // Any other type, None included, requires no fields on the new row.
          normeLinGridView1.SetNewRowChampObligatoire(null);
        }
        // Each plate-only column is null-checked because it may not be created yet when this runs,
        // as in the constructor.
        if (_colMass != null)
          _colMass.Visible = (mNestingType == NestingType.Plate);
        // The raboutage button is shown only for bars.
        btnBuildRaboutage.Visible = mNestingType == NestingType.Bar;
        if (_colLastmoddat != null)
          _colLastmoddat.Visible = (mNestingType == NestingType.Plate);
        if (_colBBoxDx != null)
          _colBBoxDx.Visible = (mNestingType == NestingType.Plate);
        if (_colProofNo != null)
          _colProofNo.Visible = (mNestingType == NestingType.Plate);
      }
    }
    public Nestdet_Table NestDetTable
    {
      get { return _nestdetTable; }
      set
      {
        if (_nestdetTable != value)
        {
          _nestdetTable = value;
        }
      }
    }
    public Storage_Table StorageTable
    {
      get { return _storages; }
      set
      {
        _storages = value;
        tvStockExp.StorageTable = _storages;
        // A null table leaves _stockLoaded at its previous value.
        if (_storages != null)
          _stockLoaded = _storages.Count > 0;
      }
    }
    public Location_Table LocationTable
    {
      get
      {
        // Loads the company's locations that have storage, once, and caches them.
        if (_locations == null)
          _locations = Location_Factory.GetLocationWithStorage(CurrentCompany.ID);
        return _locations;
      }
    }
    public BindingSource BsStock
    {
      get { return _bsNestdet; }
    }
    public int LnkIDExport
    {
      // LnkIDExport reads and writes _nextFlag directly.
      get { return _nextFlag; }
      set { _nextFlag = value; }
    }

    public bool TvStockMultiSelect
    {
      set
      {
        // Writes only on a change, so the tree view is not reset by an unchanged value.
        if (this.tvStockExp.MultiSelect != value)
          this.tvStockExp.MultiSelect = value;
      }
      get { return this.tvStockExp.MultiSelect; }
    }
    public bool MultiEdit
    {
      get { return _readOnly; }
    }
    public MultiStockItem MultiStockItem
    {
      get { return _selectedPart; }
    }
    public bool AllowMaterialChangeOnStockView
    {
      set { _initializing = value; }
      get { return _initializing; }
    }
    public StockType? DefaultStockType
    {
      set { _stockType = value; }
      get { return _stockType; }
    }

    public DorrevikExplorer()
    {
      InitializeComponent();
      this.normeLinGridView1.SP_ContextMenuBar = contextMenuBar1;
      this.normeLinGridView1.SP_ContextMenuName = "Plan";
      this.tabStrip1.SelectedTab = tabItem1;
      // The field starts as Bar, so this is a real change: the tree view gets None, no new-row
      // fields are required, and the plate columns that exist and the raboutage button are hidden.
      this.NestingType = NestingType.None;
      // Reading these three getters triggers their database loads here, so every new control
      // queries projects, drawings and locations.
      this.tvStockExp.ProjectTable = this.ProjectTable;
      this.tvStockExp.DrawingTable = this.DrawingTable;
      this.tvStockExp.LocationTable = this.LocationTable;
      // StorageTable has no loader; it passes on whatever _storages holds at this point.
      this.tvStockExp.StorageTable = this.StorageTable;
      // _resetSelected is true only when supplies management is licensed, the company manages stock, and
      // StockLinkId is zero or less.
      if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement)
        _resetSelected = ValvoNia.Base.Param.StockLinkId <= 0;
      else
        _resetSelected = false;
      // The button is visible exactly when _resetSelected is true.
      buttonItem9.Visible = _resetSelected;
      SetToPrevDisp();
    }

  }
}
