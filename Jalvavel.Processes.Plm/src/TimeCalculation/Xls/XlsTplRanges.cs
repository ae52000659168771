/*
 * Named ranges of an Excel template, grouped for the part, its assembly and master part, assembly
 * detail parts, the part's profile and the bar, plus Result; values are positional, from PartName
 * = 0 to Result = 88.
 */
using System.ComponentModel;

namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    public enum XlsTplRanges
    {
        PartName,
        /// <summary>
        /// Only this member and the Bar members carry a Description text; the rest have none.
        /// </summary>
        [Description("Affaire_Client")]PartProjectCustomerName,
        PartProjectName,
        PartLength,
        PartWidth,
        PartWeight,
        PartMaterialName,
        PartFabricationGroup,
        PartQuantity,
        PartArea,
        PartToolingQuantity,
        PartToolingQuantity1,
        PartToolingQuantity2,
        PartToolingQuantity3,
        PartToolingQuantity4,
        PartFlangeBackBreak,
        PartFlangeFrontBreak,
        PartWebBackBreak,
        PartWebFrontBreak,

        /// <summary>
        /// Members count on without gaps, so AssemblyName is 19 and inserting any member renumbers
        /// all that follow.
        /// </summary>
        AssemblyName,
        AssemblyPartQuantity,
        AssemblyPartDescriptionQuantity,
        AssemblageArea,
        AssemblyWeight,
        AssemblyWeightNet,
        AssemblyMasterPartName,
        /// <summary>
        /// The 24 MasterPartProfile members match the 24 PartProfile members suffix for suffix,
        /// from Name to LinearArea.
        /// </summary>
        MasterPartProfileName,
        MasterPartProfileCategory,
        MasterPartProfileA,
        MasterPartProfileA1,
        MasterPartProfileB,
        MasterPartProfileB1,
        MasterPartProfileC,
        MasterPartProfileC1,
        MasterPartProfileE,
        MasterPartProfileE1,
        MasterPartProfileEx,
        MasterPartProfileEy,
        MasterPartProfileH,
        MasterPartProfileH1,
        MasterPartProfilePrc,
        MasterPartProfilePrc1,
        MasterPartProfileR,
        MasterPartProfileR1,
        MasterPartProfileR2,
        MasterPartProfileTr,
        MasterPartProfileTr1,
        MasterPartProfileLinearWeight,
        MasterPartProfileSection,
        MasterPartProfileLinearArea,
        MasterPartScribing,
        MasterPartScribingProbing,
        MasterPartWeld,
        MasterPartWeldProbing,

        AssemblyDetPartQuantity,
        AssemblyDetPartProfile,
        AssemblyDetPartWeight,

        /// <summary>
        /// PartProfileName is 57; adding 31 to a MasterPartProfile value gives the matching member
        /// here, for example A at 28 and 59.
        /// </summary>
        PartProfileName,
        PartProfileCategory,
        PartProfileA,
        PartProfileA1,
        PartProfileB,
        PartProfileB1,
        PartProfileC,
        PartProfileC1,
        PartProfileE,
        PartProfileE1,
        PartProfileEx,
        PartProfileEy,
        PartProfileH,
        PartProfileH1,
        PartProfilePrc,
        PartProfilePrc1,
        PartProfileR,
        PartProfileR1,
        PartProfileR2,
        PartProfileTr,
        PartProfileTr1,
        PartProfileLinearWeight,
        PartProfileSection,
        PartProfileLinearArea,

        /// <summary>
        /// The bar members run from 81 to 87.
        /// </summary>
        [Description("Barre")]BarName,
        [Description("Barre_Longueur")]BarLength,
        [Description("Barre_Largeur")]BarWidth,
        [Description("Barre_Poids")]BarWeight,
        [Description("Barre_Nuance")]BarMaterialName,
        [Description("Barre_Groupe")]BarFabricationGroup,
        [Description("Barre_Affaire")]BarProjectName,

        /// <summary>
        /// Result is 88, the last value before XlsOperationGeneratorCallCode at 89.
        /// </summary>
        Result,

        // Other-version member: the range name that marks a bar template (053's OpenXlsFileFormManager offers bar
        // selection when a template holds it); named after itself (chosen).
        XlsOperationGeneratorCallCode
    }
}
