using System;
using NormeLin.Plm.Nestdet;

namespace NormeLin.Plm.LinearAuto
{
    /// <summary>
    /// Checks and steps that the LinearNestingBarAuto pieces call and no piece holds: clt (a bar test of AddPartAuto), the per-face
    /// trusquin check checkValidPartAuto2, the laser feasibility pass IsValidPartAutoLaser, TreatItemAutoWhenShortCutAsSubBar and
    /// ComputeSmallPartFrontIndex. Their bodies did not come with the commit and nothing in the tree shows them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    public partial class LinearNestingBarAuto
    {
        private bool clt()
        {
            throw new NotSupportedException("LinearNestingBarAuto.clt: its body did not come with the commit");
        }

        private bool checkValidPartAuto2(HoleToolList partDiameters, HoleToolList sample, double max)
        {
            throw new NotSupportedException("LinearNestingBarAuto.checkValidPartAuto2: its body did not come with the commit");
        }

        private bool IsValidPartAutoLaser(PartAuto partAuto, bool inverted, bool isPopulateSample)
        {
            throw new NotSupportedException("LinearNestingBarAuto.IsValidPartAutoLaser: its body did not come with the commit");
        }

        private bool TreatItemAutoWhenShortCutAsSubBar()
        {
            throw new NotSupportedException("LinearNestingBarAuto.TreatItemAutoWhenShortCutAsSubBar: its body did not come with the commit");
        }

        private void ComputeSmallPartFrontIndex()
        {
            throw new NotSupportedException("LinearNestingBarAuto.ComputeSmallPartFrontIndex: its body did not come with the commit");
        }
    }
}
