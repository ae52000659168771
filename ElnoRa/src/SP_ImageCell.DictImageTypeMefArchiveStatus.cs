/*
 * Each method turns one CellValueInfo into a cell icon or image plus a tooltip, comparing its
 * StringValue or Value against fixed keys from cp.eab and passing the matching text through
 * TradWord. The methods share no state and only write into the agVar they receive, so the caller
 * chooses which one applies to a column. When no key matches, some methods clear Ico, Image or
 * ToolTipText, while others leave agVar exactly as it was. The last method is an instance method
 * because it calls SetTooltip and uses its result as the cell image.
 */
using ElnoRa.Properties;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System.Drawing;
using System.Linq.Expressions;
using System.Windows.Forms;
using static ValvoNia.Base.Traduction;
using ValvoNia.Base.TradCombos;
using Image = System.Drawing.Image;

namespace ElnoRa
{
    /// <summary>
    /// Cellule SuperTooltip Image
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        /// <summary>
        /// Matches StringValue against four archive-status keys. The first three build the tooltip
        /// from the keyword of the matching MefArchiveStatus member; the fourth uses a fixed text
        /// key. A value matching none of the keys leaves agVar unchanged.
        /// </summary>
        static void DictImageTypeMefArchiveStatus(CellValueInfo agVar)
        {
            MefArchiveStatus mefStatus = default;
            if (agVar.StringValue == cp.eab(10367))
            {
                // This branch fills Ico, whereas the next three branches fill Image.
                agVar.Ico = Resources._lock;
                agVar.ToolTipText = TradWord(GetTradEnumKeyWord(mefStatus = MefArchiveStatus.Created));
            }

            else if (agVar.StringValue == cp.eab(10353))
            {
                agVar.Image = Resources.Archivage_en_cours;
                agVar.ToolTipText = TradWord(GetTradEnumKeyWord(mefStatus = MefArchiveStatus.Archiving));
            }

            else if (agVar.StringValue == cp.eab(10355))
            {
                agVar.Image = Resources.Archivage_archive;
                agVar.ToolTipText = TradWord(GetTradEnumKeyWord(mefStatus = MefArchiveStatus.Archived));
            }

            else if (agVar.StringValue == cp.eab(10357))
            {
                mefStatus = MefArchiveStatus.Created;
                agVar.Image = Resources.Warning16x16.ToBitmap();
                // The tooltip comes from a fixed cp.eab key rather than an enum keyword, even
                // though mefStatus is set to Created on the line above.
                agVar.ToolTipText = TradWord(cp.eab(10359));
            }
        }

        /// <summary>
        /// Three keys map to their own icons, and any other value falls to the final branch,
        /// including an empty string. This method therefore always sets both Ico and ToolTipText.
        /// </summary>
        static void DictImageTypeStockType(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(10255))
            {
                agVar.Ico = StockTypeImage.Stock8StockNotManage16x16;
                agVar.ToolTipText = TradWord(cp.eab(10241));
            }
            else if (agVar.StringValue == cp.eab(10268))
            {
                agVar.Ico = StockTypeImage.Stock3StockChute16x16;
                agVar.ToolTipText = TradWord(cp.eab(10473));
            }
            else if (agVar.StringValue == cp.eab(10469))
            {
                agVar.Ico = Resources.PlateNesting;
                agVar.ToolTipText = TradWord(cp.eab(10471));
            }
            else
            {
                agVar.Ico = Resources.Riblon16x16;
                agVar.ToolTipText = TradWord(cp.eab(10484));
            }
        }

        /// <summary>
        /// Value goes through ToEnumType once per comparison, so a Barre value is converted twice.
        /// A result other than Tole or Barre leaves agVar unchanged.
        /// </summary>
        static void DictImageTypeNestingType(CellValueInfo agVar)
        {
            if (agVar.Value.ToEnumType<NestingType>() == NestingType.Tole)
            {
                agVar.Ico = Resources.PlateNesting;
                agVar.ToolTipText = TradWord(cp.eab(10369));
            }

            else if (agVar.Value.ToEnumType<NestingType>() == NestingType.Barre)
            {
                agVar.Ico = Resources.BeamNesting;
                agVar.ToolTipText = TradWord(cp.eab(12134));
            }
        }

        /// <summary>
        /// The pattern match fails on null or on any non-planningProjectState Value, so agVar is
        /// left as is. A state other than Plan, Warning or Error also leaves it unchanged.
        /// </summary>
        static void DictImageTypeState(CellValueInfo agVar)
        {
            if (agVar.Value is planningProjectState projectState)
            {
                if (projectState == planningProjectState.Plan)
                {
                    agVar.Ico = Resources.PlanningProjectStateOk;
                    agVar.ToolTipText = TradWord(cp.eab(12059));
                }

                else if (projectState == planningProjectState.Warning)
                {
                    agVar.Ico = Resources.PlanningProjectStateWarning;
                    agVar.ToolTipText = TradWord(cp.eab(12052));
                }

                else if (projectState == planningProjectState.Error)
                {
                    agVar.Ico = Resources.PlanningProjectStateError;
                    agVar.ToolTipText = TradWord(cp.eab(12274));
                }
            }
        }

        /// <summary>
        /// Unlike most methods here, a non-matching value clears the icon and sets an empty
        /// tooltip. The cell then shows nothing instead of keeping an earlier setting.
        /// </summary>
        static void DictImageTypeMarginValue(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(12185))
            {
                agVar.ToolTipText = TradWord(cp.eab(12008));
                agVar.Ico = Resources.Dimension_commerciale;
            }

            else
            {
                agVar.Ico = null;
                agVar.ToolTipText = "";
            }
        }

        /// <summary>
        /// This is a single-key method: only an exact match sets the error icon and tooltip, and
        /// any other value leaves agVar untouched.
        /// </summary>
        static void DictImageTypeNameError(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(11964))
            {
                agVar.Ico = Resources.Error16x16;
                agVar.ToolTipText = TradWord(cp.eab(11919));
            }
        }

        /// <summary>
        /// It sets the beam-nesting icon only for one key and leaves other values untouched.
        /// </summary>
        static void DictImageBeamNest(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(11631))
            {
                agVar.Ico = Resources.BeamNesting;
                agVar.ToolTipText = TradWord(cp.eab(21411));
            }
        }

        /// <summary>
        /// It sets the plate-nesting icon only for one key and leaves other values untouched.
        /// </summary>
        static void DictImagePlateNest(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(21438))
            {
                agVar.Ico = Resources.PlateNesting;
                agVar.ToolTipText = TradWord(cp.eab(20833));
            }
        }

        /// <summary>
        /// It sets the warning icon only for one key and leaves other values untouched.
        /// </summary>
        static void DictImageWarning16x16(CellValueInfo agVar)
        {
            if (agVar.StringValue == cp.eab(20839))
            {
                agVar.Ico = Resources.Warning16x16;
                agVar.ToolTipText = TradWord(cp.eab(20857));
            }
        }

        /// <summary>
        /// New, ToReport and ReportingInProgress fill Image, while the two processing states fill
        /// Ico. InProcessChecking and HaveToProcessCheck share tooltip key 20777 but use different
        /// icons. A CheckingState outside these five leaves agVar unchanged.
        /// </summary>
        static void DictionnaryImageCheckingState(CellValueInfo agVar)
        {
            if (agVar.Value is CheckingState checkingState)
            {
                if (checkingState == CheckingState.New)
                {
                    agVar.Image = Resources.PauseChecking_32;
                    agVar.ToolTipText = TradWord(cp.eab(20851));
                }

                else if (checkingState == CheckingState.ToReport)
                {
                    agVar.Image = Resources.RecordChecking_32;
                    agVar.ToolTipText = TradWord(cp.eab(20801));
                }

                else if (checkingState == CheckingState.InProcessChecking)
                {
                    agVar.Ico = Resources.SELECTION_PROCESS_Processing;
                    agVar.ToolTipText = TradWord(cp.eab(20777));
                }

                else if (checkingState == CheckingState.HaveToProcessCheck)
                {
                    agVar.Ico = Resources.SELECTION_PROCESS_Processingx16;
                    agVar.ToolTipText = TradWord(cp.eab(20777));
                }

                else if (checkingState == CheckingState.ReportingInProgress)
                {
                    agVar.Image = Resources.RecordChecking_32;
                    agVar.ToolTipText = TradWord(cp.eab(20985));
                }
            }
            else
            {
                // This branch is reached when Value is null or not a CheckingState, and it resets
                // all three display fields.
                agVar.Ico = null;
                agVar.Image = null;
                agVar.ToolTipText = "";
            }
        }

        /// <summary>
        /// An empty StringValue clears the icon and tooltip. One key gets the Userx16 icon. Every
        /// other non-empty value gets the User icon, with tooltip key 20595 for one key and
        /// otherwise the same key 20885 that the Userx16 branch uses.
        /// </summary>
        static void DictImageUser(CellValueInfo agVar)
        {
            if (agVar.StringValue == "")
            {
                agVar.Ico = null;
                agVar.ToolTipText = "";
            }
            else
            {
                if (agVar.StringValue == cp.eab(20881))
                {
                    agVar.Ico = Resources.Userx16;
                    agVar.ToolTipText = TradWord(cp.eab(20885));
                }
                else
                {
                    agVar.Ico = Resources.User;
                    if (agVar.StringValue == cp.eab(20588))
                    {
                        agVar.ToolTipText = TradWord(cp.eab(20595));
                    }
                    else
                    {
                        agVar.ToolTipText = TradWord(cp.eab(20885));
                    }
                }
            }
        }

        static void DictionnaryImageImprovedMachinableType(CellValueInfo agVar)
        {
            // StringValue is read once into a local and reused by every comparison below.
            var machinableType = agVar.StringValue;
            if (machinableType == cp.eab(22526))
            {
                // Returning here has the same effect on agVar as a value that matches none of the
                // five keys below: nothing is written.
                return;
            }

            if (machinableType == cp.eab(21838))
            {
                agVar.Ico = Resources.BeamNesting;
                agVar.ToolTipText = TradWord(cp.eab(21848));
            }
            else if (machinableType == cp.eab(21824))
            {
                agVar.Ico = Resources.PlateNesting;
                agVar.ToolTipText = TradWord(cp.eab(21846));
            }
            else if (machinableType == cp.eab(21826))
            {
                agVar.Ico = Resources.Workstation;
                agVar.ToolTipText = TradWord(cp.eab(21797));
            }
            else if (machinableType == cp.eab(21828))
            {
                agVar.Ico = Resources.Warning16x16;
                agVar.ToolTipText = TradWord(cp.eab(21821));
            }
            else if (machinableType == cp.eab(21830))
            {
                agVar.Ico = Resources.Parts;
                agVar.ToolTipText = TradWord(cp.eab(21815));
            }
        }

        /// <summary>
        /// Two keys map to the warning and error icons with their own tooltips. Any other value
        /// leaves agVar unchanged.
        /// </summary>
        static void DictionnaryImageSpecialMachinableType(CellValueInfo agVar)
        {
            var machinableType = agVar.StringValue;
            if (machinableType == cp.eab(21996))
            {
                agVar.Ico = Resources.Warning16x16;
                agVar.ToolTipText = TradWord(cp.eab(21986));
            }
            else if (machinableType == cp.eab(21998))
            {
                agVar.Ico = Resources.Error16x16;
                agVar.ToolTipText = TradWord(cp.eab(21965));
            }
        }

        /// <summary>
        /// This is an instance method because it relies on SetTooltip. A SuperTooltipInfo in Value
        /// becomes the cell image through SetTooltip's return value.
        /// </summary>
        void DictionnaryImageUrlSuperTootip(CellValueInfo agVar)
        {
            var superToolTip = agVar.Value as SuperTooltipInfo;
            if (superToolTip != null)
            {
                agVar.Image = SetTooltip(superToolTip);
            }
            else
            {
                // Without a SuperTooltipInfo, both Image and Ico are cleared, and SetTooltip is
                // still called with null. That call's return value is discarded.
                agVar.Image = null;
                agVar.Ico = null;
                SetTooltip(null);
            }
        }
    }
}
