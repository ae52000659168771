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
using Jalvavel.Logic.Plm.Stock;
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
    public event EventHandler ExplodeButtonClick
    {
      add { ysd += value; }
      remove { ysd -= value; }
    }
    public event ExplodeButtonEnabledValueRequiredEventHandler ExplodeButtonEnabledValueRequired
    {
      add { yse += value; }
      remove { yse -= value; }
    }
    public event EventHandler RotationChute90Click
    {
      add { ysf += value; }
      remove { ysf -= value; }
    }
    
    public Project_Table ProjectTable
    {
      get
      {
        if (yrr == null)
          yrr = Project_Factory.GetByCpyId(CurrentCompany.ID, true);
        return yrr;
      }
      
    }
    public Drawing_Table DrawingTable
    {
      get
      {
        if (yrs == null)
          yrs = Drawing_Factory.GetAll();
        return yrs;
      }
      
    }
    public Material_Table MaterialTable
    {
      set
      {
        yrn = value;
        ysi.MaterialTable = yrn;
      }
      
    }
    public Profile_Table ProfileTable
    {
      set
      {
        yro = value;
        ysi.ProfileTable = yro;
      }
    }
    public Treatment_Table TreatmentTable
    {
      set
      {
        yrp = value;
        ysi.TreatmentTable = yrp;
      }
      
    }
    public Country_Table CountryTable
    {
      set
      {
        yrq = value;
        ysi.CountryTable = yrq;
        if (yrh != null)
          yrh.SPTable = yrq;
      }
    }
    // Source Table for in the warehouse explorer
    public StockViewTable NestDorrevikViewTable
    {
      get { return ypt; }
      // Assigning the same table again does nothing; a new table gets a fresh BindingSource shared
      // by the tree and the grid.
      set
      {
        if (ypt != value)
        {
          ypt = value;
          if (ypt != null)
          {
            ypr = new BindingSource();
            // ListChanged is hooked before DataSource is set, so the reset raised by binding
            // reaches the handler.
            ypr.ListChanged += new ListChangedEventHandler(mBsStock_ListChanged);
            ypr.DataSource = ypt;
            ysi.DataSource = ypr;
            this.DataGridView.DataSource = ypr;
            ypr.CurrentChanged += new EventHandler(mBsStock_CurrentChanged);
            ypp = ypt.NestingRow;
            if (ypp != null)
            {
              // With a nesting row, the material, treatment and profile lists are limited to that
              // nesting's ID; without one, only rows with no MAT_DELETED value are offered.
              yqf.Requete = Material_Factory.RequestGetForNesting(Convert.ToInt32(ypp.NES_ID));
              yqg.Requete = Treatment_Factory.RequestGetForNesting(Convert.ToInt32(ypp.NES_ID));
              yqe.Requete = Profile_Factory.RequestGetForNesting(Convert.ToInt32(ypp.NES_ID));
            }
            else
            {
              yqf.Requete = "(MAT_DELETED IS NULL)";
              yqg.Requete = "(MAT_DELETED IS NULL)";
              yqe.Requete = "(MAT_DELETED IS NULL)";
            }
          }
          else
          {
            // Clearing to null only detaches the existing BindingSource, leaving its handlers and
            // bound views in place; clearing before any table was bound throws.
            if (ypr != null)
            {
              ypr.DataSource = null;
            }
            else
            {
              throw new InvalidOperationException();
            }
          }
        }
      }
    }
    public SP_DataGridView DataGridView { get { return ysl; } }
    private NestingType mNestingType = NestingType.ExportCrate;
    public NestingType NestingType
    {
      get
      {
        return mNestingType;
      }
      set
      {
        // Only a changed mode is stored and passed to the tree, but the field rules and visibility
        // below are reapplied on every assignment.
        if (mNestingType != value)
        {
          mNestingType = value;
          ysi.NestingType = mNestingType;
        }
        // These columns are read-only on new rows in every mode.
        ysl.SetNewRowReadOnlyProperty(new string[] { "NS_LENGTH", "NS_WIDTH", "NS_HEIGHT", "NS_WEIGHT", "ST_COUNTRY", "NS_SUPPLIER", "SLP_DESIGNATION" });

        if (mNestingType == NestingType.ExportCrate)
        {
          // In ExportCrate mode, whether material and treatment are distinct comes from Param, and
          // material name is required only when material is distinct.
          ypv = Param.MebDistinctMaterial;
          ypw = Param.MebDistinctTreatment;

          if (ypv)
            ysl.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_MATERIAL_NAME", "ST_HEIGHT", "NS_CODE_BAR" });
          else
            ysl.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_HEIGHT", "NS_CODE_BAR" });
        }
        else if (mNestingType == NestingType.Rack)
        {
          // Rack mode always treats material as distinct and also requires ST_ID_MNR.
          ypv = true;
          ypw = false;

          if (ypv)
            ysl.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_MATERIAL_NAME", "ST_HEIGHT", "ST_ID_MNR", "NS_CODE_BAR" });
          else
            ysl.SetNewRowChampObligatoire(new string[] { "NS_NAME", "ST_HEIGHT", "ST_ID_MNR", "NS_CODE_BAR" });
        }       
        else
        {
          ypv = false;
          ypw = false;
          // Other modes have no required fields on new rows.
          ysl.SetNewRowChampObligatoire(null);
        }
        if (yqk != null)
          yqk.Visible = (mNestingType == NestingType.Rack);
        btnBuildRaboutage.Visible = mNestingType == NestingType.ExportCrate;
        if (yqx != null)
          yqx.Visible = (mNestingType == NestingType.Rack);
        if (yra != null)
          yra.Visible = (mNestingType == NestingType.Rack);
        if (yqz != null)
          yqz.Visible = (mNestingType == NestingType.Rack);
      }
    }
    public Nestdet_Table NestDetTable
    {
      get { return ypu; }
      set
      {
        if (ypu != value)
        {
          ypu = value;
        }
      }
    }
    public Storage_Table StorageTable
    {
      get { return yrl; }
      set
      {
        yrl = value;
        ysi.StorageTable = yrl;
        // A null table leaves yrk at its previous value.
        if (yrl != null)
          yrk = yrl.Count > 0;
      }
    }
    public Location_Table LocationTable
    {
      get
      {
        // Loaded once on first read and cached; the constructor reads it, so the load happens at
        // construction.
        if (yrm == null)
          yrm = Location_Factory.GetLocationWithStorage(CurrentCompany.ID);
        return yrm;
      }
    }
    public BindingSource BsStock
    {
      get { return ypr; }
    }
    public int LnkIDExport
    {
      get { return yrt; }
      set { yrt = value; }
    }

    public bool TvStockMultiSelect
    {
      set
      {
        if (this.ysi.MultiSelect != value)
          this.ysi.MultiSelect = value;
      }
      get { return this.ysi.MultiSelect; }
    }
    public bool MultiEdit
    {
      get { return ypn; }
    }
    public MultiStockItem MultiStockItem
    {
      get { return ypo; }
    }
    public bool AllowMaterialChangeOnStockView
    {
      set { yrx = value; }
      get { return yrx; }
    }
    public StockType? DefaultStockType
    {
      set { ysg = value; }
      get { return ysg; }
    }

    public DorrevikExplorer()
    {
      InitializeComponent();
      this.ysl.SP_ContextMenuBar = ysn;
      this.ysl.SP_ContextMenuName = "Plan";
      this.ysj.SelectedTab = ysk;
      // The field starts as ExportCrate, so assigning Stock here takes the change branch and
      // passes the mode to the tree.
      this.NestingType = NestingType.Stock;
      this.ysi.ProjectTable = this.ProjectTable;
      this.ysi.DrawingTable = this.DrawingTable;
      this.ysi.LocationTable = this.LocationTable;
      this.ysi.StorageTable = this.StorageTable;
      // yrw is true only when supplies management is licensed, the company manages stock, and
      // StockLinkId is zero or less.
      if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(ValvoNia.Base.Features.SuppliesManagement) && ValvoNia.Base.CurrentCompany.StockManagement)
        yrw = ValvoNia.Base.Param.StockLinkId <= 0;
      else
        yrw = false;
      ysw.Visible = yrw;
      SetToPrevDisp();
    }

  }
}
