/*
 * Settings categories as single-bit flags over a long, using bits 0 to 25, each with a French
 * display label, so that one value can name several categories at once.
 */
using System;
using System.ComponentModel;

namespace Jalvavel.Logic.Objects
{
    /// <summary>
    /// Because of Flags, values combine with bitwise OR, for example Feedback | Stock = 256 +
    /// 8388608 = 8388864, and HasFlag(Stock) on that value is true.
    /// </summary>
    [Flags]
    public enum ParamCategory : long
    {
        /// <summary>
        /// None is zero and so stands for the empty set; HasFlag(None) is true for every value.
        /// </summary>
        None = 0,
        /// <summary>
        /// The Description attribute gives each category a French label that differs from the
        /// member name.
        /// </summary>
        [Description("Affichage 3D")]
        Display3D = 1 << 0,
        [Description("Analyse")]
        Analysis = 1 << 1,
        [Description("Analyse CAD")]
        CADAnalysis = 1 << 2,
        [Description("Bulletins")]
        Transmittals = 1 << 3,
        [Description("Dessin")]
        Drawing = 1 << 4,
        [Description("Edition")]
        Reports = 1 << 5,
        [Description("Expedition")]
        Shipping = 1 << 6,
        [Description("Export")]
        Export = 1 << 7,
        [Description("Feedback")]
        Feedback = 1 << 8,
        [Description("General")]
        General = 1 << 9,
        [Description("Geometrie 3D")]
        Geometry3D = 1 << 10,
        [Description("Gestion des affaires")]
        ProjectManager = 1 << 11,
        [Description("Import")]
        Import = 1 << 12,
        [Description("Import Imperial")]
        ImperialImport = 1 << 13,
        [Description("Import Metrique")]
        MetricImport = 1 << 14,
        [Description("Larges plats")]
        StandardFlats = 1 << 15,
        [Description("Macros")]
        Macros = 1 << 16,
        [Description("Mise en barre")]
        SectionNesting = 1 << 17,
        [Description("Mise en fabrication")]
        FabricationJob = 1 << 18,
        [Description("Mise en tole")]
        PlateNesting = 1 << 19,
        [Description("Nesting")]
        Nesting = 1 << 20,
        [Description("Planification")]
        Scheduling = 1 << 21,
        [Description("Produits")]
        Products = 1 << 22,
        [Description("Stock")]
        Stock = 1 << 23,
        [Description("Suivi de production")]
        ProductionProgress = 1 << 24,
        /// <summary>
        /// The shifts are int expressions, so a new value at 1 &lt;&lt; 31 or higher must be
        /// written as 1L &lt;&lt; n, because 1 &lt;&lt; 31 is negative and widens to a long with
        /// every high bit set.
        /// </summary>
        [Description("Superviseur")]
        Supervisor = 1 << 25,
    }
}
