using System;

namespace Jalvavel.Migration
{
    /// <summary>
    /// Hands one line of a step's per-record report to the caller (the wizard writes it to its log).
    /// </summary>
    public delegate void messenger(string message);

    /// <summary>
    /// The migration's steps: each moves one kind of data from the old base (base folder) or the old feedback files (data
    /// folder) into the PLM database. The class did not come with the commit, and nothing in the tree shows how the old
    /// records map onto the PLM tables, so each step throws.
    /// </summary>
    public partial class Migration
    {
        public void Profile(string basePath, bool strict, out int done, out int failed, out int refused)
        {
            throw new NotSupportedException("Migration.Profile: its body did not come with the commit");
        }

        public void Material(string basePath, bool strict, out int done, out int failed, out int refused)
        {
            throw new NotSupportedException("Migration.Material: its body did not come with the commit");
        }

        public void Painting(string basePath, out int done, out int failed)
        {
            throw new NotSupportedException("Migration.Painting: its body did not come with the commit");
        }

        public void Treatment(string basePath, out int done, out int failed)
        {
            throw new NotSupportedException("Migration.Treatment: its body did not come with the commit");
        }

        public bool FlatStd(int companyId, string basePath)
        {
            throw new NotSupportedException("Migration.FlatStd: its body did not come with the commit");
        }

        public bool Tooling(int companyId, string basePath, bool profileGroups, bool standardTooling, out int unstack, out int grpUrg,
            out int grpEmpl, out int prfGrp, out int stdTooling, out int emplct)
        {
            throw new NotSupportedException("Migration.Tooling: its body did not come with the commit");
        }

        public void Feedback(int companyId, string dataPath, DateTime fromDate, out int done, out int failed, messenger messenger)
        {
            throw new NotSupportedException("Migration.Feedback: its body did not come with the commit");
        }

        public void Point(int companyId, string dataPath, DateTime fromDate, out int done, out int failed, messenger messenger)
        {
            throw new NotSupportedException("Migration.Point: its body did not come with the commit");
        }
    }
}
