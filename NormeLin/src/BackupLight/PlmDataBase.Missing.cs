using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ValvoNia.Base.Enums;

namespace NormeLin.BackupLight
{
    /// <summary>
    /// One database of the backup and duplicate tool (its server, name, base and backup folders) and the copy and clean-up
    /// steps run on it. The class did not come with the commit, nor the schema queries it runs (PlmServerOrm), so nothing
    /// shows which rows and settings it reads and writes: each member throws.
    /// </summary>
    public partial class PlmDataBase
    {
        /// <summary>Opens the database <paramref name="name"/> of <paramref name="server"/>; <paramref name="failed"/> is true where it cannot be used.</summary>
        public PlmDataBase(PlmServer server, string name, out bool failed)
        {
            throw new NotSupportedException("PlmDataBase: the class did not come with the commit");
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public PlmServer Server => throw new NotSupportedException("PlmDataBase.Server: the class did not come with the commit");

        public string Name => throw new NotSupportedException("PlmDataBase.Name: the class did not come with the commit");

        public string BaseFolder => throw new NotSupportedException("PlmDataBase.BaseFolder: the class did not come with the commit");

        public string BackupFolder => throw new NotSupportedException("PlmDataBase.BackupFolder: the class did not come with the commit");

        public void SetDataBaseFolder(string folder) => throw new NotSupportedException("PlmDataBase.SetDataBaseFolder: the class did not come with the commit");

        public void RelocatePath(string folder) => throw new NotSupportedException("PlmDataBase.RelocatePath: the class did not come with the commit");

        public void CopyBaseConf(PlmDataBase source, bool sameBaseFolder) => throw new NotSupportedException("PlmDataBase.CopyBaseConf: the class did not come with the commit");

        public void CopyProjects(PlmDataBase source, List<string> projects) => throw new NotSupportedException("PlmDataBase.CopyProjects: the class did not come with the commit");

        public void CopyFabJobs(PlmDataBase source, List<string> fabJobs) => throw new NotSupportedException("PlmDataBase.CopyFabJobs: the class did not come with the commit");

        public void CopyBaseConf(PlmDataBase source, bool sameBaseFolder, Action<LogEventType, string, string> log) => throw new NotSupportedException("PlmDataBase.CopyBaseConf: the class did not come with the commit");

        public void CopyProjects(PlmDataBase source, List<string> projects, Action<LogEventType, string, string> log) => throw new NotSupportedException("PlmDataBase.CopyProjects: the class did not come with the commit");

        public void CopyFabJobs(PlmDataBase source, List<string> fabJobs, Action<LogEventType, string, string> log) => throw new NotSupportedException("PlmDataBase.CopyFabJobs: the class did not come with the commit");

        public void CopyFeedback(PlmDataBase source, List<string> fabJobs, Action<LogEventType, string, string> log) => throw new NotSupportedException("PlmDataBase.CopyFeedback: the class did not come with the commit");

        public DataTable GetFabjob() => throw new NotSupportedException("PlmDataBase.GetFabjob: the class did not come with the commit");

        public DataTable GetNesting() => throw new NotSupportedException("PlmDataBase.GetNesting: the class did not come with the commit");

        public DataTable GetProject() => throw new NotSupportedException("PlmDataBase.GetProject: the class did not come with the commit");

        public void TryDeleteSubAss(PlmDataBase source) => throw new NotSupportedException("PlmDataBase.TryDeleteSubAss: the class did not come with the commit");

        public void DeletePART_GRAPHICS(PlmDataBase source) => throw new NotSupportedException("PlmDataBase.DeletePART_GRAPHICS: the class did not come with the commit");

        public void DeleteUselessContract(PlmDataBase source) => throw new NotSupportedException("PlmDataBase.DeleteUselessContract: the class did not come with the commit");
    }
}
