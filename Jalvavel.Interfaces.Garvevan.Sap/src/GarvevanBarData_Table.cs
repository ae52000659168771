using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  #region Intern Table Class

  /// <summary>
  /// The bar rows of GarvevanBarData_Factory (one per bar and production order); its columns come from the factory's
  /// query, and saving goes through that factory.
  /// </summary>
  public class GarvevanBarData_Table : Table<GarvevanBarData_Row>
  {
    public GarvevanBarData_Table(SP_DataTable dt) : base(dt) { }
    public GarvevanBarData_Table() { }

    protected override void GoFactorySave()
    {
      GarvevanBarData_Factory.Save(this);
    }
  }

  #endregion Intern Table Class
}
