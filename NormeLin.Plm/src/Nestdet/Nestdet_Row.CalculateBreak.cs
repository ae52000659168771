/*
 * Derives and caches data for one nesting detail row and keeps bound views in step with it.
 * CalculateBreak reads the first part of the complete Cam3D project and flags front and back ends
 * that carry a matching macro. It then fills the cached end angles from the part's breaks, or from
 * partMacro haunch parameters, and rebuilds the break toolings from them. ComputeAlveolBeam scans
 * the manager's Cam macros for an evenly spaced run of positions and stores it as
 * alveolBeamDefinition. The rest fans out property notifications, turns NED_ERR flags into
 * translated error text and exposes the late-loading column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsPlateGap;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base.Tools;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;
using Math = System.Math;

namespace NormeLin.Plm.Nestdet
{
    public partial class Nestdet_Row : Nestdet_Base_Row, IReadOnlyPropertyObject, SOLVEVAN_ProgressMonitorRow, IDataErrorInfo, SOLVEVAN_Cam3DItem, IRatInfoInput, IHoleToolParam, SOLVEVAN_LateLoading
    {
        /// <summary>
        /// Works out the cut angles and break toolings at both ends of the part and stores them in
        /// cachedValue2/cachedValue3 (front) and cachedValue4/cachedValue5 (back), then breakTooling1/breakTooling2. breakStale is cleared at the end.
        /// </summary>
        private void CalculateBreak()
        {
            // For these three profile categories nothing is computed. breakStale is still cleared so the
            // work is not tried again.
            if ( PRF_CAT.ToString() == global::lm.iwe( 2055146 ) || PRF_CAT.ToString() == global::lm.iwe( 2055155 ) || PRF_CAT.ToString() == global::lm.iwe( 2055682 ) )
            {
                breakStale = false;
                return;
            }
            // Only the first part of the project structure is used. The Complete update level is
            // requested so that toolings, macros and breaks are available below.
            var part = GetManager().GetCam3D( Cam3DUpdateLevel.Complete ).ProjectStructure.Parts.GetFirst();
            if ( part == null )
            {
                // Without a part the method returns early and breakStale keeps its current value.
                return;
            }

            // boo1 and boo2 record whether the front or back end has a macro accepted by
            // GetDeltaForMacro. They are passed to the rebuilt toolings below and stay false when
            // WS_ID is DBNull.
            var boo1 = false;
            var boo2 = false;

            if ( WS_ID != DBNull.Value )
            {
                // The notches are fetched before the angles so the haunch branch below can write
                // into them. When WS_ID is DBNull, both toolings keep whatever they held before.
                breakTooling1 = GetLinearNestingBreakNotch( WS_ID.ToInt32(), PartMacroPosition.Front, part );
                breakTooling2 = GetLinearNestingBreakNotch( WS_ID.ToInt32(), PartMacroPosition.Back, part );

                var wsParam = ( ( Nestdet_Table )Table ).WsParamTable.FindPrimaryKey( WS_ID.ToInt32(), global::lm.iwe( 2104274 ) );
                // Macros are scanned only when a workstation parameter row exists and its WPM_N is
                // positive.
                if ( wsParam != null && wsParam.WPM_N.ToDouble() > 0 )
                {
                    if ( part.GetToolings().Macros != null )
                    {
                        foreach ( var macro in part.GetToolings().Macros )
                        {
                            var macroposition = macro.GetPosition();
                            // Macros with position None are skipped even when the table accepts
                            // their name.
                            if ( macroposition != PartMacroPosition.None && ( ( Nestdet_Table )Table ).GetDeltaForMacro( WS_ID.ToInt32(), macro.Name, part.GetProfile().GetProfileCategory() ) )
                            {
                                if ( macroposition == PartMacroPosition.Front )
                                {
                                    boo1 = true;

                                    if ( boo1 )
                                        continue;
                                }

                                if ( macroposition == PartMacroPosition.Back )
                                {
                                    boo2 = true;
                                }
                            }
                        }
                    }
                }
            }

            if ( part != null )
            {
                if ( part.GetToolings() != null && part.GetToolings().Count > 0 )
                {
                    var breaks = part.GetToolings().Breaks;
                    if ( breaks != null )
                    {
                        // Breaks take precedence over the haunch path. Each break overwrites the
                        // angles for its side, so the last break of a side wins, and an end
                        // without a break keeps its earlier cached angles.
                        foreach ( var par_break in breaks )
                        {
                            switch ( par_break.Side )
                            {
                                case PartBreakSide.Front:
                                    cachedValue2 = par_break.FlangeAngle;
                                    cachedValue3 = par_break.WebAngle;
                                    break;

                                case PartBreakSide.Back:
                                    cachedValue4 = par_break.FlangeAngle;
                                    cachedValue5 = par_break.WebAngle;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // The haunch path runs only when Breaks is null, BOO_HAUNCH is 1 and a
                        // partMacro is set.
                        if ( BOO_HAUNCH.ToInt32() == 1 && partMacro != null )
                        {
                            // The front web angle is the arctangent of the ratio of two partMacro
                            // parameters, in degrees. For example, 100 / 100 gives 45°.
                            cachedValue3 = Utility.RadiansToDegrees( Math.Atan( partMacro.Parameters[global::lm.iwe( 2104225 )].ToDouble() / partMacro.Parameters[global::lm.iwe( 2104227 )].ToDouble() ) );
                            // The back web angle is 90° minus an arctangent of two other
                            // parameters, or 0 when the first of them is not positive. For
                            // example, 50 / 100 gives atan 0.5 = 26.57°, so 63.43°.
                            cachedValue5 = ( partMacro.Parameters[global::lm.iwe( 2104229 )].ToDouble() > 0 ? 90.0 - Utility.RadiansToDegrees( Math.Atan( partMacro.Parameters[global::lm.iwe( 2104229 )].ToDouble() / partMacro.Parameters[global::lm.iwe( 2104231 )].ToDouble() ) ) : 0.0 );

                            // For these two macro names the ends are swapped and negated. For
                            // example, front 45 and back 63.43 become front -63.43 and back -45.
                            if ( partMacro.Name == global::lm.iwe( 2106551 ) || partMacro.Name == global::lm.iwe( 2106480 ) )
                            {
                                var swap = cachedValue3;
                                cachedValue3 = -cachedValue5;
                                cachedValue5 = -swap;
                            }
                            // The angles go into the current toolings. Those toolings are replaced
                            // below unless their type is Description or MacroMilling.
                            breakTooling1.WebAngle = cachedValue3;
                            breakTooling1.FlangeAngle = cachedValue2;
                            breakTooling2.FlangeAngle = cachedValue4;
                            breakTooling2.WebAngle = cachedValue5;
                        }
                    }
                }
            }

            var sMacroname = string.Empty;
            if ( part != null )
            {
                sMacroname = part.Name;
            }

            // Toolings of type Description or MacroMilling are kept as they are. Any other type is
            // rebuilt from the cached angles, whether a partMacro exists, the end flag and the
            // part name.
            if ( breakTooling1.Type != PartBreakType.Description && breakTooling1.Type != PartBreakType.MacroMilling )
            {
                breakTooling1 = new LinearNestingBreakTooling( cachedValue2, cachedValue3, partMacro != null, boo1, sMacroname );
            }

            if ( breakTooling2.Type != PartBreakType.Description && breakTooling2.Type != PartBreakType.MacroMilling )
            {
                breakTooling2 = new LinearNestingBreakTooling( cachedValue4, cachedValue5, partMacro != null, boo2, sMacroname );
            }

            // Reached only after both toolings are settled; the early return for a missing part
            // leaves the flag as it was.
            breakStale = false;
        }

        /// <summary>
        /// Returns the WS_NAM of the workstation row whose key is WS_ID. It returns null when the
        /// table is not a Nestdet_Table, has no WsTable, or has no such row.
        /// </summary>
        private object GetWorkstationName()
        {
            var table = Table as Nestdet_Table;
            if ( table != null )
            {
                if ( table.WsTable != null )
                {
                    var ws = table.WsTable.FindPrimaryKey( WS_ID );
                    if ( ws != null )
                    {
                        return ( ws.WS_NAM );
                    }
                }
            }
            return ( null );
        }

        private void ComputeAlveolBeam()
        {
            // The definition is reset first, so an unmatched profile or an irregular pattern
            // leaves it null.
            alveolBeamDefinition = null;
            if ( Param.AlveolarBeam.Trim() != string.Empty )
            {
                // This is a prefix match: the trimmed profile name must start with the trimmed
                // parameter value.
                if ( StringFunctions.SP_Substring( PRF_NAM.ToString().Trim(), 0, Param.AlveolarBeam.Trim().Length ) == Param.AlveolarBeam.Trim() )
                {
                    var currAngle = 0.0;
                    var tempPositions = new List<double>();

                    for ( var i = 0; i < GetManager().Cam.Macro.Count; i++ )
                    {
                        if ( GetManager().Cam.Macro[i].nom != global::lm.iwe( 2107702 ) )
                        {
                            continue;
                        }

                        // The first matching macro fixes currAngle. A later macro whose c differs
                        // by 0.05 or more clears the list but keeps currAngle, so only positions
                        // after the last mismatch survive. For example, c values 30, 30, 40, 30
                        // leave one position.
                        if ( currAngle == 0.0 || Math.Abs( GetManager().Cam.Macro[i].c - currAngle ) < 0.05 )
                        {
                            if ( currAngle == 0 )
                                currAngle = GetManager().Cam.Macro[i].c;

                            tempPositions.Add( GetManager().Cam.Macro[i].a );
                        }
                        else
                        {
                            tempPositions.Clear();
                            continue;
                        }
                    }

                    // At least two positions are needed to measure a spacing.
                    if ( tempPositions.Count > 1 )
                    {
                        var currDelta = -1.0;
                        tempPositions.Sort( ( x, y ) => x.CompareTo( y ) );
                        // After sorting, every gap must match the first within 0.05. Positions
                        // 100, 300 and 500 give a delta of 200, while 100, 300 and 550 differ by
                        // 50 and set the delta to -1.
                        for ( var j = 1; j < tempPositions.Count; j++ )
                        {
                            if ( j == 1 )
                                currDelta = tempPositions[j] - tempPositions[j - 1];
                            else
                            {
                                if ( Math.Abs( tempPositions[j] - tempPositions[j - 1] - currDelta ) > 0.05 )
                                {
                                    currDelta = -1;
                                    break;
                                }
                            }
                        }

                        // A positive delta excludes irregular runs and duplicated positions, which
                        // give a delta of 0.
                        if ( currDelta > 0 )
                        {
                            // The back position is measured from the piece end. For example, a
                            // PCE_LEN of 6000 with a last position of 5500 gives 500.
                            alveolBeamDefinition = new AlveolBeamDefinition()
                            {
                                AlveolBeamBackPosition = ( PCE_LEN.ToDouble() - tempPositions[tempPositions.Count - 1] ),
                                AlveoBeamDelta = currDelta,
                                AlveolBeamC = currAngle,
                                AlveolBeamFrontPosition = tempPositions[0]
                            };
                        }
                    }
                }
                // stateFlag is set whenever the parameter is non-empty, whether or not the profile
                // matched.
                stateFlag = true;
            }
        }

        protected override void NotifyPropertyChanged( string sProp )
        {
            // Each branch raises notifications for dependent properties. These calls re-enter this
            // method, so a dependent can cascade further; for example, two of them in turn raise a
            // third.
            if ( sProp == global::lm.iwe( 2107670 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107630 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107585 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107637 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107595 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107590 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107619 ) );

            }
            else if ( sProp == global::lm.iwe( 2107610 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107630 ) );
            }
            else if ( sProp == global::lm.iwe( 2107601 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107585 ) );
            }
            else if ( sProp == global::lm.iwe( 2107560 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107595 ) );
            }
            else if ( sProp == global::lm.iwe( 2107552 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107590 ) );
            }
            else if ( sProp == global::lm.iwe( 2107576 ) || sProp == global::lm.iwe( 2107630 ) || sProp == global::lm.iwe( 2107585 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107637 ) );
            }
            else if ( sProp == global::lm.iwe( 2107568 ) || sProp == global::lm.iwe( 2107574 ) || sProp == global::lm.iwe( 2107534 ) )
            {
                if ( sProp == global::lm.iwe( 2107568 ) )
                {
                    // For one property, WsId is copied into both authorisation objects before they
                    // are refreshed, so the refresh uses the new workstation.
                    GetItemAutorisation( false, NestingType.Nesting, null, false, false ).WsId = WS_ID.ToInt32();
                    GetItemAutorisation( true, NestingType.Nesting, null, false, false ).WsId = WS_ID.ToInt32();
                }

                GetItemAutorisation( false, NestingType.Nesting, null, false, false ).Refresh();
                GetItemAutorisation( true, NestingType.Nesting, null, false, false ).Refresh();

                NotifyPropertyChanged( global::lm.iwe( 2107630 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107585 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107637 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107595 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107590 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107619 ) );
            }
            else if ( sProp == global::lm.iwe( 2107525 ) )
            {
                NotifyPropertyChanged( global::lm.iwe( 2107541 ) );
                NotifyPropertyChanged( global::lm.iwe( 2107501 ) );
            }

            // One property is not forwarded to the base notification. bRaiseDataColumnChanged is
            // true only while that property is being notified and is reset to false by any other.
            if ( sProp != global::lm.iwe( 2107513 ) )
                base.NotifyPropertyChanged( sProp );

            var table = Table as Nestdet_Table;
            if ( table != null )
            {
                table.bRaiseDataColumnChanged = ( sProp == global::lm.iwe( 2107513 ) );
            }
        }

        public override bool IsLateLoadingProperty( string propertyName )
        {
            return ( propertyName == global::lm.iwe( 2108325 ) );
        }

        string IDataErrorInfo.Error { get { return ( ( IDataErrorInfo )this )[global::lm.iwe( 2108301 )]; } }
        /// <summary>
        /// Error delegates to the indexer for one column. The indexer returns null when NED_ERR is
        /// 0. Otherwise it appends one translated line per non-zero NestdetError flag set in
        /// NED_ERR, skipping flags with an empty key, so it is still null when no set flag has a
        /// translation.
        /// </summary>
        string IDataErrorInfo.this[string columnName] { get { if ( columnName == global::lm.iwe( 2108293 ) ) { if ( NED_ERR.ToInt32() == 0 ) return ( null ); string message = null; foreach ( var checkedNestedError in System.Enum.GetValues( typeof( NestdetError ) ) ) { var error = ( NestdetError )checkedNestedError; if ( error == 0 ) continue; if ( NED_ERR.ToEnumType<NestdetError>().HasFlag( error ) ) { var flagTrad = Traduction.GetTradEnumKeyWord( error ); if ( string.IsNullOrWhiteSpace( flagTrad ) ) continue; message += Traduction.TradWord( flagTrad ) + Environment.NewLine; } } return ( message ); } return ( null ); } }
        public ICam3DItem ToCam3D( params object[] args )
        {
            // The item carries only the row quantity and GUID; every id is set to -1.
            return ( new NestingPart() { NestingId = -1, DrawingId = -1, AssemblyId = -1, PartId = -1, Quantity = NED_QTY.ToInt32(), Guid = NED_GUID.ToString() } );
        }

        /// <summary>
        /// Raises change notifications for two properties.
        /// </summary>
        public void UpdateDisplayUnit()
        {
            NotifyPropertyChanged( global::lm.iwe( 2107946 ) );
            NotifyPropertyChanged( global::lm.iwe( 2108911 ) );
        }
        int IRatInfoInput.Id { get { return ( NED_ID.ToInt32() ); } }
        /// <summary>
        /// RatId is null when RAT_NED_ID is null or DBNull; otherwise it is converted to an int.
        /// </summary>
        int? IRatInfoInput.RatId { get { return ( RAT_NED_ID.IsNullOrDbNull() ? ( int? )null : RAT_NED_ID.ToInt32() ); } }

        /// <summary>
        /// A new list naming a single late-loading column is built on every get.
        /// </summary>
        public List<LateLoadingInfo> LateLoadingInfos
        {
            get
            {
                return ( new List<LateLoadingInfo>() {
                        new LateLoadingInfo() { ColumnName = global::lm.iwe( 2108836 ) }
                } );
            }
        }
        /// <summary>
        /// Raises a change for each late-loading column so bound views read the loaded value again.
        /// </summary>
        public void UpdateLateLoading()
        {
            foreach ( var checkedLateLoading in LateLoadingInfos )
                NotifyPropertyChanged( checkedLateLoading.ColumnName );
        }

        public string LateLoadingJoinExpression
        {
            get
            {
                // The join expression is a format string filled with the row's NED_ID.
                return ( string.Format( global::lm.iwe( 2108848 ), NED_ID ) );
            }
        }

        /// <summary>
        /// The comparison is strict. For example, PRF_A 10 against MCTH_THK 10.4 with a tolerance
        /// of 0.5 gives 0.4 &lt; 0.5, which is in tolerance, while a difference of exactly 0.5 is
        /// not.
        /// </summary>
        private bool IsThicknessInTolerance( WsPlateGap_Row row )
        {
            return (Math.Abs( PRF_A.ToDouble() - row.MCTH_THK.ToDouble() ) < Param.ProfileThicknessTolerance );
        }
    }
}
