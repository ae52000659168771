/*
 * Names two group macro placements and a linear-nesting item contract that raises property
 * changes, holds an editable nullable Delta, and links to its Cam3D row manager and nest-detail
 * row.
 */
using ValvoNia.Base.Enums;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using System.ComponentModel;

namespace NormeLin.Plm.OptimizeCuttingView.GroupMacro
{
    public enum GroupMacroType
    {
        MacroInside,
        MacroOutside
    }

    public interface IGroupMacroItem : ILinearNestingItem, INotifyPropertyChanged
    {
        int Id { get; }
        double? Delta { get; set; }
        void SetRetState(PartRetState retState);

        Cam3DPartRowManager GetManager();
        Nestdet_Row NestdetRow { get; }
    }
}
