/*
 * Runs the plate nesting technos checker after copying values from typed arguments into shared
 * company and parameter state.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.DataChecker;
using Jalvavel.Processes.Plm.DataChecker.PlateNesting;
using Jalvavel.Processes.ProgramManager;
using Jalvavel.Processes.ProgramManager.Params;

namespace Jalvavel.Run.Runner
{
    public class PlateNestingTechnosCheckerRunner : BaseProcess<PlateNestingTechnosChecker>
    {
        public PlateNestingTechnosCheckerRunner()
            : base(RunProgramProcess.PlateNestingTechnosChecker)
        {}

        protected override PlateNestingTechnosChecker GetNewProcess()
        {
            return new PlateNestingTechnosChecker();
        }

        protected override void OnRun()
        {
            // Null or any other argument type skips this setup and goes straight to the base run.
            if (Args is PlateNestingTechnosCheckerArgs args)
            {
                CurrentCompany.ID = args.CompanyId;

                // A null list makes the comparison false, so nothing is read; listing
                // Version11xNot900 sets the app name to "ActVersion11xNot900".
                if (args.IgnoredActcutVersionList?.Count > 0)
                {
                    if (args.IgnoredActcutVersionList.Contains(ActcutVersion.Version11xNot900))
                        Param.PlateNestingAppName = $"Act{ActcutVersion.Version11xNot900}";
                }
            }

            // Called last, after any company ID and app name changes above have been made.
            base.OnRun();
        }
    }
}
