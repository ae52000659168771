/*
 * Date-time layer of the data expression wrappers, adding no members. The protected constructor
 * leaves subclasses to assign obj, and the public one wraps a given object.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Filtering;

namespace QuavoRio.V2019.Filtering
{
    #region TDateTimeFilterExpression Object
    [Serializable]
    public class TDateTimeFilterExpression : TDataFilterExpression, IDateTimeFilterExpression
    {
        #region Constructor & Destructor   
        protected TDateTimeFilterExpression() : base() { }
        
        public TDateTimeFilterExpression(object obj) : base(obj) { }
        #endregion
    }
    #endregion
}
