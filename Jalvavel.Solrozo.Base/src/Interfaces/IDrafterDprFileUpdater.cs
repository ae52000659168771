/*
 * Describes one change for ConvertIniToDpr, which takes a list of these for each INI file path. It
 * covers hole and contour geometry, tool, machining, workstation, chamfers, order number, and the
 * part tag, comment and material fields.
 */
using System.Collections.Generic;

using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IDrafterDprFileUpdater
    {
        /// <summary>
        /// This is nullable, so an updater may leave the attack type unset.
        /// </summary>
        SolrozoConstants.DrafterAttackType? Amorcage { get; }
        string CutChamfer { get; set; }
        double HoleAngle { get; }
        double HoleDepth { get; }
        double HoleDiameter { get; set; }
        bool IsContourInline { get; }
        List<double[,]> ListPoints { get; }
        string MillChamfer { get; set; }
        int OrderNumber { get; set; }
        GenericTool Tool { get; }
        Usinage Usinage { get; }
        string WsName { get; }
        bool CheckPartTags { get; set; }
        string PartTagAuto { get; set; }
        string RunSpBasic { get; set; }
        string PartComment { get; set; }
        string PartMaterial { get; set; }
    }
}
