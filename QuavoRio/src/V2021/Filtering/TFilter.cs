/*
 * Wraps a Tekla Structures Filter. The filter is built from a filter expression, read from a file
 * path with an optional format provider, or handed in as an existing object. The expression
 * property translates between the wrapper's and the library's expression types. File creation and
 * ToString call the library filter directly.
 */
using QuavoRio.Api.Filtering;
using System;

namespace QuavoRio.V2021.Filtering
{
    [Serializable]
    public class TFilter : Api.Filtering.TFilter
    {
        #region override properties

        public override IFilterExpression FilterExpression
        {
            get
            {
                // Each read wraps the library expression in a new TFilterExpression, so two reads
                // never return the same wrapper.
                return obj != null
                    ? new TFilterExpression(((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression)
                    : null;
            }
            set
            {
                // The value's Obj must be a library FilterExpression; a null value throws on the
                // Obj access.
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression =
                        (global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// Every constructor passes a null expression to the base and then sets obj itself.
        /// </summary>
        public TFilter(IFilterExpression FilterExpression)
            : base((Api.Filtering.TFilterExpression)null)
        {
            obj = new global::Tekla.Structures.Filtering.Filter(
                (global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        public TFilter(string FullFileName, IFormatProvider Provider = null)
            : base((Api.Filtering.TFilterExpression)null)
        {
            obj = new global::Tekla.Structures.Filtering.Filter(FullFileName, Provider);
        }

        public TFilter(object obj) : base((Api.Filtering.TFilterExpression)null)
        {
            this.obj = obj;
        }

        #endregion

        #region public methods

        public override string CreateFile(
            FilterExpressionFileType FilterExpressionFileType
            , string FullFileName)
        {
            // The file type is converted to the library enum by member name before the call, and
            // the library's string result is returned.
            return ((global::Tekla.Structures.Filtering.Filter)obj)
                .CreateFile(
                    (global::Tekla.Structures.Filtering.FilterExpressionFileType)Enum.Parse(
                        typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType)
                        , Enum.GetName(
                            typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType)
                            , FilterExpressionFileType))
                    , FullFileName);
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Filtering.Filter)obj).ToString();
        }

        #endregion
    }
}
