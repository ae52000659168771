/*
 * Wraps a Tekla filter built from a filter expression wrapper, from a filter file name with an
 * optional format provider, or around an existing Tekla filter. Every constructor passes null to
 * the base and then assigns obj. The expression can be read or replaced afterwards, and CreateFile
 * takes a file type and a name and returns Tekla's string result.
 */
using System;

namespace QuavoRio.V2024.Filtering
{
    [Serializable]
    public class TFilter : QuavoRio.Api.Filtering.TFilter
    {
        public override QuavoRio.Api.Filtering.IFilterExpression FilterExpression
        {
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression = (global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
            }
            // Reading wraps the Tekla expression in a plain TFilterExpression, so the specific
            // wrapper type used to build the filter is not recovered. With no wrapped filter,
            // reading returns null.
            get
            {
                if (obj == null)
                    return default;
                return new TFilterExpression(((global::Tekla.Structures.Filtering.Filter)obj).FilterExpression);
            }
        }
        public TFilter(QuavoRio.Api.Filtering.IFilterExpression FilterExpression) : base(null)
        {
            obj = new global::Tekla.Structures.Filtering.Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        public TFilter(string FullFileName, IFormatProvider Provider = null) : base(null)
        {
            obj = new global::Tekla.Structures.Filtering.Filter(FullFileName, Provider);
        }

        public TFilter(object obj) : base(null)
        {
            this.obj = obj;
        }

        /// <summary>
        /// The file type is mapped to Tekla's enum by numeric value and then by name, so a value
        /// with no Tekla counterpart makes Parse throw.
        /// </summary>
        public override string CreateFile(QuavoRio.Api.Filtering.FilterExpressionFileType FilterExpressionFileType, string FullFileName)
        {
            return ((global::Tekla.Structures.Filtering.Filter)obj).CreateFile((global::Tekla.Structures.Filtering.FilterExpressionFileType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Filtering.Filter)obj).ToString();
        }
    }
}
