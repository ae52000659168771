/*
 * Wraps a Tekla 2019 Filter, built either from a neutral filter expression or from a filter file,
 * and exposes its expression, file creation and text form. Expressions go inward as their Obj
 * value cast to the Tekla FilterExpression. They come back out as a new TFilterExpression around
 * whatever Tekla returns, so reading FilterExpression twice yields two separate wrapper instances.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TFilter Object
    [Serializable]
    public class TFilter : QuavoRio.Api.Filtering.TFilter
    {
        #region Properties  
        public override QuavoRio.Api.Filtering.IFilterExpression FilterExpression 
        { 
            get
            {
                if (this.obj != null)
                {
                    // Always the base TFilterExpression wrapper, whatever neutral subclass was
                    // passed in, so a type test against a more specific wrapper will not match.
                    return new QuavoRio.V2019.Filtering.TFilterExpression(((global::Tekla.Structures.Filtering.Filter)this.obj).FilterExpression);
                }
                
                return null;
            }
            set
            {
                // Only the object guard is checked. A null value throws NullReferenceException on
                // value.Obj, and an Obj that is not a Tekla FilterExpression throws
                // InvalidCastException.
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Filtering.Filter)this.obj).FilterExpression = (global::Tekla.Structures.Filtering.FilterExpression)value.Obj;
                }
            }
        }
		#endregion
        #region Constructor & Destructor   
        /// <summary>
        /// Passes null to the base and then assigns the new Tekla filter. A null expression
        /// argument throws on FilterExpression.Obj.
        /// </summary>
        public TFilter(QuavoRio.Api.Filtering.IFilterExpression FilterExpression) : base((object)null) 
        { 
            this.obj = new global::Tekla.Structures.Filtering.Filter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj);
        }

        /// <summary>
        /// Provider defaults to null and is handed to Tekla unchanged, together with the file name.
        /// </summary>
        public TFilter(string FullFileName, IFormatProvider Provider = null) : base((object)null)
        { 
            this.obj = new global::Tekla.Structures.Filtering.Filter(FullFileName, Provider);
        }
        
        public TFilter(object obj) : base((object)null) { this.obj = obj; }
		#endregion
        #region Methods
        public override string CreateFile(QuavoRio.Api.Filtering.FilterExpressionFileType FilterExpressionFileType, string FullFileName)
        { 
            // The neutral file type is converted to the Tekla enum by name lookup, and the
            // returned string comes from Tekla.
            return ((global::Tekla.Structures.Filtering.Filter)this.obj).CreateFile((global::Tekla.Structures.Filtering.FilterExpressionFileType)Enum.Parse(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), Enum.GetName(typeof(global::Tekla.Structures.Filtering.FilterExpressionFileType), FilterExpressionFileType)), FullFileName);
        }

        public override string ToString()
        {
            // Unlike the FilterExpression getter, this throws NullReferenceException when nothing
            // is wrapped.
            return ((global::Tekla.Structures.Filtering.Filter)this.obj).ToString();
        }
        #endregion
    }
    #endregion
}
