/*
 * Wraps an object by passing it to the QuavoRio.Api.Model.TBoltHoleAttributes base constructor,
 * adding nothing else.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TBoltHoleAttributes
        :QuavoRio.Api.Model.TBoltHoleAttributes
    {
        public TBoltHoleAttributes(object obj) : base(obj) { }
    }
}
