namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// IFilter basically uses creates filterexpression file which will be displayed as model selection by using filters in the Tekla structures.
    /// This interface is implemented in TeklaDrawingIO.Filter. 
    /// For more information:https://developer.tekla.com/apis/323
    /// </summary>
    public interface IFilter : ITekla
    {
        /// <summary>
        /// The expression is what CreateFile writes into the filter file.
        /// </summary>
        IFilterExpression FilterExpression { get; set; }
        /// <summary>
        /// uses an xml format for defining filterexpression file. Gets the formatted xml string.
        /// </summary>
        /// <param name="FilterExpressionFileType">Tells the type of the file.</param>
        /// <param name="FullFileName">Full name of the file.</param>
        string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName);
        /// <summary>
        /// Gets the string representation of the filterexpression.
        /// </summary>
        string ToString();
    }

    /// <summary>
    /// Tells CreateFile what kind of filter file to write; the values are numbered explicitly from
    /// 0 to 5.
    /// </summary>
    public enum FilterExpressionFileType
    {
        OBJECT_GROUP_SELECTION = 0,
        OBJECT_GROUP_VIEW = 1,
        DRAWING_SINGLE_PART = 2,
        DRAWING_ASSEMBLY = 3,
        DRAWING_CAST_UNIT = 4,
        DRAWING_GENERAL = 5
    }
}
