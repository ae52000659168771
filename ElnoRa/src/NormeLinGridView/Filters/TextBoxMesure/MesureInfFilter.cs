/*
 * Keeps rows whose column is strictly less than the entered number, giving expressions such as
 * "Col < 12.5" from stringValue.
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureInfFilter : MesureBaseFilter
  {
    #region constructor
    public MesureInfFilter(SPTextBoxMesureColumn column) : base(column) {
    }

    #endregion

    #region public properties
    public override string Name {
      get {
        return "Inférieur";
      }
    }

    public override string StringFilter {
      get {
        return DataPropertyName + " < " + stringValue;
      }
    }
    #endregion
  }
}
