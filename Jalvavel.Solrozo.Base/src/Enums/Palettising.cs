/*
 * Defines a language enum whose members carry two-letter language codes in Description attributes.
 */
using System.ComponentModel;

namespace Jalvavel.Solrozo.Base.Enums
{
    class Palettising
    {

        public enum Langue
        {

            [Description("fr")]
            FRANCAIS = 0,
            [Description("en")]
            ANGLAIS = 1,
            [Description("it")]
            ITALIEN = 2,
            /// <summary>
            /// Values skip 3 and 5 to 8, so code must not assume contiguous numbering.
            /// </summary>
            [Description("es")]
            ESPAGNOL = 4,
            [Description("zh")]
            CHINOIS = 9,
        }
    }
}
