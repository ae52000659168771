/*
 * Carries identifiers and names for a contract, project, drawing, assembly, part, phase and job,
 * plus TopNedId and ProjectType. Every property has a private setter and is assigned only in the
 * constructors, so values are fixed once an instance is built.
 */
namespace NormeLin.Plm.Nestdet
{
    public class RatInfo : IRatInfo
    {
        #region Properties

        public int TopNedId { get; private set; }

        public int ContractId { get; private set; }

        public string ContractName { get; private set; }

        public int ProjectId { get; private set; }

        public string ProjectName { get; private set; }

        public int ProjectType { get; private set; }

        public string DrawingName { get; private set; }

        public string AssemblyName { get; private set; }

        public string AssemblyCatName { get; private set; }

        public string PartName { get; private set; }

        public string PhaseName { get; private set; }

        public string JobName { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Stores every argument as given, without validation, so null names and zero or negative
        /// ids are kept.
        /// </summary>
        public RatInfo(
            int topNedId,
            int contractId,
            string contractName,
            int projectId,
            string projectName,
            int projectType,
            string drawingName,
            string assemblyName,
            string assemblyCatName,
            string partName,
            string phaseName,
            string jobName)
        {
            TopNedId = topNedId;

            ContractId = contractId;
            ContractName = contractName;

            ProjectId = projectId;
            ProjectName = projectName;
            ProjectType = projectType;

            DrawingName = drawingName;
            AssemblyName = assemblyName;
            AssemblyCatName = assemblyCatName;

            PartName = partName;
            PhaseName = phaseName;
            JobName = jobName;
        }

        /// <summary>
        /// Copy constructor that forwards each property to the main constructor. A null ratInfo
        /// throws NullReferenceException while the arguments are read, and the copy shares the same
        /// string instances.
        /// </summary>
        public RatInfo(RatInfo ratInfo)
            : this(
            ratInfo.TopNedId,
            ratInfo.ContractId,
            ratInfo.ContractName,
            ratInfo.ProjectId,
            ratInfo.ProjectName,
            ratInfo.ProjectType,
            ratInfo.DrawingName,
            ratInfo.AssemblyName,
            ratInfo.AssemblyCatName,
            ratInfo.PartName,
            ratInfo.PhaseName,
            ratInfo.JobName)
        {
        }

        #endregion
    }
}
