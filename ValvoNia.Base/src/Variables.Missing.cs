using System;

namespace ValvoNia.Base
{
    // Settings of another version that NormeLin.Plm's production (ProductionEntity.DecreaseQuantityOnWs) reads; nothing in the tree shows them.
    public static partial class Variables
    {
        // The font family of the screens (141's PeriodToolBar); no part gives its value: chosen as the family the designers of the tree's screens give ("Segoe UI").
        public static string FamilyDefaultFont => "Segoe UI";

        public static NomenclatureDataSet DsNomenclature => throw new NotSupportedException("Variables.DsNomenclature: its body did not come with the commit");

        // The company parameter that Jalvavel.Processes.Plm's BranoLiaHelper reads the stock interface's link id from; nothing shows its name (chosen: the name itself).
        public const string BranoLiaInterfaceId = "BranoLiaInterfaceId";

        // The module name of another version that Jalvavel.Forms.Data's user picker (143 SelectUserManager) passes to its trace
        // lines (chosen: the name itself, as BranoLiaInterfaceId).
        public const string SocieteInit = "SocieteInit";

        // The named pipe that Jalvavel.Run (150) pushes its progress messages to in development mode; nothing shows its name
        // (chosen: the program's name, as BranoLiaInterfaceId).
        public const string PipeNameSpRun = "Jalvavel.Run";

        // The application's id that names the sample files of Jalvavel.Forms' sample-image editor (120 FormEditSpInfoImageManager)
        // on the distribution site ({id}_SAMPLE.json, {id}_SAMPLE_VERSION.txt), another version's setting; nothing shows its value.
        public static string SP_APP_ID => throw new NotImplementedException("Variables.SP_APP_ID: its value did not come with the commit");

        // The running version as text in another version's formats (0, 1 and 2: the PLM main window shows 0 on its splash and 0 with 1
        // in its label, 120's FormAbout "0.1" when a public name is set and 2 otherwise, 159's HMI files write 2); nothing shows the formats.
        public static string VersionApplicationNewFormat(short format) => throw new NotImplementedException("Variables.VersionApplicationNewFormat: its body did not come with the commit");

        // The language-string lookup by id that 100's Sicam feedback import reads its texts and formats through: a hidden-string
        // lookup; it decodes nothing and hands the id on to this assembly's hidden-string runtime (cd), as Locale does.
        public static string GetLanguageString(int id) => cd.caa(id);

        public static SapAttributeNames SapAttributes => throw new NotSupportedException("Variables.SapAttributes: its body did not come with the commit");

        // Another version's setting that QuavoRio's main window (017 FormMainManager) shows its Update menu by; nothing in the
        // tree sets it, so the menu stays hidden.
        public static bool HasUpdates { get; set; }

        // The local-settings key under which Jalvavel.Forms.Base's compare screens (112 CompareGraphicsControl) keep their preview options;
        // nothing shows its text (chosen: the name itself, as BranoLiaInterfaceId).
        public const string PREVIEW_OPTIONS_COMPARE_GRAPHIC = "PREVIEW_OPTIONS_COMPARE_GRAPHIC";

        // The CAM (3DCUT) import of 116 (Cam/Import.cs, another version): the file-dialog filter of its files and the two CAM header keys it
        // reads (the profile name, and the marker of a profile imported for analysis, which it also writes as the analysis' error code).
        // The keys are CAM header keys, hidden strings as CCam's own (171 CCam.HeadKeys.cs), whose ids did not come: reading one throws.
        // The filter is chosen: CCam files as the other CAM imports list them (089's "cam File (*.cam)|*.cam"; the temporary CAM files
        // of this class are .cam too).
        public const string FILTER_IMPORT_CAM = "cam File (*.cam)|*.cam";
        public static string CAM_Key_ProfileName => throw new NotSupportedException("Variables.CAM_Key_ProfileName: its hidden-string id did not come with the commit");
        public static string CAM_Key_Imported_Analysed => throw new NotSupportedException("Variables.CAM_Key_Imported_Analysed: its hidden-string id did not come with the commit");

        // The 3DCUT export of 116 (Cam/Export.cs, another version): the CAM header keys it reads and writes (project, drawing, component,
        // assembly, pallet and job headers; the notching flag and the notching file), CAM header keys as CAM_Key_* above, whose ids did
        // not come: reading one throws; and the notching files' extensions and folder, which nothing shows: they throw too.
        public static string TabProjectHdr => throw new NotSupportedException("Variables.TabProjectHdr: its hidden-string id did not come with the commit");
        public static string TabDrawingHdr => throw new NotSupportedException("Variables.TabDrawingHdr: its hidden-string id did not come with the commit");
        public static string TabComponentHdr => throw new NotSupportedException("Variables.TabComponentHdr: its hidden-string id did not come with the commit");
        public static string TabAssemblyHdr => throw new NotSupportedException("Variables.TabAssemblyHdr: its hidden-string id did not come with the commit");
        public static string TabPalett => throw new NotSupportedException("Variables.TabPalett: its hidden-string id did not come with the commit");
        public static string TabJob => throw new NotSupportedException("Variables.TabJob: its hidden-string id did not come with the commit");
        public static string TabGrugeage => throw new NotSupportedException("Variables.TabGrugeage: its hidden-string id did not come with the commit");
        public static string TabGrugeageFile => throw new NotSupportedException("Variables.TabGrugeageFile: its hidden-string id did not come with the commit");
        public static string OPTION_TUG => throw new NotSupportedException("Variables.OPTION_TUG: the notching file's extension is in no part");
        public static string OPTION_TUGC => throw new NotSupportedException("Variables.OPTION_TUGC: the notching file's extension is in no part");
        public static string OPTION_TUG_FOLDER => throw new NotSupportedException("Variables.OPTION_TUG_FOLDER: the notching files' folder is in no part");

        // The shapes the callers read them by (table names and column names).
        public sealed class NomenclatureDataSet
        {
            public NomenclatureTable DtProcessingSrc { get; }
            public NomenclatureTable DtPcsTooling { get; }
            public NomenclatureTable DtCrfTpl { get; }
        }

        public sealed class NomenclatureTable
        {
            public string Name { get; }
            public string TplId { get; }
        }

        public sealed class SapAttributeNames
        {
            public string WsId { get; }
        }

        // The DSTV export of 017's ExportCAM3D: its temporary folder under TempDirectory, the name of its report definition (the
        // name DstvExport's comments give) and the model's sub-folder that holds it; nothing shows the
        // folder names (chosen).
        public const string TempImportDstvFolder = "ImportDstv";
        public const string CAM3DPaName_Dstv = "aReportDataDef_M_CAM3Dpa_dstv.def";
        public const string CAM3DPaTeklaSubDirectory = "attributes";

        // Another version's texts that Jalvavel.Interfaces.Zenrera's job export (179) takes its name from; the texts did not come
        // with the commit (empty, as a screen's text that did not come).
        public static class Resources
        {
            public static string FabjobExportPartListExportTitle => "";
        }

        // The second temporary CAM file into which 116's StruCAD and Kiss imports rewrite the first (TempImportCamFileName) before
        // swapping them; nothing shows its name (chosen, beside the first).
        public static string TempImportCamFileName2 => "ImportCam2.cam";

        // The temporary CAM file 082's WeldedBeamManager writes an assembly's parts into for the rounding tool it starts (which
        // writes TempImportCamFileName back); nothing shows its name (chosen, beside TempExportCamFileName).
        public static string TempExportPRSCamFileName => "EXPORT_PRS0.CAM";
        // The two temporary Cam3D files 053's affair screen exports a part to (SaveTo, then the text written, read back and parsed
        // as a check); nothing shows their names (chosen, beside TempExportCamFileName).
        public static string TempExportCam3DFileName => "EXPORT0.CAM3D";
        public static string TempExportCam3DFileName2 => "EXPORT1.CAM3D";
        // The restitution file 053's Import object (the CAM import log's base) deletes before a project restitution;
        // its comment gives a .json under the temp folder, nothing shows its name, so it throws.
        public static string RestitutionFileName => throw new System.NotSupportedException("Variables.RestitutionFileName: the restitution file's name is in no part");
    }
}
