namespace Jalvavel.Processes.ProgramManager.Params
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;

    /// <summary>
    /// Argument set for checking the plate nesting technologies of a company.
    /// </summary>
    [Serializable]
    public class PlateNestingTechnosCheckerArgs : CheckerProcessArgs
    {
        private int _companyId;
        private List<ActcutVersion> _ignoredActcutVersionList;

        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        public List<ActcutVersion> IgnoredActcutVersionList
        {
            get { return _ignoredActcutVersionList; }
            set { _ignoredActcutVersionList = value; }
        }

        public PlateNestingTechnosCheckerArgs()
        {
            // Callers add the versions to ignore straight away.
            IgnoredActcutVersionList = new List<ActcutVersion>();
            ProcessType = RunProgramProcess.PlateNestingTechnosChecker;
        }
    }
}
