/*
 * Exposes one nesting bar to the cutting-optimization grid and to the linear-nesting interfaces,
 * mostly as properties that read and write straight through to nestBarRow, NestDorrevikRow and the
 * profile, material and treatment rows. BAR_INFO_ERROR and BAR_CHK build SuperTooltipInfo objects.
 * The first comes from three check delegates, the second from rows of the grugeage table, and both
 * return DBNull.Value when there is nothing to show. Many CNC values come back from fields held on
 * the instance. NbBarPacket works out the packet count and, as a side effect, can rewrite BAR_SP
 * and recompute the bar length. CheckStateEnabled decides whether BAR_CHK shows its tooltip, and
 * turning it off clears any stored check state.
 */
#region Using directives

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using NormeLin.Base;
using NormeLin.Plm;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using NormeLin.Plm.LinearNesting;
using System.Drawing;
using NormeLin.Base.Treatment;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.NestBar;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Controls;
using Math = System.Math;
#endregion

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// Runs three checks and merges their messages into one warning tooltip, which is rebuilt
        /// on every read. For example, if the first check returns (false, "A"), the second returns
        /// (true, "B") and the third returns a null message, the result has body "A", a newline,
        /// then "B", with type Validation. If no check returns a message, DBNull.Value comes back
        /// instead of a tooltip.
        /// </summary>
        public override object BAR_INFO_ERROR
        {
            get
            {
                bool error = false;
                string message;
                // The order of this list sets the order of the lines in the tooltip body.
                var delegates = new List<Func<(bool error, string message)>>
                {
                   CheckForPlanedPieces,
                   CheckForNonReadablePieces,
                   CheckForPiecesLengthOutOfRange
                };
                SuperTooltipInfo returnValue = null;
                foreach (var toInvoke in delegates)
                {
                    (error, message) = toInvoke();
                    // A check is skipped entirely when its message is null, even if it reports
                    // error as true.
                    if (message != null)
                    {
                        // The tooltip is created only when the first message arrives. It starts as
                        // Warning and uses a translated header.
                        if (returnValue == null)
                        {
                            returnValue = new SuperTooltipInfo();
                            returnValue.HeaderVisible = true;
                            returnValue.HeaderText = Traduction.TradWord("BarInfoErrorHeader");
                            returnValue.Size = new Size(0, 0);
                            returnValue.TipType = SuperTooltipInfo.TooltipType.Warning;
                        }
                        // Once any check reports an error, the type stays Validation; later checks
                        // that report no error do not set it back to Warning.
                        if (error)
                        {
                            returnValue.TipType = SuperTooltipInfo.TooltipType.Validation;
                        }
                        // A newline goes in only between messages. The first message is
                        // concatenated onto a null BodyText, so it becomes the body unchanged.
                        if (returnValue.BodyText != null)
                        {
                            returnValue.BodyText += Environment.NewLine;
                        }
                        returnValue.BodyText += message;
                    }
                }
                if (returnValue != null)
                {
                    return returnValue;
                }
                // DBNull.Value, not null, is what the property returns when there is no tooltip.
                return DBNull.Value;

            }
        }
        /// <summary>
        /// The check tooltip is built once and cached in superTooltipInfo, then reused on later reads.
        /// ClearCheckState is the only place shown that drops the check state, and it is called
        /// when checking is turned off.
        /// </summary>
        public override object BAR_CHK
        {
            get
            {
                // When checking is disabled, DBNull.Value is returned but the cached tooltip is
                // kept for the next time checking is enabled.
                if (CheckStateEnabled)
                {
                    if (superTooltipInfo == null)
                    {
                        superTooltipInfo = new SuperTooltipInfo();
                        // The header is the bar's stored check value as text, and the body starts
                        // empty so the separator test below can tell the first entry apart.
                        superTooltipInfo.HeaderText = nestBarRow.BAR_CHK.ToString();
                        superTooltipInfo.BodyText = string.Empty;
                        // Selects the grugeage rows for this bar from the table the view owns,
                        // using a filter expression.
                        NestBar_Pb_Grugeage_Row[] grugeageRows =
                            OptimizeCuttingViewTable.NestBarPbGrugeageTable.Select(
                                string.Format("NCST_2SIDE_2.LNest.False.Horizontal.199046", nestBarRow.BAR_ID));
                        int indexerPb_Grugeage = 0;
                        while (indexerPb_Grugeage < grugeageRows.Length)
                        {
                            NestBar_Pb_Grugeage_Row nbgr = grugeageRows[indexerPb_Grugeage];
                            // Entries after the first are separated by a blank line, that is two
                            // newlines.
                            if (superTooltipInfo.BodyText != string.Empty)
                            {
                                superTooltipInfo.BodyText += Environment.NewLine;
                                superTooltipInfo.BodyText += Environment.NewLine;
                            }
                            var lig_idt = default(string);
                            // The BAR_IDT prefix is looked up only when the grugeage row names a
                            // piece.
                            if (nbgr.PCE_ID.IsNullOrDbNull() == false)
                            {
                                // Every child is scanned with no early exit, so when several
                                // children share the PCE_ID, the last one's BAR_IDT is used. Both
                                // sides are converted with ToInt32(0), so unconvertible IDs
                                // compare as 0.
                                foreach (OptimizeCuttingItem LoopVariable in ChildRows)
                                {
                                    var oc = LoopVariable;
                                    if (oc.NestDetRow.PCE_ID.ToInt32(0) == nbgr.PCE_ID.ToInt32(0))
                                    {
                                        lig_idt = oc.BAR_IDT.ToString();
                                    }
                                }
                            }
                            string msg = nbgr.BPG_MESS.ToString();
                            // When a child matched, its BAR_IDT is placed straight before the
                            // message with no separator between them.
                            if (lig_idt != null)
                            {
                                superTooltipInfo.BodyText += lig_idt;
                            }
                            superTooltipInfo.BodyText += nbgr.BPG_MESS.ToString();
                            indexerPb_Grugeage += 1;
                        }
                    }
                    return superTooltipInfo;
                }
                return DBNull.Value;
            }
        }
        public override object BAR_LOCK
        {
            get
            {
                // BAR_EXPORT is read as a boolean that defaults to true. An exported or unreadable
                // value gives 0, and only an explicit false gives 1.
                if (nestBarRow.BAR_EXPORT.ToBoolean(true))
                {
                    return 0;
                }
                return 1;
            }
        }
        public override object ROW_ID
        {
            // The bar's BAR_ID serves as the grid row identifier.
            get { return nestBarRow.BAR_ID; }
        }
        public object BAR_THK
        {
            get { return nestBarRow.BAR_THK; }
        }
        public object BAR_NOTCH
        {
            get { return nestBarRow.BAR_NOTCH; }
        }
        public object BAR_SAWING_MACRO
        {
            get
            {
                return nestBarRow.BAR_SAWING_MACRO;
            }
        }
        /// <summary>
        /// These pass-through properties return the raw column value and write the given object
        /// into nestBarRow without converting it.
        /// </summary>
        public object BAR_SC
        {
            get
            {
                return nestBarRow.BAR_SC;
            }
            set
            {
                nestBarRow.BAR_SC = value;
            }
        }
        public object BAR_SL
        {
            get
            {
                return nestBarRow.BAR_SL;
            }
            set
            {
                nestBarRow.BAR_SL = value;
            }
        }
        public object BAR_SRS
        {
            get
            {
                return nestBarRow.BAR_SRS;
            }
            set
            {
                nestBarRow.BAR_SRS = value;
            }
        }
        public object BAR_SP
        {
            get
            {
                return nestBarRow.BAR_SP;
            }
            set
            {
                nestBarRow.BAR_SP = value;
            }
        }
        public object BAR_ASL
        {
            get
            {
                return nestBarRow.BAR_ASL;
            }
            set
            {
                nestBarRow.BAR_ASL = value;
            }
        }
        public object BAR_TEC
        {
            get
            {
                return nestBarRow.BAR_TEC;
            }
            set
            {
                nestBarRow.BAR_TEC = value;
            }
        }
        public object BAR_PRC
        {
            get
            {
                return nestBarRow.BAR_PRC;
            }
            set
            {
                nestBarRow.BAR_PRC = value;
            }
        }
        public override object BDN_ID
        {
            get
            {
                // Unlike STR_NAM and LOC_NAM below, this getter has no null check on
                // NestDorrevikRow.
                return NestDorrevikRow.BDN_ID;
            }
        }

        public object BAR_R90
        {
            get
            {
                // A null or DBNull BAR_R90 falls through to the same constant that is returned
                // when the trimmed stored text equals it. Any other stored value maps to the
                // second constant.
                if (!CompareFunctions.NullOrDbNull(nestBarRow.BAR_R90))
                {
                    if (nestBarRow.BAR_R90.ToString().Trim() != "NCST_2SIDE_2.LNest.False.Horizontal.198903")
                    {
                        return "NCST_2SIDE_2.LNest.False.Horizontal.198964";
                    }
                }
                return "NCST_2SIDE_2.LNest.False.Horizontal.198903";
            }
            set
            {
                // The value is stored only in the matching r90Value mode and when rotation is not
                // forced; otherwise the assignment is silently ignored.
                if (r90Value.ToString().Trim() == "NCST_2SIDE_2.LNest.False.Horizontal.199014")
                {
                    if (R90Forced == false)
                    {
                        // The incoming value is stored as an int, and becomes 0 when it cannot be
                        // converted.
                        nestBarRow.BAR_R90 = value.ToInt32(0);
                    }
                }
            }
        }
        public bool AllowR90
        {
            get
            {
                // Rotation is allowed only when allowR90Value converts to true and jbl is also
                // set. An unconvertible allowR90Value counts as false.
                return allowR90Value.ToBoolean(false) && jbl;
            }
        }
        public bool R90Forced
        {
            get
            {
                // Rotation is forced only for profiles in category D or L, and only when flag18 is
                // set.
                return flag18 && (ProfileCategorie == Profile_Category.D || ProfileCategorie == Profile_Category.L);
            }
        }
        public object BAR_RIB_MAX
        {
            get
            {
                return nestBarRow.BAR_RIB_MAX;
            }
        }

        public SplitT SplitT
        {
            get
            {
                return splitT;
            }
        }

        public bool NestingHaunch
        {
            get
            {
                return flag12;
            }
        }
        /// <summary>
        /// BarTime is a plain field with no change notification, unlike CncPacketWidth and
        /// CncPacketHeight.
        /// </summary>
        public double BarTime
        {
            get
            {
                return doubleValue20;
            }
            set
            {
                doubleValue20 = value;
            }
        }
        public BarState BAR_STATE
        {
            get
            {
                BarState returnValue = BarState.Normal;
                if (nestBarRow != null)
                {
                    // The state is read as an int from a named column of nestBarRow, with 0 when it
                    // cannot be converted. It is Normal when nestBarRow is null.
                    returnValue = (BarState)nestBarRow["NCST_2SIDE_2.LNest.False.Horizontal.198868"].ToInt32(0);
                }
                return returnValue;
            }
        }
        public object STR_NAM
        {
            get
            {
                // When the bar has a linked storage ID, the linked STR_NAM is shown; otherwise
                // NST_STR, the name stored on the nest row, is used. With no NestDorrevikRow the
                // result is DBNull.Value.
                if (NestDorrevikRow != null)
                {
                    if (NestDorrevikRow.STR_ID != DBNull.Value)
                    {
                        return NestDorrevikRow.STR_NAM;
                    }
                    return NestDorrevikRow.NST_STR;
                }
                return DBNull.Value;
            }
        }
        public object LOC_NAM
        {
            get
            {
                // Uses the same fallback as STR_NAM: LOC_NAM when LOC_ID is set, otherwise
                // NST_LOC, and DBNull.Value when there is no row.
                if (NestDorrevikRow != null)
                {
                    if (NestDorrevikRow.LOC_ID != DBNull.Value)
                    {
                        return NestDorrevikRow.LOC_NAM;
                    }
                    return NestDorrevikRow.NST_LOC;
                }
                return DBNull.Value;
            }
        }
        public object PRF_NAM
        {
            get
            {
                // The profile, material and treatment names each return DBNull.Value when their
                // source row is missing. The treatment name comes from the TRT_NOM column.
                if (profileRow != null)
                {
                    return profileRow.PRF_NAM;
                }
                return DBNull.Value;
            }
        }
        public object MAT_NAM
        {
            get
            {
                if (materialRow != null)
                {
                    return materialRow.MAT_NAM;
                }
                return DBNull.Value;
            }
        }
        public object TRT_NAM
        {
            get
            {
                if (treatmentRow != null)
                {
                    return treatmentRow.TRT_NOM;
                }
                return DBNull.Value;
            }
        }
        /// <summary>
        /// CNC values read as 0 when nestBarRow is null or the field cannot be converted.
        /// </summary>
        public double CNC_SP
        {
            get
            {
                if (nestBarRow != null)
                {
                    return nestBarRow.BAR_SP.ToDouble(0.0);
                }
                return 0;
            }
        }
        public double CNC_NOTCH_RUB
        {
            get
            {
                if (nestBarRow != null)
                {
                    return nestBarRow.BAR_RUB.ToDouble(0.0);
                }
                return 0;
            }
        }
        public double CNC_NOTCH_SBUT
        {
            get
            {
                if (nestBarRow != null)
                {
                    return nestBarRow.BAR_SBUT.ToDouble(0.0);
                }
                return 0;
            }
        }
        public double CNC_NOTCH_LUR
        {
            get
            {
                if (nestBarRow != null)
                {
                    return nestBarRow.BAR_LUR.ToDouble(0.0);
                }
                return 0;
            }
        }
        public double CNC_NOTCH_DMINSTZ
        {
            get
            {
                if (nestBarRow != null)
                {
                    return nestBarRow.BAR_DMINSTZ.ToDouble(0.0);
                }
                return 0;
            }
        }
        public int CNC_NOTCH_SUPN
        {
            get
            {
                if (nestBarRow != null)
                {
                    // This CNC value is read as an int, unlike the double-valued notch settings
                    // above it.
                    return nestBarRow.BAR_SUPN.ToInt32(0);
                }
                return 0;
            }
        }
        public MachineType CncMachineType
        {
            get
            {
                return machineType;
            }
        }
        public double CNC_NOTCH_GEN413
        {
            get
            {
                return doubleValue08;
            }
        }
        public bool CNC_NESTING_HAUNCH_SCRIBING
        {
            get
            {
                return flag13;
            }
        }
        public double CNC_NOTCH_GEN415
        {
            get
            {
                return doubleValue09;
            }
        }

        public double CNC_NOTCH_GEN157
        {
            get
            {
                return doubleValue10;
            }
        }

        public double CNC_NOTCH_GEN632
        {
            get
            {
                return doubleValue11;
            }
        }

        public double CNC_NOTCH_GEN023
        {
            get
            {
                return doubleValue12;
            }
        }

        public double CNC_NOTCH_GEN024
        {
            get
            {
                return doubleValue13;
            }
        }

        public double CNC_NOTCH_GEN367
        {
            get
            {
                return doubleValue14;
            }
        }

        public double CNC_NOTCH_GEN1352
        {
            get
            {
                return doubleValue15;
            }
        }

        public double CNC_NOTCH_GEN1353
        {
            get
            {
                return doubleValue16;
            }
        }

        public bool CNC_NOTCH_ANGLE_CUTTING
        {
            get
            {
                return flag14;
            }
        }

        public bool CNC_NOTCH_504PS
        {
            get
            {
                return flag15;
            }
        }

        public bool CNC_NOTCH_TIPOD
        {
            get
            {
                return flag16;
            }
        }

        public bool CncNotchNdif09
        {
            get
            {
                return flag17;
            }
        }

        public LinearNestingParameters LinearNestingParameters
        {
            get
            {
                return linearNestingParameters;
            }
        }
        public double CNC_DIST_MACRO_MILLING
        {
            get
            {
                // Unlike the CNC_NOTCH getters, there is no null check on nestBarRow here.
                return nestBarRow.BAR_DMINSTZ.ToDouble(0.0);
            }
            set
            {
                nestBarRow.BAR_DMINSTZ = value;
            }
        }
        public object BAR_LOC
        {
            get
            {
                // A plain pass-through to nestBarRow.BAR_LOC, with no null check.
                return nestBarRow.BAR_LOC;
            }
            set
            {
                nestBarRow.BAR_LOC = value;
            }
        }
        /// <summary>
        /// Packet count is 0 unless packet nesting is on, a profile is set, BAR_CTL is not 1, the
        /// packet list is non-empty, and every child piece passes the checks below; otherwise it is
        /// the last entry of intList.
        /// </summary>
        public int NbBarPacket
        {
            // Reading this property is not free of side effects. When the packet saw parameter
            // applies, it writes BAR_SP and recomputes the length. Once the bar stays valid, the
            // new BAR_SP remains in place after the read.
            get
            {
                var packet = 0;
                if (flag22)
                {
                    if (profileRow != null)
                    {
                        if (nestBarRow.BAR_CTL.ToInt32(0) != 1)
                        {
                            // The packet count taken is the last entry of intList, so an empty
                            // list always gives 0.
                            if (intList.Count > 0)
                            {
                                var packetOk = true;
                                var linearLig = default(LinearNestingBreakTooling);
                                foreach (OptimizeCuttingItem lig in childRows)
                                {
                                    // When DtPartOKForPacket is null, this test is skipped and the
                                    // piece is not rejected by it.
                                    if (optimizeCuttingViewTable.DtPartOKForPacket != null)
                                    {
                                        // A piece with no row in DtPartOKForPacket excludes the
                                        // whole bar from packets, and the loop stops there.
                                        if (optimizeCuttingViewTable.DtPartOKForPacket.Select("NCST_2SIDE_2.LNest.False.Horizontal.198822" + lig.NestDetRow.PCE_ID).Length == 0)
                                        {
                                            packetOk = false;
                                            break;
                                        }
                                    }
                                    linearLig = lig.FrontBreak;
                                    // Both front and back breaks must be square, with each angle
                                    // within 0.01 of zero. For example, a flange angle of 0.005
                                    // passes, while 0.02 rejects the bar.
                                    if ((Math.Abs(linearLig.FlangeAngle) > 0.01) || (Math.Abs(linearLig.WebAngle) > 0.01))
                                    {
                                        packetOk = false;
                                        break;
                                    }
                                    linearLig = lig.BackBreak;
                                    if ((Math.Abs(linearLig.FlangeAngle) > 0.01) || (Math.Abs(linearLig.WebAngle) > 0.01))
                                    {
                                        packetOk = false;
                                        break;
                                    }
                                    // With barUnit set, a piece that has a row in
                                    // DtPceUsiOtherCorrespo also excludes the bar from packets.
                                    if (barUnit)
                                    {
                                        if (optimizeCuttingViewTable.DtPceUsiOtherCorrespo.Select("NCST_2SIDE_2.LNest.False.Horizontal.198822" + lig.NestDetRow.PCE_ID.ToInt32(0)).Length > 0)
                                        {
                                            packetOk = false;
                                            break;
                                        }
                                    }
                                }
                                // A bar with no child pieces never gets a packet count, even
                                // though the loop above leaves packetOk true.
                                if (packetOk && childRows.Count > 0)
                                {
                                    // The packet saw parameter doubleValue19 replaces BAR_SP only when it is
                                    // above 0.01 and BAR_SP is not forced (BAR_FORC_PRM is 0).
                                    if (doubleValue19 > 0.01)
                                    {
                                        if (nestBarRow.BAR_FORC_PRM.ToInt32(0) == 0)
                                        {
                                            // The write happens inside a suspend scope on suspendManager, and
                                            // the length is recomputed after it with
                                            // ComputeLength.
                                            using (suspendManager.StartSuspend())
                                            {
                                                nestBarRow.BAR_SP = doubleValue19;
                                            }
                                            ComputeLength(false, false);
                                            // When the bar's remaining length goes negative with
                                            // the packet saw width, the packet is refused. BAR_SP
                                            // is reset to the workstation's numeric parameter for
                                            // this WS_ID, and the length is computed again.
                                            if (GetActiveRemain() < 0)
                                            {
                                                packetOk = false;
                                                using (suspendManager.StartSuspend())
                                                {
                                                    nestBarRow.BAR_SP = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "NCST_2SIDE_2.LNest.False.Horizontal.198798", WsParamType.Numeric);
                                                }
                                                ComputeLength(false, false);
                                            }
                                        }
                                    }
                                    if (packetOk)
                                    {
                                        // Only a bar that passed every test, and kept a
                                        // non-negative remaining length when the saw width was
                                        // swapped, gets the last intList entry.
                                        packet = intList[intList.Count - 1];
                                    }
                                }
                            }
                        }
                    }
                }
                return packet;
            }
        }
        public double CncPacketWidth
        {
            get
            {
                return doubleValue17;
            }
            private set
            {
                // Change notification is raised only when the new double differs exactly from the
                // stored one. Assigning an equal value does nothing.
                if (doubleValue17 != value)
                {
                    doubleValue17 = value;
                    OnPropertyChanged("NCST_2SIDE_2.LNest.False.Horizontal.200207");
                }
            }
        }
        public double CncPacketHeight
        {
            get
            {
                return doubleValue18;
            }
            private set
            {
                if (doubleValue18 != value)
                {
                    doubleValue18 = value;
                    OnPropertyChanged("NCST_2SIDE_2.LNest.False.Horizontal.201651");
                }
            }
        }

        public bool CncPacketImbU
        {
            get
            {
                return flag23;
            }
        }
        public bool CncPacketRect
        {
            get { return cncPacketRect; }
        }
        public NestBarCheckState CheckState
        {
            get
            {
                // BAR_CHK is converted to NestBarCheckState, and Normal is used when it cannot be
                // converted.
                return NestBarRow.BAR_CHK.ToEnumType(NestBarCheckState.Normal);
            }
        }
        public bool CheckStateEnabled
        {
            get
            {
                return flag32;
            }
            set
            {
                // Assigning the current value is a no-op. When checking is switched off and the
                // stored state is not Normal, ClearCheckState runs before flag32 changes.
                if (flag32 != value)
                {
                    if (value == false)
                    {
                        if (CheckState != NestBarCheckState.Normal)
                        {
                            ClearCheckState();
                        }
                    }
                    flag32 = value;
                }
            }
        }

        public bool TimeCalcEnable
        {
            get
            {
                return flag33;
            }
            private set
            {
                // Changes to this flag raise no property change notification, and only code inside
                // the class can set it.
                if (flag33 != value)
                {
                    flag33 = value;
                }
            }
        }
        public bool CanChangeUManagement
        {
            get
            {
                // Changing the U management is allowed exactly for the profiles that IsUProfile
                // accepts.
                return IsUProfile;
            }
        }
        public bool IsUProfile
        {
            get
            {
                // Categories U, u and V all count as U profiles, and every other category does
                // not.
                return ProfileCategorie == Profile_Category.U || ProfileCategorie == Profile_Category.u || ProfileCategorie == Profile_Category.V;
            }
        }
        public bool IsNotUProfile
        {
            get
            {
                return IsUProfile == false;
            }
        }
    }
}
