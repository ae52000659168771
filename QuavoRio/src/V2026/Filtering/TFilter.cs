using QuavoRio.Api.Filtering;
using System;
using P = Tekla.Structures.Filtering;
using W = QuavoRio.Api.Filtering;

namespace QuavoRio.V2026.Filtering
{
    /// <summary>
    /// A class that represents a single Tekla Structures filter.
    /// </summary>
[Serializable]public class TFilter : Api.Filtering.TFilter
    {
        /// <summary>
        /// Gets or sets the filter expression that is the body of this filter.
        /// </summary>
        public override IFilterExpression FilterExpression
        {
            get
            {
                // Returns a fresh wrapper around the platform expression on each read, so two
                // reads do not give the same wrapper instance.
                if (obj != null)
                {
                    return new TFilterExpression(((P.Filter)obj).FilterExpression);
                }
                return null;
            }
            set
            {
                // When obj is null the assignment is silently dropped. Otherwise value.Obj must be
                // a platform FilterExpression or the cast throws.
                if (obj != null)
                {
                    ((P.Filter)obj).FilterExpression = (P.FilterExpression)value.Obj;
                }
            }
        }
        /// <summary>
        /// Initializes a new instance of the Filter class.
        /// </summary>
        /// <param name="FilterExpression"></param>
        public TFilter(IFilterExpression FilterExpression) : base((W.TFilterExpression)null)
        {
            // The base is given null and obj is set here instead. FilterExpression.Obj must hold a
            // platform FilterExpression.
            obj = new P.Filter((P.FilterExpression)FilterExpression.Obj);
        }
        /// <summary>
        /// Initializes a new instance of the Filter class.
        /// </summary>
        /// <param name="FullFileName"></param>
        /// <param name="Provider"></param>
        public TFilter(string FullFileName, System.IFormatProvider Provider = null) : base((W.TFilterExpression)null)
        {
            // Loads a saved filter file through the platform. A null Provider is passed through as
            // is.
            obj = new P.Filter(FullFileName, Provider);
        }
        /// <summary>
        /// Initializes a new instance of the Filter class.
        /// </summary>
        /// <param name="obj"></param>
        public TFilter(Object obj) : base((W.TFilterExpression)null)
        {
            this.obj = obj;
        }
        /// <summary>
        /// Creates a filter file for the specified FilterExpression object and saves it to a file having the specified name.
        /// </summary>
        /// <param name="FilterExpressionFileType"></param>
        /// <param name="FullFileName"></param>
        /// <returns></returns>
        public override string CreateFile(FilterExpressionFileType FilterExpressionFileType, string FullFileName)
        {
            // The enum is converted by member name, so the wrapper and platform
            // FilterExpressionFileType must keep matching names.
            return ((P.Filter)obj).CreateFile((P.FilterExpressionFileType)Enum.Parse(typeof(P.FilterExpressionFileType), Enum.GetName(typeof(P.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
        }
        /// <summary>
        /// Returns the filter expression body of this filter as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Unlike the guarded properties, this throws when obj is null.
            return ((P.Filter)obj).ToString();
        }
    }
}
