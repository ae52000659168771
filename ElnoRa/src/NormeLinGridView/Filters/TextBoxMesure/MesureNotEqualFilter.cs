/*
 * Keeps rows whose column differs from the entered number, using "<>", the DataView expression
 * not-equal operator, for example "Col <> 12.5".
 */
namespace ElnoRa.NormeLinGridView.Filters.TextBoxMesure
{
  public class MesureNotEqualFilter : MesureBaseFilter
  {
    #region constructor
    public MesureNotEqualFilter(SPTextBoxMesureColumn column) : base(column)
    {
    }
            #endregion

    #region public properties
            public override string Name
            {
                get { return "N'est pas égal"; }
            }

            public override string StringFilter
            {
                get { return DataPropertyName + " <> " + stringValue; }
            }
            #endregion
  }
}
