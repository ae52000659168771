/*
 * Gives part actions the project composer and part functions, the part view table, a nullable
 * current level, items selected per PartActionMode, and display control through SuspendDisplay,
 * whose lock flag defaults to false, and RefreshDisplay.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.PartView;
using Jalvavel.Logic;
using System.Collections.Generic;


namespace Jalvavel.Processes.Plm.PartAction
{
    public interface IPartActionContext
    {
        Function FunctionProjectComposer { get; }
        Function FunctionPart { get; }

        List<object> GetSelectedItem(PartActionMode mode);
        Level? SelectedLevel { get; }
        PartView_Table PartViewTable { get; }
        bool SubAssemblyManagement { get; }
        int? NoImport { get; }

        void SuspendDisplay(bool lockSuspend = false);
        void RefreshDisplay();
    }
}
