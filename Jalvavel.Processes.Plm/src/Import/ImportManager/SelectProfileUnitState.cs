/*
 * Profile unit choice with TradKeyWord strings; Original is 0, the default, then Metric and
 * Imperial.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public enum SelectProfileUnitState
    {
        [TradKeyWord("Origine")]
        Original,
        [TradKeyWord("Metrique")]
        Metric,
        [TradKeyWord("Imperial")]
        Imperial
    }
}
