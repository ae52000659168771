/*
 * Only Project is numbered; Drawing, Phase and Job follow as 1, 2, 3 by position.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum SchedulingEntityType
    {
        [TradKeyWord("Affaire")]
        Project = 0,
        [TradKeyWord("Plan")]
        Drawing,
        [TradKeyWord("Phase")]
        Phase,
        [TradKeyWord("Lancement")]
        Job
    }

}
