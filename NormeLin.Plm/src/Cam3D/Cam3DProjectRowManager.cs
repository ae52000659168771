using NormeLin.Base.Project;

namespace NormeLin.Plm.Cam3D
{
    /// <summary>
    /// Row manager of a whole project's 3D model (the project viewer and the workshop display build one
    /// from a project row; Cam3DProjectTableManager holds them). Written from its callers; how the
    /// project model is built did not come with the commit (Cam3DProjectRowManager.Missing.cs).
    /// </summary>
    public sealed partial class Cam3DProjectRowManager : Cam3DRowManager
    {
        public Cam3DProjectRowManager() : base()
        {
        }

        public Cam3DProjectRowManager(Project_Row projectRow) : base()
        {
            ProjectRow = projectRow;
        }

        public Project_Row ProjectRow { get; }
    }
}
