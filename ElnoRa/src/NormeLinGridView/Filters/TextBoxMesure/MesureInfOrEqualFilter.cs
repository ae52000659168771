/*
 * Keeps rows whose column is less than or equal to the entered number, giving expressions such as
 * "Col <= 12.5" from stringValue.
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureInfOrEqualFilter : MesureBaseFilter
  {
    #region constructor
    public MesureInfOrEqualFilter(SPTextBoxMesureColumn column) : base(column) {
    }

    #endregion

    #region public properties
    public override string Name {
      get {
        return "Inférieur ou égal";
      }
    }

    public override string StringFilter {
      get {
        return DataPropertyName + " <= " + stringValue;
      }
    }
    #endregion
  }
}
