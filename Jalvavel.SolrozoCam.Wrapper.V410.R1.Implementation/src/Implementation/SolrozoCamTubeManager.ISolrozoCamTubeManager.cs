/*
 * Three private nested helpers each pair a stored value with a predicate method that tests one
 * nest part or stock plate against it. The value must be set before the predicate is called, since
 * each method only compares against its field.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    using Actcut.ActcutModelManager;
    using Actcut.NestingManager;
    using Actcut.ResourceManager;
    using Actcut.SolidIdentifierManager;
    using Actcut.TubeModelManager;
    using Actcut.TubeNestingManager;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using ValvoNia.Base;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Implementation class for ISolrozoCamTubeManager interface
    /// </summary>
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        private sealed partial class at
        {
            /// <summary>
            /// True only when the part's Guid equals refTube.
            /// </summary>
            internal bool qz(NestPart nst) { return nst.Guid == this.refTube; }
        }

        private sealed class au
        {
            public int plmNestdetId;
            /// <summary>
            /// plmNestdetId defaults to 0, so an unassigned instance matches parts whose NestdetId
            /// is 0.
            /// </summary>
            internal bool ra(NestPart nst) { return nst.NestdetId == this.plmNestdetId; }
        }

        private sealed class av
        {
            public int formatId;
            /// <summary>
            /// Matches on plate Id equal to formatId.
            /// </summary>
            internal bool rb(StockPlate plate) { return plate.Id == formatId; }
        }
    }
}
