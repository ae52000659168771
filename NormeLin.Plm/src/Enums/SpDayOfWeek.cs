/*
 * Days numbered Sunday 0 to Saturday 6, the same numbering as System.DayOfWeek, so a cast between
 * them keeps the day; None is -1.
 */
using ValvoNia.Base.Attributes;

namespace NormeLin.Plm.Enums
{
    public enum SpDayOfWeek
    {
        [TradKeyWord("Aucun")]
        None = -1,

        [TradKeyWord("Dimanche")]
        Sunday = 0,

        [TradKeyWord("Lundi")]
        Monday = 1,

        [TradKeyWord("Mardi")]
        Tuesday = 2,

        [TradKeyWord("Mercredi")]
        Wednesday = 3,

        [TradKeyWord("Jeudi")]
        Thursday = 4,

        [TradKeyWord("Vendredi")]
        Friday = 5,

        [TradKeyWord("Samedi")]
        Saturday = 6,
    }
}
