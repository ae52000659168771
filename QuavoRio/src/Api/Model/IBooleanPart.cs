using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Base class for all the other boolean operations of the parts like cut, planes and splits in the Tekla Structures Model. This is import class used for extending other classes to it. It has functions like getting the operative part, to set reference and to get primary and secondary part reference.
    /// The class BooleanPart extends IBoolean implements IBooleanPart functions.
    /// </summary>
    public interface IBooleanPart : IBoolean, ITekla
    {
        /// <summary>
        /// OperativePart can be set by the property or by SetOperativePart.
        /// </summary>
        IPart OperativePart { get; set; }
        TBooleanPart.BooleanTypeEnum Type { get; set; }
        /// <summary>
        /// SetOperativePart returns a bool result.
        /// </summary>
        bool SetOperativePart(IPart Part);
    }
}
