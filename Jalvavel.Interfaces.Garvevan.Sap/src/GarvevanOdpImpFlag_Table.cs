/*
 * Declares the MANNISAP_ODP_IMPFLAG table layout for the NormeLin table base. The layout is a
 * two-column key, two quantity columns and the standard columns. Saves of this table are handed to
 * GarvevanOdpImpFlag_Factory.
 */
using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  #region Intern Table Class

  public class GarvevanOdpImpFlag_Table : Table<GarvevanOdpImpFlag_Row>
  {
    #region Variables

    public const string Name = "MANNISAP_ODP_IMPFLAG";

    public const string MOI_ODP = "MOI_ODP";

    public const string MOI_WS = "MOI_WS";

    public const string MOI_QTY = "MOI_QTY";

    public const string MOI_QTY_ERR = "MOI_QTY_ERR";

    #endregion Variables

    #region Constructors and Initialization

    public GarvevanOdpImpFlag_Table(SP_DataTable dt) : base(dt) { }
    public GarvevanOdpImpFlag_Table() { }

    #endregion Constructors and Initialization

    #region Functions Protected

    /// <summary>
    /// Sets the table name before the columns are declared.
    /// </summary>
    protected override void SetDescription()
    {
      this.nomTable = Name;
      // The order and workstation columns are passed to CreateKey and the quantity columns to
      // CreateColumn.
      this.CreateColumn(MOI_QTY, MOI_QTY_ERR);
      this.CreateKey(MOI_ODP, MOI_WS);
      this.CreateStandardColumn();
      this.sChampId = "";
    }

    /// <summary>
    /// The base class calls this on save, and it passes this whole table to the factory's Save.
    /// </summary>
    protected override void GoFactorySave()
    {
      GarvevanOdpImpFlag_Factory.Save(this);
    }
    #endregion Function Protected
  }

  #endregion Intern Table Class
}
