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
        /// <summary>Workshop monitoring (the mobile REST service (145) leases it for a monitoring session).</summary>
        public static readonly Feature WorkshopMonitoring = new Feature("WorkshopMonitoring", "WorkshopMonitoring", "");
        /// <summary>Custom import/export interfaces (the customer-specific link plug-ins take it when they are built).</summary>
        public static readonly Feature CustomInterface = new Feature("CustomInterface", "CustomInterface", "");
    }
}
