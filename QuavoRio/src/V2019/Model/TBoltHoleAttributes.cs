/*
 * Wraps a bolt hole attribute object by passing it unchanged to the API base class constructor.
 */
using System;

namespace QuavoRio.V2019.Model
{
    /// <summary>
    /// 螺栓孔属性类
    /// </summary>
    [Serializable()]
    public class TBoltHoleAttributes : QuavoRio.Api.Model.TBoltHoleAttributes
    {
        public TBoltHoleAttributes(object obj):base(obj)
        {

        }
    }
}
