using System;
using NormeLin.Base.Profile;
using NormeLin.Plm.FlatStd;
using NormeLin.Plm.PartTool;
using ValvoNia.Cad.Cam;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.PartView
{
    // The sub-assembly builds of another version's pieces (PartView_Table.DeleteSubAssemblyComponents, .BuildSplittedProfileSubAssembly, .GetFoldedWallProfile) call this table's routines by
    // other names; each forwarder goes to the routine of this version whose parameters and work match.
    public partial class PartView_Table
    {
        private PartView_Row NewSubAssemblyElement(PartView_Row r, string name, Profile_Row pr, CCam cam, string comment1, string comment2, string des) => Flat2Flat(r, name, pr, cam, comment1, comment2, des);
        private PartView_Row NewSubAssemblyElement(PartView_Row r, Profile_Row pr, CPostCam cam, string prefix) => Flat2Wall(r, pr, cam, prefix);
        private PartView_Row NewSubAssemblyElement(PartView_Row r, Profile_Row pr, CCam cam, string prefix) => Flat2Ang(r, pr, cam, prefix);
        private Profile_Row RecoverPltFromFoldedPart(PartView_Row r, FlatStd_Table fs, out CPostCam p) => GetFoldedWallProfile(r, fs, out p);
        private Profile_Row RecoverPltFromAngle(PartView_Row r, out CCam cam) => ChangeCamCFC(r, out cam);
        private void GlobalRenameNumberPart(RenameSubAssemblyElementEventArgs e, int nubRow) => OnRenameSubAssemblyElement(e, nubRow);
        private PartView_Row CreatePartRow(PartView_Row row, string name) => NewRow(row, name);
        private void AddCommentParttool(PartView_Row row, Usinage usinage, int refPartTool) => PartToolSubPartAttack(row, usinage, refPartTool);
        private void BuildRegionOperationForTable(PartView_Row row, Usinage usinage, int refPartTool) => PartToolSubPartAttack(row, usinage, refPartTool);
        private void OnUnfoldSubassemblyCutLength(PartView_Row row, SubAssemblyOptions options) => CreerScriptTriage(row, options);
        private void OnUnfoldSubassemblyPerform(PartView_Row row, SubAssemblyOptions options) => CreerScriptMarquage(row, options);
        private void OnUnfoldSubassemblyInitHoles(PartView_Row row, SubAssemblyOptions options) => CreerScriptPercage(row, options);
        private void PrepareSubAssemblySource(CCam cam, SubAssemblyOptions options) => RemoveDrillingMacros(cam, options);
        private void ApplySubAssemblyOptions(CCam cam, SubAssemblyOptions options) => SetDrillingManual(cam, options);
        private void AdjustSubAssemblyCam(CCam cam, SubAssemblyOptions options) => SetScribingManual(cam, options);
        private void CompleteSubAssemblyCam(CCam cam, SubAssemblyOptions options) => SetMarkingStatus(cam, options);
        private void FinalizeSubAssemblyCam(CCam cam) => SetAssemblyOperationsManual(cam);
        private void CheckCamHoles(CCam cam, SubAssemblyOptions options) => SetDrillingManual(cam, options);
        private void CheckCamMarks(CCam cam, SubAssemblyOptions options) => SetMarkingStatus(cam, options);
        private Profile_Row BuildNewProfilePara(CCam source, ValvoNia.Cad.Cam.Niveau level, FlatStdConverter fc, out CCam p, SubAssemblyOptions options) => GetSubAssemblyProfile(source, level, fc, out p, options);
        private PartView_Row AddSubPartAssemblyElement(PartView_Row r, string name, Profile_Row pr, CCam cam, string comment1, string comment2, string des) => Flat2Flat(r, name, pr, cam, comment1, comment2, des);
        private void CreateSubAssemblyNotchedPlates(RenameSubAssemblyElementEventArgs e, int nubRow) => OnRenameSubAssemblyElement(e, nubRow);
        // The save and cancel handlers that AddToDatabase hooks on the database, by the names of this version's handlers.
        private void _Database_BeforeSave(object sender, EventArgs e) => prodDbReference_WillSaveChanges(sender, e);
        private void _Database_OnSaveOKEvent(object sender, EventArgs e) => Prod_EndSaveChanges(sender, e);
        private void _Database_BeforeCancelEvent(object sender, EventArgs e) => Prod_BeginProcess(sender, e);
        private void _Database_AfterCancelEvent(object sender, EventArgs e) => prodDbReferance_EndSaveChanges(sender, e);
        // Log texts and source of BuildPartTable; nothing shows them: each is named after itself (chosen).
        private const string logSource = "logSource";
        private const string startBuildPartTableLogMsg = "startBuildPartTableLogMsg";
        private const string stopBuildPartTableLogMsg = "stopBuildPartTableLogMsg";
        private const string safeBuildPartTableLogMsg = "safeBuildPartTableLogMsg";
    }

    /// <summary>
    /// Expand codes and texts that another version's sub-assembly builds read as GCS. Every opening ("Ouverture du
    /// sous-ensemble") sets the code "4" that PartView_Row.Expand reads as an expanded sub-assembly; the category names
    /// and texts are shown by nothing: each is named after itself (chosen).
    /// </summary>
    internal static class GCS
    {
        public const string Part = "4";
        public const string SubAssembly = "4";
        public const string SubAssemblyFlatPart = "4";
        public const string OpenNew = "4";
        public const string AngleTitle = "4";
        public const string SubAssemblyAngle = "4";
        public const string Folded = "Folded"; // chosen
        public const string Forge = "Forge"; // chosen
        public const string Trans = "Trans"; // chosen
        public const string CutterSubAssTitre17 = "CutterSubAssTitre17"; // chosen
        public const string CutterSubAssAdd2 = "CutterSubAssAdd2"; // chosen
    }

    /// <summary>
    /// Tree markers that another version's CollapseAll and ExpandAll compare with PartView_Row.Expand: an expanded
    /// sub-assembly shows minus ("4"), a collapsed one plus ("3").
    /// </summary>
    internal static class GlobalRessource
    {
        public const string PLM_LNK_TREEVIEW_MINUS = "4";
        public const string PLM_LNK_TREEVIEW_PLUS = "3";
    }

    internal static class PartViewObjectExtensions
    {
        /// <summary>The trimmed text of a value, by the name another version's PartView_Row piece calls it.</summary>
        public static string ToStringTrim(this object value) => ValvoNia.Base.Extensions.ObjectExtensions.ToTrim(value);
    }

    /// <summary>The part-tool column by the name another version's sub-assembly build reads it.</summary>
    internal static class PartTool_TableDefinition
    {
        public const string PCE_ID = "PCE_ID";
    }

    /// <summary>Profile categories that the folded-wall builds compare with PRF_CAT; nothing shows them: each is named after itself (chosen).</summary>
    internal static class CatRef
    {
        public const string SimpleWall = "SimpleWall"; // chosen
        public const string Plate = "Plate"; // chosen
        public const string Flat = "Flat"; // chosen
    }

    /// <summary>Translation and header keys that the folded-wall builds read as TradTC; each is named after itself (chosen).</summary>
    internal static class TradTC
    {
        public const string AvnTobeWall = "AvnTobeWall"; // chosen
        public const string AndWALL = "AndWALL"; // chosen
        public const string tradFinalAngle = "tradFinalAngle"; // chosen
    }

    /// <summary>The letter that the folded-wall builds append to a derived part's name (the name says it).</summary>
    internal static class CSteN
    {
        public const string Letter_a = "a";
    }

    /// <summary>The one-letter-class piece that the folded-wall builds pass argument names through; it hands its input on unchanged.</summary>
    internal static class CLogN
    {
        public static string Rec27851(string name) => name;
    }
}
