/*
 * Sets up the columns and row behaviour of an SP_DataGridView for each kind of lookup grid, with
 * one static builder per grid kind. Each builder takes a grid that already exists and appends its
 * columns in display order through the SP_DataGridViewColumn factory methods. Some columns also
 * get translated strings from Traduction.TradWord. Most builders first turn off adding, deleting
 * and resizing rows, so only code can put rows into the grid. The builders keep no state between
 * calls, and each call appends columns rather than replacing them, so a grid should go through a
 * single builder.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
  internal static partial class BuildStockColumns
  {
    #region Constants

    const int psa = 150;

    /// <summary>
    /// These column names are public constants, so callers can find the columns by name rather than
    /// by index.
    /// </summary>
    public const string OutputSelectionLinkColumnName = "dgcSelectionLink";
    public const string HeatSelectionLinkColumnName = "dgcHeatSelection";
	  public const string StockLevelStockQuantityColumnName = "dgcStockQuantity";

    #endregion

    #region Constants

    /// <summary>
    /// The column names are kept as constants so that name lookups and the places that use these
    /// names cannot drift apart through a typo.
    /// </summary>
    internal const string pmcProjectWeightName = "pmcProjectWeight";
    internal const string pmcCustomerWeightName = "pmcCustomerWeight";
    internal const string pmcMefWeightName = "pmcMefWeight";

    internal const string pmcAssemblyProdName = "pmcAssemblyProd";
    internal const string pmcPartProdName = "pmcPartProd";
    internal const string pmcPdProdName = "pmcPdProd";
    internal const string pmcSdProdName = "pmcSdProd";

    #endregion

    #region Construction des dgv

    internal static void FunctFamily(SP_DataGridView dgv)
    {
      // With these three flags off, the grid shows no blank new-row line and users cannot delete
      // or resize rows.
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      // Both columns pass the same second argument, dgcFncSection, so that key is shared rather
      // than unique to each column. The first column passes three true flags where the second
      // passes one.
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FncDesignation", "dgcFncSection",true,true,true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("FncCode", "dgcFncSection", true));
    }

    internal static void Product(SP_DataGridView dgv)
    {
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PrdLabel", "dgcPrdCode", true, true, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PdfDesignation", "dgcPrdCode", true, true, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Width", "dgcSizeWidth", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Length", "dgcSizeLenght", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Height", "dgcSizeHeight", true));
      // Diameter is the only size column given a translated string, taken from dgcPrdSecondaryDim;
      // the other size columns pass none.
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Diameter", "dgcSizeDiameter", true, Traduction.TradWord("dgcPrdSecondaryDim")));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Thickness", "dgcSizeThickness", true));
    }

    internal static void Profile(SP_DataGridView dgv)
    {
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PrdLabel", "dgcPrfCode", true, true, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("PdfDesignation", "dgcPrfCode", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Dimension", "dgcPrfCode", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("CarbonContent", "dgcPrfCode", true));
    }

    internal static void Project(SP_DataGridView dgv)
    {
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("OrdLabel", "dgcOrdCode", true, true, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("OrdCustomer", "dgcOrdCode", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("OrdProdDate", "dgcOrdCode", true));
      // The last column gets a translated string and an explicit 120, the same pattern Contract
      // uses for its designation column.
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("OrdDesignation", "dgcOrdCode", true, Traduction.TradWord("dgcOrdTip"), 120));
    }

    internal static void Contract(SP_DataGridView dgv)
    {
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ConLabel", "dgcConCode", true, true, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ConDesignation", "dgcConCode", true, Traduction.TradWord("dgcConOrd"), 120));
    }

    internal static void Storage(SP_DataGridView dgv)
    {
      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("StoreLabel", "dgcStoreCode", true, Traduction.TradWord("dgcStore")));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("StoreLocation", "dgcStoreCode", true, Traduction.TradWord("dgcStoreLocation")));
      // Indexes 0 and 1 hit the two columns just added only if the grid had no columns before this
      // call; otherwise earlier columns are resized. DisplayedCells fits each column to the rows
      // currently on screen, so widths can change as the user scrolls.
      dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
      dgv.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
    }

    internal static void ProductDimension(SP_DataGridView dgv)
    {
      // This builder leaves the add, delete and resize row flags as the grid already has them.
      // Both image columns are frozen before they are added, so they stay at the left edge during
      // horizontal scrolling.
      SP_ImageColumn col1 = SP_DataGridViewColumn.AddImageColumn("Img1", SP_ImageColumnType.PLAN, true, Traduction.TradWord("dgcBradavanSave"));
      col1.Frozen = true;
      dgv.Columns.Add(col1);
      col1 = SP_DataGridViewColumn.AddImageColumn("Img2", SP_ImageColumnType.PLAN_EDITABLE, true, Traduction.TradWord("dgcBradavanSelect"));
      col1.Frozen = true;
      dgv.Columns.Add(col1);
      // CarbonContent and Weight are both measurement columns built with Param.Unite and
      // MeasurementType.Poids, so they follow the same unit setting.
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("CarbonContent", "dgcBradavanImportDimension", Param.Unite, MeasurementType.Poids, true, true, false, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxMesureColumn("Weight", "dgcBradavanImportDimension", Param.Unite, MeasurementType.Poids, true, true, false, true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("UnusedDiameter", "dgcBradavanImportDimension", true, Traduction.TradWord("dgcBradavanDim"), 100));
      // Freezing a DataGridView column also freezes every column before it in display order, so
      // this keeps the leading columns fixed. The last visible column here is UnusedDiameter when
      // all five columns are visible. Columns added after this line scroll normally.
      dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).Frozen = true;
      dgv.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn("TargetDiameter", "dgcBradavanImportDimension", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn("MinDiameterAccetable", "dgcBradavanImportDimension", true));
      dgv.Columns.Add(SP_DataGridViewColumn.AddIntegerInputColumn("MaxDiameterAccetable", "dgcBradavanImportDimension", true));
      // Unused is the only checkbox column, and its last argument is false where the nearby
      // columns pass true.
      dgv.Columns.Add(SP_DataGridViewColumn.AddCheckBoxColumn("Unused", "dgcBradavanImportDimension", false));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("UnusedThickness", "dgcBradavanImportDimension", true, Traduction.TradWord("dgcBradavanThicknessDim"), 100));
    }

    internal static void Booking_OLD(SP_DataGridView dgv)
    {

      dgv.AllowUserToAddRows = false;
      dgv.AllowUserToDeleteRows = false;
      dgv.AllowUserToResizeRows = false;

      // The booking quantity column exists only when Param.Contract is set, so every later
      // column's index shifts by one with that setting. Address these columns by name, not by
      // position.
      if (Param.Contract)
        dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcBooking", "dgcReservation", true, Traduction.TradWord("dgcBookingQty"), 120));

      // Every remaining column uses the shared dgcReservation key, a translated string and 120.
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcInitial", "dgcReservation", true, Traduction.TradWord("dgcInitialNeed"), 120));

      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcExpectation", "dgcReservation", true, Traduction.TradWord("dgcExpectNeed"), 120));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcAvailable", "dgcReservation", true, Traduction.TradWord("dgcAvailable"), 120));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcEntry", "dgcReservation", true, Traduction.TradWord("dgcEntry"), 120));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcRequest", "dgcReservation", true, Traduction.TradWord("dgcRequest"), 120));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcReal", "dgcReservation", true, Traduction.TradWord("dgcRealNeed"), 120));
      dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("dgcShortage", "dgcReservation", true, Traduction.TradWord("dgcShortage"), 120));
    }

    #endregion
  }
}
