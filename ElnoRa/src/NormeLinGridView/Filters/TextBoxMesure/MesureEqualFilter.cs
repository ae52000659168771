/*
 * Keeps rows whose column equals the entered number, giving expressions such as "Col = 12.5" built
 * from stringValue.
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureEqualFilter : MesureBaseFilter
  {
    #region constructor
    public MesureEqualFilter(SPTextBoxMesureColumn column) : base(column) {
    }

    #endregion

    #region public properties
    public override string Name {
      get {
        return "Est égal";
      }
    }

    public override string StringFilter {
      get {
        return DataPropertyName + " = " + stringValue;
      }
    }
    #endregion
  }
}
