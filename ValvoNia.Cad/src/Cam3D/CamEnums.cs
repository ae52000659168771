namespace ValvoNia.Cad.Cam3D
{
    using ValvoNia.Base.Attributes;

    /// <summary>
    /// Weld processes selectable for an assembly weld. The values are implicit and follow
    /// declaration order from None = 0, so inserting or reordering members changes any value
    /// already stored as a number. The abbreviations are used as they stand, and each member's
    /// display text comes from its TradKeyWordAttribute keyword.
    /// </summary>
    public enum AssemblyWeldProcess
    {
        /// <summary>
        /// Si la soudure n'est pas définie ou inconnue
        /// </summary>
        [TradKeyWordAttribute("Soudure procede aucun")]
        None,

        /// <summary>
        /// New processes go after SW so that existing numeric values stay the same.
        /// </summary>
        [TradKeyWordAttribute("Soudure procede SMAW")]
        SMAW,
        [TradKeyWordAttribute("Soudure procede BMAW")]
        BMAW,
        [TradKeyWordAttribute("Soudure procede SAW")]
        SAW,
        [TradKeyWordAttribute("Soudure procede GMAW")]
        GMAW,
        [TradKeyWordAttribute("Soudure procede FCAW")]
        FCAW,
        [TradKeyWordAttribute("Soudure procede GTAW")]
        GTAW,
        [TradKeyWordAttribute("Soudure procede AHW")]
        AHW,
        [TradKeyWordAttribute("Soudure procede PAW")]
        PAW,
        [TradKeyWordAttribute("Soudure procede CAW")]
        CAW,
        [TradKeyWordAttribute("Soudure procede MIAB")]
        MIAB,
        [TradKeyWordAttribute("Soudure procede RSW")]
        RSW,
        [TradKeyWordAttribute("Soudure procede RSEW")]
        RSEW,
        [TradKeyWordAttribute("Soudure procede PW")]
        PW,
        [TradKeyWordAttribute("Soudure procede FW")]
        FW,
        [TradKeyWordAttribute("Soudure procede UW")]
        UW,
        [TradKeyWordAttribute("Soudure procede OAW")]
        OAW,
        [TradKeyWordAttribute("Soudure procede OHW")]
        OHW,
        [TradKeyWordAttribute("Soudure procede USW")]
        USW,
        [TradKeyWordAttribute("Soudure procede FRW")]
        FRW,
        [TradKeyWordAttribute("Soudure procede FOW")]
        FOW,
        [TradKeyWordAttribute("Soudure procede EXW")]
        EXW,
        [TradKeyWordAttribute("Soudure procede DFW")]
        DFW,
        [TradKeyWordAttribute("Soudure procede HPW")]
        HPW,
        [TradKeyWordAttribute("Soudure procede CW")]
        CW,
        [TradKeyWordAttribute("Soudure procede EBW")]
        EBW,
        [TradKeyWordAttribute("Soudure procede LBW")]
        LBW,
        [TradKeyWordAttribute("Soudure procede TW")]
        TW,
        [TradKeyWordAttribute("Soudure procede ESW")]
        ESW,
        [TradKeyWordAttribute("Soudure procede EGW")]
        EGW,
        [TradKeyWordAttribute("Soudure procede IW")]
        IW,
        [TradKeyWordAttribute("Soudure procede PEW")]
        PEW,
        [TradKeyWordAttribute("Soudure procede SW")]
        SW,
        // 017 ExportCAM3D (chosen)
        Unknown = 33,
        // Other-version members that 116's Tallalor export (Export.AddWeld, its weld process codes) names; own values (chosen).
        BEAMCUT = 34,
        PLASMACUT = 35
    }

    /// <summary>
    /// How a weld runs along the joint. The values are implicit: Continuous = 0, Chain = 1,
    /// Staggered = 2. Continuous is therefore the default value of an unset field.
    /// </summary>
    public enum AssemblyWeldShape
    {
        [TradKeyWordAttribute("Soudure continue")]
        Continuous,
        /// <summary>
        /// Chain is shown as "discontinue" (intermittent). Its member name and its display keyword
        /// differ, so look it up by the member and not by the text.
        /// </summary>
        [TradKeyWordAttribute("Soudure discontinue")]
        Chain,
        [TradKeyWordAttribute("Soudure alternee")]
        Staggered,
        // Other-version names that NormeLin.Plm (030: AssemblyWeld_Row.cs) reads; no part gives their values: chosen.
        None = 3
    }

    /// <summary>
    /// Weld joint shapes. The values are implicit and follow declaration order from None = 0, so
    /// the default value of an unset field means no weld type. Append new members at the end: Fold
    /// and Inclined are currently last, at 25 and 26.
    /// </summary>
    public enum AssemblyWeldType
    {
        /// <summary>
        /// Aucun
        /// </summary>
        [TradKeyWordAttribute("Aucun")]
        None,
        /// <summary>
        /// Soudure bord relevé
        /// </summary>
        [TradKeyWordAttribute("Soudure bord releve")]
        Edge_Flange,
        /// <summary>
        /// Soudure bord droit
        /// </summary>
        [TradKeyWordAttribute("Soudure bord droit")]
        Square_Groove_Square_Butt,
        /// <summary>
        /// Soudure bout à bout simple V
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout simple V")]
        Bevel_Groove_Single_V_Butt,
        /// <summary>
        /// Soudure bout à bout simple demi V
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout simple demi V")]
        Bevel_Groove_Single_Bevel_Butt,
        /// <summary>
        /// Soudure bout à bout simple V méplat
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout simple V meplat")]
        Single_V_Butt_With_Broad_Root_Face,
        /// <summary>
        /// Soudure bout à bout simple demi V méplat
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout simple demi V meplat")]
        Single_Bevel_Butt_With_Broad_Root_Face,
        /// <summary>
        /// Soudure U
        /// </summary>
        [TradKeyWordAttribute("Soudure U")]
        U_Groove_Single_U_Butt,
        /// <summary>
        /// Soudure demi U
        /// </summary>
        [TradKeyWordAttribute("Soudure demi U")]
        J_Groove_J_Butt,
        /// <summary>
        /// Soudure renfort chanfrein
        /// </summary>
        [TradKeyWordAttribute("Soudure renfort chanfrein")]
        Bevel_Backing,
        /// <summary>
        /// Soudure en angle
        /// </summary>
        [TradKeyWordAttribute("Soudure angle")]
        Fillet,
        /// <summary>
        /// Soudure de rétention
        /// </summary>
        [TradKeyWordAttribute("Soudure bouchon")]
        Plug,
        /// <summary>
        /// Soudure des points
        /// </summary>
        [TradKeyWordAttribute("Soudure par points")]
        Spot,
        /// <summary>
        /// Soudure en joint rivé
        /// </summary>
        [TradKeyWordAttribute("Soudure joint rive")]
        Seam,
        /// <summary>
        /// Soudure entaillé
        /// </summary>
        [TradKeyWordAttribute("Soudure entaille")]
        Slot,
        /// <summary>
        /// Soudure ouverte gorge demi V
        /// </summary>
        [TradKeyWordAttribute("Soudure ouverte gorge demi V")]
        Flare_Bevel_Groove,
        /// <summary>
        /// Soudure ouverte gorge V
        /// </summary>
        [TradKeyWordAttribute("Soudure ouverte gorge V")]
        Flare_V_Groove,
        /// <summary>
        /// Soudure coin relevé
        /// </summary>
        [TradKeyWordAttribute("Soudure coin releve")]
        Corner_Flange,
        /// <summary>
        /// Soudure partielle simple demi V et angle
        /// </summary>
        [TradKeyWordAttribute("Soudure partielle simple demi V et angle")]
        Partial_Penetration_Single_Bevel_Butt_Plus_Fillet,
        /// <summary>
        /// Soudure partielle bord droit et angle
        /// </summary>
        [TradKeyWordAttribute("Soudure partielle bord droit et angle")]
        Partial_Penetration_Square_Groove_Plus_Fillet,
        /// <summary>
        /// Soudure de fusion
        /// </summary>
        [TradKeyWordAttribute("Soudure fusion")]
        Melt_Through,
        /// <summary>
        /// Soudure bout à bout simple V bords chanfreinés
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout V bords chanfreines")]
        Flanked_Bevel_Groove_Single_V_Butt,
        /// <summary>
        /// Soudure bout à bout simple demi V bords chanfreinés
        /// </summary>
        [TradKeyWordAttribute("Soudure bout a bout demi V bords chanfreines")]
        Flanked_Bevel_Groove_Single_Bevel_Butt,
        /// <summary>
        /// Soudure arete
        /// </summary>
        [TradKeyWordAttribute("Soudure arete")]
        Edge,
        /// <summary>
        /// Soudure surfacage
        /// </summary>
        [TradKeyWordAttribute("Soudure surfacage")]
        Iso_Surfacing,

        /// <summary>
        /// Soudure pliée
        /// </summary>
        [TradKeyWordAttribute("Soudure plie")]
        Fold,
        /// <summary>
        /// Soudure inclinée
        /// </summary>
        [TradKeyWordAttribute("Soudure incline")]
        Inclined,
        // Other-version member whose name 116's Garvefen export writes as the seam type; own value (chosen).
        ContinuousAndAlt = 27,
    }
}
