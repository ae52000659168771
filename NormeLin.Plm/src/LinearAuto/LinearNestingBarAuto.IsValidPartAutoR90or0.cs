/*
 * Decides whether a part's hole diameters fit this bar's workstation by handing
 * checkValidPartAuto2 each face's diameter list, a hole-tool list only when a sample is being
 * populated, and a maximum for that face. checkValidPartAuto uses the TRU_MAX limits and
 * checkValidPartAutoV2 the DIA_MAX limits, and both return false at the first face that fails.
 * Inverting the part swaps which diameters are checked against the web limit and which against the
 * top-flange limit.
 */
using System;
using System.ComponentModel;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using Jalvavel.Fnc;

namespace NormeLin.Plm.LinearAuto
{
    public partial class LinearNestingBarAuto : ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, IDisposable, ICacheObject
    {
        // Name the R90/R0 pass of IsValidPartAutoCollection calls the trusquin check below by.
        private bool IsValidPartAutoR90or0(PartAuto partAuto, bool inverted, bool isPopulateSample) => checkValidPartAuto(partAuto, inverted, isPopulateSample);

        /// <summary>
        /// Faces are checked in the order back web, bottom flange, web slot, then top-flange slot,
        /// and a false from any check returns at once, so the faces after it are never evaluated.
        /// </summary>
        bool checkValidPartAuto(PartAuto dpImmute, bool inverted, bool isPopulateSample)
        {
            // A null part throws instead of returning false, so callers cannot mistake a missing
            // part for an invalid one.
            if (dpImmute == null)
                throw new ArgumentNullException("DataPartImmutable can't be null !");

            if (!checkValidPartAuto2(dpImmute.BradavanBackWebDiameters(_wsAuto.WsID),
                 (isPopulateSample ? holeTools4 : null),
                 _wsAuto.TRU_MAX_AME_ARRIERE))
                return false;

            if (!checkValidPartAuto2(dpImmute.BradavanBottomFlangeDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools3 : null),
                _wsAuto.TRU_MAX_AILE_INF))
                return false;

            // When inverted, the top-flange diameters are judged by the web limit, which here
            // comes from WsAutoInternalList rather than _wsAuto; for example, an inverted part's
            // top-flange holes are checked against TRU_MAX_AME.
            if (!checkValidPartAuto2(inverted ? dpImmute.BradavanTopFlangeDiameters(_wsAuto.WsID) :
                dpImmute.BradavanWebDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools1 : null),
                WsAutoInternalList.TRU_MAX_AME))
                return false;


            // This mirrors the swap above: an inverted part has its web diameters checked against
            // the top-flange limit.
            if (!checkValidPartAuto2(inverted ? dpImmute.BradavanWebDiameters(_wsAuto.WsID) :
                dpImmute.BradavanTopFlangeDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools2 : null),
                _wsAuto.TRU_MAX_AILE_SUP))
                return false;

            // everything seems fine..
            return true;

        }

        /// <summary>
        /// Follows the same face order and inversion rule as checkValidPartAuto and differs only in
        /// using the DIA_MAX limits.
        /// </summary>
        bool checkValidPartAutoV2(PartAuto dpImmute, bool inverted, bool isPopulateSample)
        {

            if (dpImmute == null)
                throw new ArgumentNullException("DataPartImmutable can't be null !");

            if (!checkValidPartAuto2(dpImmute.BradavanBackWebDiameters(_wsAuto.WsID),
                 (isPopulateSample ? holeTools4 : null),
                 _wsAuto.DIA_MAX_AME_ARRIERE))
                return false;

            if (!checkValidPartAuto2(dpImmute.BradavanBottomFlangeDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools3 : null),
                _wsAuto.DIA_MAX_AILE_INF))
                return false;

            // The web limit is read from WsAutoInternalList, while the other faces read theirs
            // from _wsAuto.
            if (!checkValidPartAuto2(inverted ? dpImmute.BradavanTopFlangeDiameters(_wsAuto.WsID) :
                dpImmute.BradavanWebDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools1 : null),
                WsAutoInternalList.DIA_MAX_AME))
                return false;


            if (!checkValidPartAuto2(inverted ? dpImmute.BradavanWebDiameters(_wsAuto.WsID) :
                dpImmute.BradavanTopFlangeDiameters(_wsAuto.WsID),
                (isPopulateSample ? holeTools2 : null),
                _wsAuto.DIA_MAX_AILE_SUP))
                return false;

            // everything seems fine..
            return true;

        }
    }
}
