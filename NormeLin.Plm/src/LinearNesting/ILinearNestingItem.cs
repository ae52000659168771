using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Nestdet;
using System.ComponentModel;
using Core = ValvoNia;

namespace NormeLin.Plm.LinearNesting
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public interface ILinearNestingItem : INotifyPropertyChanged
    {
        /// <summary>
        /// All members are read-only except LocationX, ItemNotch and ItemNotchAuto, which nesting
        /// code sets.
        /// </summary>
        int CutCount { get; }
        double Length { get; }
        double Height { get; }
        LinearNestingBreakTooling FrontBreak { get; }
        LinearNestingBreakTooling BackBreak { get; }
        /// <summary>
        /// RetState comes from the Nestdet namespace.
        /// </summary>
        PartRetState RetState { get; }
        int Quantity { get; }
        double LocationX { get; set; }
        /// <summary>
        /// Epaisseur maximum de coupe pour cette piece
        /// </summary>
        double MaxCutThickness { get; }
        /// <summary>
        /// Cote d'appui de la piece dans le gabarit
        /// </summary>
        Flange Flange { get; }

        /// <summary>
        /// MacroHaunch is the haunch macro, and HaunchEnable tells whether it is applied.
        /// </summary>
        PartMacro MacroHaunch { get; }
        bool HaunchEnable { get; }
        /// <summary>
        /// Les indeterminees sont soit des macros soit non nestees
        /// </summary>
        int NbMacroIndetermine { get; }
        int NbMacroPlasma { get; }
        /// <summary>
        /// MACRO OXYCOUPAGE CACH CU REL RE RL TIPO TSP TPA
        /// </summary>
        int NbMacroOxycoupage { get; }
        /// <summary>
        /// Memorise la valeur d'entree cote piece
        /// </summary>
        double ItemNotch { get; set; }
        /// <summary>
        /// Memorise la valeur d'entree auto attribuee
        /// </summary>
        double ItemNotchAuto { get; set; }
        AlveolBeamDefinition AlveolBeamDefinition { get; }
        /// <summary>
        /// CommonCut uses StateAuto, so it can be automatic as well as on or off.
        /// </summary>
        Core.Base.Enums.StateAuto CommonCut { get; }
        /// <summary>
        /// These flags tell nesting code to skip the front or back break tooling of the item.
        /// </summary>
        bool IgnoreFrontBreak { get; }
        bool IgnoreBackBreak { get; }
    }
}
