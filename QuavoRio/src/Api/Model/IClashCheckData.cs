using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// IClashCheckData used to retrive the clas check data.
    /// The class ClashCheckData implements this interface.
    /// </summary>
    public interface IClashCheckData : ITekla
    {
        /// <summary>
        /// Object1 and Object2 are the two clashing objects.
        /// </summary>
        IModelObject Object1 { get; }
        IModelObject Object2 { get; }
        /// <summary>
        /// Overlap is read-only.
        /// </summary>
        double Overlap { get; }
        TClashCheckData.ClashTypeEnum Type { get; }
    }
}
