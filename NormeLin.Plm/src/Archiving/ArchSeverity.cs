/*
 * Three severities, Info 0, Warning 1, Fatal 2, rising with the number.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Archiving
{
    public enum ArchSeverity
    {
        [TradKeyWord("Information")] Info = 0,
        [TradKeyWord("Avertissement")] Warning = 1,
        [TradKeyWord("Erreur")] Fatal = 2,
    }
}
