// Features of another version that Jalvavel.Forms.Data's main window (SpFormRibbonDroitManager) checks; the commit holds no
// feature catalogue, so, as in Features.cs, each feature's ID is its own name and no OldID is known. They are not in
// AllFeatures: nothing looks them up by ID, and a module list or licence that does not name them refuses them.
namespace ValvoNia.Base
{
    public static partial class Features
    {
        /// <summary>3D robot simulation (the main window clears GlobalOptions.UseSimulationRobot3D without it or the Nozomi one).</summary>
        public static readonly Feature Telsazo3DRobot = new Feature("Telsazo3DRobot", "Telsazo3DRobot", "");
        public static readonly Feature Telsazo3DRobotNozomi = new Feature("Telsazo3DRobotNozomi", "Telsazo3DRobotNozomi", "");
        /// <summary>Machining feasibility checks (without it the main window turns the coping, notch and haunch checks off).</summary>
        public static readonly Feature TelsazoMtFeasability = new Feature("TelsazoMtFeasability", "TelsazoMtFeasability", "");
        /// <summary>Import of PNI projects (one of the features that enable the main window's import button).</summary>
        public static readonly Feature PNIImport = new Feature("PNIImport", "PNIImport", "");
        /// <summary>The girder CAM export of Jalvavel.Interfaces.Plm (116, project export 17): the link reads its feature info under it and refuses its options and run without it.</summary>
        public static readonly Feature A003Export = new Feature("A003Export", "A003Export", "");
        /// <summary>Workshop monitoring (the mobile REST service (145) leases it for a monitoring session).</summary>
        public static readonly Feature WorkshopMonitoring = new Feature("WorkshopMonitoring", "WorkshopMonitoring", "");
        /// <summary>Custom import/export interfaces (the customer-specific link plug-ins take it when they are built).</summary>
        public static readonly Feature CustomInterface = new Feature("CustomInterface", "CustomInterface", "");
        /// <summary>Feedback interfaces of Jalvavel.Interfaces.Feedback (100): each link checks its own before it runs or shows its options.</summary>
        public static readonly Feature PythonExport = new Feature("PythonExport", "PythonExport", "");
        public static readonly Feature RenrimexExport = new Feature("RenrimexExport", "RenrimexExport", "");
        public static readonly Feature CntledAutomationExport = new Feature("CntledAutomationExport", "CntledAutomationExport", "");
        public static readonly Feature T4DExport = new Feature("T4DExport", "T4DExport", "");
        public static readonly Feature WeldingExport = new Feature("WeldingExport", "WeldingExport", "");
        public static readonly Feature DSTVppimport = new Feature("DSTVppimport", "DSTVppimport", "");
        public static readonly Feature IxnoLioExport = new Feature("IxnoLioExport", "IxnoLioExport", "");
        public static readonly Feature MivifenInterface = new Feature("MivifenInterface", "MivifenInterface", "");
        /// <summary>Import interfaces of Jalvavel.Interfaces.Plm (116): each link checks its own before it runs.</summary>
        public static readonly Feature NCXImport = new Feature("NCXImport", "NCXImport", "");
        public static readonly Feature TEKLAImport = new Feature("TEKLAImport", "TEKLAImport", "");
        /// <summary>The Velsato export of Jalvavel.Interfaces.Plm (116, project export 27): checked before it runs.</summary>
        public static readonly Feature VelsatoInterface = new Feature("VelsatoInterface", "VelsatoInterface", "");
        public static readonly Feature EasyCheck = new Feature("EasyCheck", "EasyCheck", "");
        public static readonly Feature ElrarelImport = new Feature("ElrarelImport", "ElrarelImport", "");
        public static readonly Feature DSTVImport = new Feature("DSTVImport", "DSTVImport", "");
        public static readonly Feature DSTVExport = new Feature("DSTVExport", "DSTVExport", "");
        public static readonly Feature IFCImport = new Feature("IFCImport", "IFCImport", "");
        public static readonly Feature EXCELImport = new Feature("EXCELImport", "EXCELImport", "");
        public static readonly Feature DXFExport = new Feature("DXFExport", "DXFExport", "");
        public static readonly Feature DXFImport = new Feature("DXFImport", "DXFImport", "");
        public static readonly Feature STEPExport = new Feature("STEPExport", "STEPExport", "");
        public static readonly Feature FNCImport = new Feature("FNCImport", "FNCImport", "");
        public static readonly Feature SDS2Import = new Feature("SDS2Import", "SDS2Import", "");
        public static readonly Feature PCSImport = new Feature("PCSImport", "PCSImport", "");
        public static readonly Feature ElrarelExport = new Feature("ElrarelExport", "ElrarelExport", "");
        public static readonly Feature NonTelsazoExport = new Feature("NonTelsazoExport", "NonTelsazoExport", "");
        /// <summary>The Telsazo export (116, project export 23): the link reads its feature info under it when the licence manager is up and refuses its run and options without it.</summary>
        public static readonly Feature TELSAZOExport = new Feature("TELSAZOExport", "TELSAZOExport", "");
        public static readonly Feature STEPImport = new Feature("STEPImport", "STEPImport", "");
        /// <summary>The ProNest interfaces of Jalvavel.Interfaces.Pronest (152): its feedback and job imports check it before they run or show their options.</summary>
        public static readonly Feature PronestInterface = new Feature("PronestInterface", "PronestInterface", "");
        /// <summary>The FabTrol interfaces (113's feedback export and job import, 077's FabtrolPro job import): each link checks it before it runs or shows its options.</summary>
        public static readonly Feature FABTROLInterface = new Feature("FABTROLInterface", "FABTROLInterface", "");
        /// <summary>Several facilities (companies): Jalvavel.Forms.Base's company screen (112) lets three companies a licensed seat be created.</summary>
        public static readonly Feature MultiFacilities = new Feature("MultiFacilities", "MultiFacilities", "");
        /// <summary>The standard job interface (106): its job export reads its feature info under it when the licence manager is up.</summary>
        public static readonly Feature StandardERPInterface = new Feature("StandardERPInterface", "StandardERPInterface", "");
        /// <summary>The StruCAD import (116): the link reads its feature info under it when the licence manager is up and refuses its run without it.</summary>
        public static readonly Feature STRUCADimport = new Feature("STRUCADimport", "STRUCADimport", "");
        /// <summary>The NordaVan export (116): the link checks it before it writes its machine files.</summary>
        public static readonly Feature NordaVanExport = new Feature("NordaVanExport", "NordaVanExport", "");
        /// <summary>The SollaVio interfaces (034): its stock import, feedback export and job links check it before they run or show their options.</summary>
        /// <summary>The Tecnometal import (116): the link reads its feature info under it and refuses its options and run without it.</summary>
        public static readonly Feature TMETALImport = new Feature("TMETALImport", "TMETALImport", "");
        /// <summary>The Tecnometal export (116): the link reads its feature info under it and refuses its options and run without it.</summary>
        public static readonly Feature TMETALExport = new Feature("TMETALExport", "TMETALExport", "");
        public static readonly Feature SOLLAVIOInterface = new Feature("SOLLAVIOInterface", "SOLLAVIOInterface", "");
        /// <summary>The Excel steel stock import (087): the link reads its feature info under it (or under StandardERPInterface) and refuses its options without either.</summary>
        public static readonly Feature EXCELStockImport = new Feature("EXCELStockImport", "EXCELStockImport", "");
        /// <summary>The plate files timer of the workstation screen (053 FormWorkstationManager: the plate files button needs it).</summary>
        public static readonly Feature TTSTimer = new Feature("TTSTimer", "TTSTimer", "");
    }
}
