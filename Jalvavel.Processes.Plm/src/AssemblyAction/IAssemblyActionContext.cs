/*
 * Gives assembly actions their inputs: the project composer and assembly functions, the selected
 * items and level, and the assembly view table.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.AssemblyView;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.AssemblyAction
{
    public interface IAssemblyActionContext
    {
        Function FunctionProjectComposer { get; }
        Function FunctionAssembly { get; }

        List<object> GetSelectedItem();
        Level SelectedLevel { get; }
        AssemblyView_Table AssemblyViewTable { get; }
    }
}
