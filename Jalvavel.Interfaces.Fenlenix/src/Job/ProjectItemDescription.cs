/*
 * Immutable set of project, drawing, assembly, part and optional job names, trimmed on
 * construction and exposed read-only. The main constructor rejects blank required names. The copy
 * constructor and Copy duplicate an existing instance without checking again, because every
 * instance has already passed those checks.
 */
using System;
using System.Diagnostics;

namespace Jalvavel.Interfaces.Fenlenix.Job
{
    [DebuggerDisplay("ProjectName={this.ProjectName} DrawingName={this.DrawingName} AssemblyName={this.AssemblyName} PartName={this.PartName} JobName={this.JobName}]")]
    public class ProjectItemDescription
    {
        private string projectName;
        private string drawingName;
        private string assemblyName;
        private string partName;
        private string jobName;

        public string ProjectName => this.projectName;
        public string DrawingName => this.drawingName;
        public string AssemblyName => this.assemblyName;
        public string PartName => this.partName;
        public string JobName => this.jobName;

        public ProjectItemDescription (
              string projectName
            , string drawingName
            , string assemblyName
            , string partName
            , string jobName
        )
        {
            // IsNullOrWhiteSpace already covers null and empty, so a name of only spaces also
            // throws, as ArgumentNullException rather than ArgumentException.
            if ((string.IsNullOrEmpty(projectName) == true) || (string.IsNullOrWhiteSpace(projectName) == true))
                throw new ArgumentNullException("projectName");
            if ((string.IsNullOrEmpty(drawingName) == true) || (string.IsNullOrWhiteSpace(drawingName) == true))
                throw new ArgumentNullException("drawingName");
            if ((string.IsNullOrEmpty(assemblyName) == true) || (string.IsNullOrWhiteSpace(assemblyName) == true))
                throw new ArgumentNullException("assemblyName");
            if ((string.IsNullOrEmpty(partName) == true) || (string.IsNullOrWhiteSpace(partName) == true))
                throw new ArgumentNullException("partName");

            this.projectName = projectName.Trim();
            this.assemblyName = assemblyName.Trim();
            this.partName = partName.Trim();
            this.drawingName = drawingName.Trim();
            // The job name is optional and unchecked: null stays null, " J7 " becomes "J7", and a
            // whitespace-only name becomes an empty string.
            if (jobName != null)
                this.jobName = jobName.Trim();
        }

        public ProjectItemDescription (ProjectItemDescription projectItemDescription)
        {
            if (projectItemDescription == null)
                throw new ArgumentNullException("projectItemDescription");

            // Strings are immutable, so sharing the references with the source has the same effect
            // as copying them.
            this.projectName = projectItemDescription.ProjectName;
            this.assemblyName = projectItemDescription.AssemblyName;
            this.drawingName = projectItemDescription.DrawingName;
            this.jobName = projectItemDescription.JobName;
            this.partName = projectItemDescription.PartName;
        }

        public ProjectItemDescription Copy () { return new ProjectItemDescription(this); }
    }
}
