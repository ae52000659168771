/*
 * Keeps rows whose column is greater than or equal to the entered number, giving expressions such
 * as "Col >= 12.5" from the invariant text in stringValue.
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureSupOrEqualFilter : MesureBaseFilter
  {
    #region constructor
    public MesureSupOrEqualFilter(SPTextBoxMesureColumn column) : base(column)
    {
    }
            #endregion

    #region public properties
            public override string Name
            {
                get { return "Supérieur ou égal"; }
            }

            public override string StringFilter
            {
                get { return DataPropertyName + " >= " + stringValue; }
            }
            #endregion
  }
}
