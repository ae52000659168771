// GeneralNestingPreview: the general preview panel of a nesting that the base nesting manager docks (FormNestingManager.BuildColumndgvOptimizeCutting
// makes it, .25/.33 hand it the profiles, the nesting, its job and the rights, _Abstract_1 its display unit); in no part,
// written from those callers: it holds what they set and raises the two events they attach. No piece shows what it draws
// or how it converts units, so ChangeDisplayUnit throws.
using System;
using System.Windows.Forms;
using NormeLin.Base.Profile;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class GeneralNestingPreview : UserControl
    {
        /// <summary>Raised when a revision of the nesting is asked for from the panel.</summary>
        public event EventHandler CreateRevision;

        /// <summary>Raised when the panel changed the nesting's status.</summary>
        public event EventHandler NestingStatusChanged;

        public Profile_Table ProfileTable { get; set; }
        public OptimizeCuttingManager OptimizeCuttingManager { get; set; }
        public NestingType NestingType { get; set; }
        public NormeLin.Plm.Nesting.Nesting_Row NestingRow { get; set; }
        public Function Function { get; set; }
        public Fabjob_Row FabjobRow { get; set; }

        public void ChangeDisplayUnit(Unite displayUnit)
        {
            throw new NotImplementedException("GeneralNestingPreview.ChangeDisplayUnit: no piece shows what the panel displays");
        }

    }
}
