/*
 * Sources a part mark name can draw on, each tagged with a MarkNameInfo attribute giving a label,
 * an entity name, an optional @ token and a flag; values count on from Project = 1, so Drawing is
 * 2 and PartLength 25.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using System;


namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    [Serializable]
    public enum MarkNameType
    {
        /// <summary>
        /// Starting at 1 leaves 0 without a member, and inserting a member anywhere shifts the
        /// numbers of every member after it.
        /// </summary>
        [MarkNameInfo("Nom", "Affaire", null, false)]
        Project = 1,
        [MarkNameInfo("Nom", "Plan", "@DWG_NAM", false)]
        Drawing,
        [MarkNameInfo("Nom", "Assemblage", "@ASS_NAM", false)]
        Assembly,
        [MarkNameInfo("Nom", "Piece", "@PCE_NAM", false)]
        Part,
        [MarkNameInfo("Code abrege de la nuance", "Piece", null, false)]
        MaterialShortCode,
        [MarkNameInfo("Description", "Affaire", null, false)]
        ProjectDescription,
        [MarkNameInfo("Description", "Plan", null, false)]
        DrawingDescription,
        [MarkNameInfo("Description", "Piece", null, false)]
        Description,
        [MarkNameInfo("Commentaire 1", "Piece", null, false)]
        PartComment1,
        [MarkNameInfo("Commentaire 2", "Piece", null, false)]
        PartComment2,
        [MarkNameInfo("Commentaire 3", "Piece", null, false)]
        PartComment3,
        [MarkNameInfo("Commentaire 4", "Piece", null, false)]
        PartComment4,
        /// <summary>
        /// FreeText is the only member with no MarkNameInfo, only a TradKeyWord string, so there is
        /// no label, entity or token to read for it.
        /// </summary>
        [TradKeyWord("Text libre")]
        FreeText,
        [MarkNameInfo("Affaire source", "Piece", null, false)]
        SourceProject,
        [MarkNameInfo("Piece source", "Piece", null, false)]
        SourcePart,
        [MarkNameInfo("Nuance", "Piece", null, false)]
        Material,
        [MarkNameInfo("Traitement", "Piece", null, false)]
        Treatment,
        [MarkNameInfo("Finition", "Piece", null, false)]
        Painting,
        /// <summary>
        /// Phase and Job are the only members marked PhaseParam(true).
        /// </summary>
        [PhaseParam(true)]
        [MarkNameInfo("Nom", "Phase", "@FAS_NAM", false)]
        Phase,
        [PhaseParam(true)]
        [MarkNameInfo("Nom", "Lancement", "@JOB_NAM", false)]
        Job,

        [MarkNameInfo("Commentaire 1", "Assemblage", "@ASS_CMT1", false)]
        AssemblyComment1,
        [MarkNameInfo("Commentaire 2", "Assemblage", "@ASS_CMT2", false)]
        AssemblyComment2,
        [MarkNameInfo("Commentaire 3", "Assemblage", "@ASS_CMT3", false)]
        AssemblyComment3,

        /// <summary>
        /// PartGUID alone carries GuidParam(true) and the only MarkNameInfo whose last argument is
        /// true.
        /// </summary>
        [GuidParam(true)]
        [MarkNameInfo("GUID", "Piece", "@PCE_GUID", true)]
        PartGUID,
        [MarkNameInfo("Longueur", "Piece", null, false)]
        PartLength
    }
}
