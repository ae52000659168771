/*
 * Names machines, each with an explicit integer value and, up to Energy, a Description holding its
 * model text. The values skip numbers (2 to 4, 9, 10, 13, 31, 32), Unknow is Int32.MaxValue and
 * Undefined is -1, so the values are neither a dense range nor usable as array indexes.
 */
using System;
using System.ComponentModel;

namespace ValvoNia.Base.Enums
{
    public enum TangEnum
    {
        [Description("macchina foratrice(LFB) o linee di taglio / robot")]
        foratrice = 0,
        /// <summary>
        /// A Description may name more than one model, as P803/P1001 does for P803, while the
        /// member name keeps only the first.
        /// </summary>
        [Description("P803/P1001")]
        P803 = 1,
        [Description("Saw with caliber")]
        Saw = 5,
        [Description("Drill 363D")]
        Drill = 6,
        [Description("FFQ")]
        FFQ = 7,
        [Description("LFA40")]
        LFA40 = 8,
        /// <summary>
        /// Model codes that start with a digit get an underscore prefix, since a C# identifier
        /// cannot begin with a digit.
        /// </summary>
        [Description("901D(B / D)")]
        _901D = 11,
        [Description("624D(B / D) -> 1225D(TT)")]
        _624D = 12,
        [Description("CUP1000")]
        CUP1000 = 14,
        [Description("FMS")]
        FMS = 15,
        [Description("P401 / 8D")]
        P401 = 16,
        [Description("306 PS")]
        _306PS = 17,
        [Description("2532D(B / D / DTT)")]
        _2532D = 18,
        [Description("F 504 PS")]
        F504PS = 19,
        [Description("TIPO_B / TIPO_A kfen 4.01")]
        TIPO_B = 20,
        [Description("LPB 50 CANGURO")]
        LPB50 = 21,
        [Description("Tipo C")]
        TipoC = 22,
        [Description("Angle line A152")]
        AngleLineA152 = 23,
        [Description("Drilling line 1101DZ")]
        Drilling = 24,
        [Description("Tipo D")]
        TipoD = 25,
        [Description("Victory 11 / Excalibur")]
        Victory = 26,
        [Description("Angle line A166")]
        AngleLineA166 = 27,
        [Description("Tipo C25 CanBus")]
        TipoC25 = 28,
        [Description("Tipo A31 CanBus")]
        TipoA31 = 29,
        [Description("Tipo B251 CanBus")]
        TipoB251 = 30,
        [Description("Gemini")]
        Gemini = 33,
        [Description("Tipo B254")]
        TipoB254 = 34,
        [Description("Gantry")]
        Gantry = 35,
        [Description("Tipo A LG")]
        TipoA = 36,
        [Description("Endeavour")]
        Endeavour = 37,
        [Description("Angle line HPS")]
        AngleLineHPS = 38,
        [Description("Tipo G")]
        TipoG = 39,
        [Description("Gantry Travi Orient")]
        GantryOrient = 40,
        [Description("XBlade")]
        XBlade = 41,
        [Description("Energy")]
        Energy = 42,
        /// <summary>
        /// Unknow sits at Int32.MaxValue, above every other value, so ordering by value puts it
        /// last; the members declared after it still take their explicit values.
        /// </summary>
        [Description("Unknow")]
        Unknow = Int32.MaxValue,
        /// <summary>The value of an unset tang in NormeLin.Plm's Ws_Row (another version); no part gives its value (chosen).</summary>
        Undefined = -1,
        // Punching machines that Jalvavel.Logic's MelbevanApi names (another version); own values (chosen).
        Lochung_Vertikal_4_TB = 43,
        /// <summary>
        /// The four members valued 43 to 46 carry no Description, so they have no model text.
        /// </summary>
        Lochung_Vertikal_Links_TB = 44,
        Lochung_Horizontal_3_TB = 45,
        Lochung_Horizontal_Links_3_TB = 46
    }
}
