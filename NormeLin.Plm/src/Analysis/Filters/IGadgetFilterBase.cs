/*
 * Filter exposing its GadgetFilterType and round-tripping its value through a string.
 */
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Analysis.Filters
{
    public interface IGadgetFilterBase
    {
        GadgetFilterType Type { get; }
        string SerializeValue();
        void DeserialiseValue(string value);
    }
}
