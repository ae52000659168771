/*
 * Sorts the parts of an assembly into three groups by the direction each part's axis takes in
 * assembly space, as one step of the CAM export. calculatePreciseCrossingType is the entry point.
 * It checks that a CAM model and a part list exist, calls getAssemblyAxis to rebuild three shared
 * id lists, and then, if any list holds a part, runs the laser-weld tests and the dictionary print
 * in a fixed order. getAssemblyAxis reads shared state on the Export instance: the part id list,
 * the per-part error flags, item ids and transforms, and three shared matrices. It writes only the
 * three lists, and everything after the grouping reads those lists, so they must be filled before
 * the tests run.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Cad.Cam3D;
using ValvoNia.UI.Cad;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Interfaces.Plm.NordaVan.Export;
using Jalvavel.Processes.Plm.Import;
using SX;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam {
    public partial class Export : IProjectExport, ILinkExport {
        #region Methoden
        private void calculatePreciseCrossingType() {
            // The debug entry is written before any check, so it appears even when the guards
            // below stop the run.
            Log.WriteLog(LogEventType.Debug, ConstantLangText._1_41__building_crosses, ConstantLangText._1_38__export__cam_fenrevex, "");
            //ermittle Ankreuzungsart exakt
            if (_cam3D != null && _partIdBradavan != null && _partIdBradavan.Count > 0) {
                // This must run before the list checks below, because it is what creates and fills
                // _partInOrderFromZ, _hiddenPartIds and _erroredPartIds.
                getAssemblyAxis();
                // getAssemblyAxis is guarded by the same condition as this method, so when it
                // returns here it has just assigned fresh lists. These null checks keep the steps
                // below from running on lists that were never created.
                if (_partInOrderFromZ != null && _hiddenPartIds != null &&
                    _erroredPartIds != null) {
                    // The tests run when at least one part was placed in one of the three groups.
                    // If every part was passed over by the checks in getAssemblyAxis, or matched
                    // no axis, all three lists are empty and nothing below runs.
                    if (_partInOrderFromZ.Count > 0 || _hiddenPartIds.Count > 0 || _erroredPartIds.Count > 0) {
                        // The three calls run in this order, and only after every part in
                        // _partIdBradavan has been through the grouping.
                        LaserWeldTest();
                        LaserWeldTestForFoldedStructure();
                        dfPrintDictionnaryParts();
                    }
                }
            }
        }
        #endregion

        #region Neue Methode
        /// <summary>
        /// This sorts each valid part into _partInOrderFromZ (front cross, aligned with X), _hiddenPartIds (back cross,
        /// aligned with Y) or _erroredPartIds (justify, aligned with Z). The sorting is based on the part's
        /// axis in assembly space.
        /// </summary>
        private void getAssemblyAxis() {
            // The entry is logged before the guard, so it is written even when no part gets
            // analysed.
            Log.WriteLog(LogEventType.Debug, ConstantLangText._1_41__building_crosses, ConstantLangText._1_45__construction_cuts, "");
            // When this guard fails, the three lists are not reassigned and keep whatever they
            // held before the call.
            if (_cam3D != null && _partIdBradavan != null && _partIdBradavan.Count > 0) {
                // New lists replace any left from an earlier call, so a repeated export does not
                // carry old ids forward into the groups.
                _partInOrderFromZ = new List<int>();
                _hiddenPartIds = new List<int>();
                _erroredPartIds = new List<int>();
                // Parts are added in the order of _partIdBradavan. A part appears at most once across _partInOrderFromZ, _hiddenPartIds
                // and _erroredPartIds, provided _partIdBradavan holds no duplicates.
                foreach (var partOid in _partIdBradavan) {
                    // A part is analysed only when it is flagged PartErrorType.None and has
                    // non-null entries in _progressiveItemIdDic and _transformationMatrixDic. The shared transforms _matRootManchAss, _matAssemblyMan and _matManToPre must
                    // also be set. Otherwise the part is passed over without a log entry and stays
                    // in no group.
                    if (_inputErrorDic != null)
                        if (_inputErrorDic.ContainsKey(partOid))
                            if (_inputErrorDic[partOid] == PartErrorType.None) {
                                // _progressiveItemIdDic and _transformationMatrixDic are read here
                                // without a null check of their own. Both must therefore exist
                                // whenever a part has an entry in _inputErrorDic flagged
                                // PartErrorType.None.
                                if (_progressiveItemIdDic.ContainsKey(partOid))
                                    if (_progressiveItemIdDic[partOid] != null)
                                        if (_transformationMatrixDic.ContainsKey(partOid))
                                            if (_transformationMatrixDic[partOid] != null)
                                                if (_matRootManchAss != null)
                                                    if (_matAssemblyMan != null)
                                                        if (_matManToPre != null) {
                                                            // Logged once for each part that passes every check,
                                                            // with the part id as the detail text.
                                                            Log.WriteLog(LogEventType.Debug, ConstantLangText._2_32__analize_part, ConstantLangText._1_45__construction_cuts, partOid.ToString());
                                                            // The part's local Z axis is taken as its assembly
                                                            // axis. It is carried through the part's own
                                                            // transform first, then _matRootManchAss, _matAssemblyMan and _matManToPre in that
                                                            // order. Swapping the order of these transforms
                                                            // gives a different direction whenever the matrices
                                                            // do not commute.
                                                            var finalAssemblyAxis = Vector3D.AxisZ;
                                                            // No return value is used from TransformBy, so the
                                                            // result of each call stays in finalAssemblyAxis and
                                                            // the next call builds on it.
                                                            finalAssemblyAxis.TransformBy(_transformationMatrixDic[partOid]);
                                                            finalAssemblyAxis.TransformBy(_matRootManchAss);
                                                            finalAssemblyAxis.TransformBy(_matAssemblyMan);
                                                            finalAssemblyAxis.TransformBy(_matManToPre);
                                                            // Normalizing gives the logged direction a length of
                                                            // one. The angle tests below depend only on the
                                                            // direction, not on the length.
                                                            finalAssemblyAxis.Normalize();
                                                            // A transform chain that collapses the vector to
                                                            // zero leaves it with no direction. Such a part gets
                                                            // no further log entry and is added to no group.
                                                            if (finalAssemblyAxis != null && finalAssemblyAxis.IsZero == false) {
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_42__currently_found,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    finalAssemblyAxis.ToString());

                                                                // Angle from the X axis to the part axis, with Y
                                                                // passed as the third axis, converted from radians
                                                                // to degrees. Its sign is never tested, only its
                                                                // magnitude and its distance from 180.
                                                                var angleXY = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisY));
                                                                // Distance of the raw angle from 180 degrees, taken
                                                                // before angleXY is rounded, so an axis pointing the
                                                                // opposite way meets the same tolerance. A raw angle
                                                                // of -172.4 gives |172.4 - 180| = 7.6, and 163 gives
                                                                // 17; both are under 20. A raw angle of 155 gives 25
                                                                // and fails.
                                                                var angleXYM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleXY) - 180),
                                                                        2, false);
                                                                // angleXY is overwritten by its own magnitude,
                                                                // rounded with two digits like its M180 value, so
                                                                // both values in each test below are rounded numbers
                                                                // compared against the strict limit of 20.
                                                                angleXY = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleXY), 2, false);
                                                                // The same pair is built for X with Z as the third
                                                                // axis. The X group needs both the XY pair and this
                                                                // XZ pair to pass.
                                                                var angleXZ = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisX,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisZ));
                                                                var angleXZM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleXZ) - 180),
                                                                        2, false);
                                                                angleXZ = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleXZ), 2, false);
                                                                // The Y pairs follow the X pattern, starting from
                                                                // the Y axis with X and then Z as the third axis.
                                                                var angleYX = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisY,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisX));
                                                                var angleYXM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleYX) - 180),
                                                                        2, false);
                                                                angleYX = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleYX), 2, false);
                                                                var angleYZ = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisY,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisZ));
                                                                var angleYZM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleYZ) - 180),
                                                                        2, false);
                                                                angleYZ = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleYZ), 2, false);
                                                                // The Z pairs start from the Z axis with X and then
                                                                // Y as the third axis. An axis lying exactly along
                                                                // +Z gives 0 for both raw Z angles, and one along -Z
                                                                // gives 0 for both M180 values.
                                                                var angleZX = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisZ,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisX));
                                                                var angleZXM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleZX) - 180),
                                                                        2, false);
                                                                angleZX = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleZX), 2, false);
                                                                var angleZY = Utility.RadiansToDegrees(Vector3D.AngleBetween(Vector3D.AxisZ,
                                                                    finalAssemblyAxis,
                                                                    Vector3D.AxisY));
                                                                var angleZYM180 =
                                                                    ValvoNia.Base.Tools.Math.Round(
                                                                        System.Math.Abs(System.Math.Abs(angleZY) - 180),
                                                                        2, false);
                                                                angleZY = ValvoNia.Base.Tools.Math.Round(System.Math.Abs(angleZY), 2, false);

                                                                // Twelve debug entries follow, one per value, in the
                                                                // order the values were computed. The XZ pair reuses
                                                                // the text keys of the XY pair, and the same holds
                                                                // for the Y and Z pairs, so the two entries under
                                                                // each key differ only by their position in the log.
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_36__x,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleXY.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_37__x_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleXYM180.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_36__x,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleXZ.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_37__x_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleXZM180.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_38__y,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleYX.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_39__y_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleYXM180.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_38__y,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleYZ.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_39__y_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleYZM180.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_40__z,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleZX.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_41__z_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleZXM180.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_40__z,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleZY.ToString());
                                                                Log.WriteLog(LogEventType.Debug,
                                                                    ConstantLangText._3_41__z_m_180,
                                                                    ConstantLangText._1_45__construction_cuts,
                                                                    angleZYM180.ToString());

                                                                // The first matching branch wins, so the X test
                                                                // takes precedence over Y and Y over Z. An axis that
                                                                // passes more than one test lands only in _partInOrderFromZ.
                                                                // Reordering these branches changes which group such
                                                                // a part joins.
                                                                if ((angleXY < 20 || angleXYM180 < 20) &&
                                                                    (angleXZ < 20 || angleXZM180 < 20)) {
                                                                    // The message is built from the text key, the
                                                                    // tolerance 20 and the front-cross key, so the log
                                                                    // records the limit the test on the axis used.
                                                                    Log.WriteLog(LogEventType.Debug,
                                                                        ConstantLangText._1_45__building_crosses +
                                                                        20 +
                                                                        ConstantLangText._1_47__front_cross,
                                                                        ConstantLangText._1_45__construction_cuts,
                                                                        "");
                                                                    // The axis lies within 20 degrees of plus or minus X
                                                                    // in both X pairs. An axis along -X, for example,
                                                                    // gives a raw angle of magnitude 180 against X, so
                                                                    // each M180 value is 0 and both tests pass.
                                                                    _partInOrderFromZ.Add(partOid);
                                                                } else if ((angleYX < 20 || angleYXM180 < 20) &&
                                                                    (angleYZ < 20 || angleYZM180 < 20)) {
                                                                    // Same message form as the X branch, with the
                                                                    // back-cross key in place of the front-cross key.
                                                                    Log.WriteLog(LogEventType.Debug,
                                                                        ConstantLangText._1_45__building_crosses +
                                                                        20 +
                                                                        ConstantLangText._1_48__back_cross,
                                                                        ConstantLangText._1_45__construction_cuts,
                                                                        "");
                                                                    // Reached only when the X test did not match and
                                                                    // both Y pairs lie within 20 degrees of plus or
                                                                    // minus Y.
                                                                    _hiddenPartIds.Add(partOid);
                                                                } else if ((angleZX < 20 || angleZXM180 < 20) &&
                                                                    (angleZY < 20 || angleZYM180 < 20)) {
                                                                    // Same message form as the two branches above, with
                                                                    // the justify-axis key.
                                                                    Log.WriteLog(LogEventType.Debug,
                                                                        ConstantLangText._1_45__building_crosses +
                                                                        20 +
                                                                        ConstantLangText._1_56__justify_axis,
                                                                        ConstantLangText._1_45__construction_cuts,
                                                                        "");
                                                                    // Reached only when neither the X test nor the Y
                                                                    // test matched and both Z pairs lie within 20
                                                                    // degrees of plus or minus Z. An axis along +Z, with
                                                                    // 0 for both Z angles, lands here once the earlier
                                                                    // tests have failed.
                                                                    _erroredPartIds.Add(partOid);
                                                                } else {
                                                                    // An axis tilted beyond the tolerance from every
                                                                    // coordinate axis is only logged. The part stays in
                                                                    // none of the three lists.
                                                                    Log.WriteLog(LogEventType.Debug
                                                                        ,
                                                                        ConstantLangText._1_45__not_assigned,
                                                                        ConstantLangText._1_45__construction_cuts,
                                                                        "");
                                                                }
                                                            }
                                                        }
                            }
                }
            }
        }
        #endregion
    }
}
