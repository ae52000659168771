/*
 * Keeps rows whose column is strictly greater than the entered number, giving expressions such as
 * "Col > 12.5" from the invariant text in stringValue.
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureSupFilter : MesureBaseFilter
  {
    #region constructor
    public MesureSupFilter(SPTextBoxMesureColumn column) : base(column)
    {
    }
            #endregion

    #region public properties
            public override string Name
            {
                get { return "Supérieur"; }
            }

            public override string StringFilter
            {
                get { return DataPropertyName + " > " + stringValue; }
            }
            #endregion
  }
}
