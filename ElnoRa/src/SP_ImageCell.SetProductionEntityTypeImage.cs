/*
 * Maps the value stored in a CellValueInfo to an icon and tooltip for SP_ImageCell, with one
 * private static method per kind of column. Each method reads StringValue or Value, converts it
 * with the ToInt32, ToBoolean or ToEnumType extensions, and writes Ico and ToolTipText back on
 * that same object, the only state any of them touches. Nine of the fifteen methods clear both
 * properties first, so a value with no mapping shows neither icon nor tooltip.
 * SetSubcontractTypeImage clears them only in its default branch. SetEmployeeMoodImage and
 * SetChamferImage always set an icon but never the tooltip, and SetErrorImage, SetMarkedImage and
 * SetThresholdImage write nothing when their test fails, leaving whatever the object already held.
 */
using System;
using System.Windows.Forms;
using ElnoRa.Enums;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums.Stock;
using Jalvavel.Processes.Api.Model.Enums;


namespace ElnoRa
{

    /// <summary>
    /// Représente une cellule portant a la fois un texte et une image
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        /// <summary>
        /// Fiber is tested before the switch and returns at once. Undefined, which is also the
        /// fallback for text that does not parse, and any member without a case leave the icon null
        /// and the tooltip empty.
        /// </summary>
        private static void SetProductionEntityTypeImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            ProductionEntityType b = a.StringValue.ToEnumType(ProductionEntityType.Undefined);
            if (b == ProductionEntityType.Fiber)
            {
                a.Ico = Resources.PDE_TYP_100_FBK_NOT_PLM;
                // Appending to the empty string set above gives just this text, as assigning
                // would.
                a.ToolTipText += cp.eab(23683).TradWord();
                return;
            }

            switch (b)
            {
                case ProductionEntityType.Bar:
                    {
                        a.Ico = Resources.PDE_TYP_1_BAR;
                        a.ToolTipText += cp.eab(23672).TradWord();
                        return;
                    }
                case ProductionEntityType.Part:
                    {
                        a.Ico = Resources.PDE_TYP_2_PART;
                        a.ToolTipText += cp.eab(23617).TradWord();
                        return;
                    }
                case ProductionEntityType.BarBundle:
                    {
                        a.Ico = Resources.PDE_TYP_3_BAR_BUNDLE;
                        a.ToolTipText += cp.eab(23723).TradWord();
                        return;
                    }
                case ProductionEntityType.StockItem:
                    {
                        a.Ico = Resources.PDE_TYP_4_STOCK_ITEM;
                        a.ToolTipText += cp.eab(23727).TradWord();
                        return;
                    }
                case ProductionEntityType.PartBundle:
                    {
                        a.Ico = Resources.PDE_TYP_5_PART_BUNDLE;
                        // PartBundle uses the same cp.eab(23723) text as BarBundle, so the two
                        // differ only by icon.
                        a.ToolTipText += cp.eab(23723).TradWord();
                        return;
                    }
                case ProductionEntityType.BarPack:
                    {
                        a.Ico = Resources.PDE_TYP_6_BAR_PACK;
                        a.ToolTipText += cp.eab(23733).TradWord();
                        return;
                    }
            }
        }

        private static void SetCheckResultImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // Text that does not parse, including null, falls back to 0 and shows the warning.
            if (a.StringValue.ToInt32(0) == 0)
            {
                a.ToolTipText = cp.eab(17267).TradWord();
                a.Ico = Resources.Warning16x16;
                return;
            }

            // StringValue is parsed a second time here. Any number other than 0 or 1 reaches
            // neither branch and keeps the cleared icon and tooltip.
            if (a.StringValue.ToInt32(0) == 1)
            {
                a.Ico = Resources.Ok16x16;
                a.ToolTipText = cp.eab(17219).TradWord();
            }
        }

        private static void SetTransmittalStatusImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // Null is passed as the fallback, so the HasValue test below sees no value for text
            // that does not become a TransmittalStatus, and nothing is shown.
            TransmittalStatus? b = a.StringValue.ToEnumType<TransmittalStatus?>((TransmittalStatus?)null);
            if (b.HasValue)
            {
                switch (b.Value)
                {
                    case TransmittalStatus.Preparation:
                    {
                        a.Ico = Resources.Ready16;
                        break;
                    }

                    case TransmittalStatus.Sent:
                    {
                        a.Ico = Resources.Sent16;
                        break;
                    }

                    case TransmittalStatus.Received:
                    {
                        a.Ico = Resources.Ok16;
                        break;
                    }

                    case TransmittalStatus.ReceivedWithRemarks:
                    {
                        a.Ico = Resources.Ko16;
                        break;
                    }

                    case TransmittalStatus.Aborted:
                    {
                        a.Ico = Resources.Aborted16;
                        break;
                    }
                }

                // The tooltip is set only when a case chose an icon, so a member without a case
                // shows no tooltip either. The text comes from GetTrad on the enum value, not from
                // cp.eab.
                if (a.Ico != null)
                {
                    a.ToolTipText = EnumExtensions.GetTrad(b.Value);
                }
            }
        }

        private static void SetTransmittalEntityTypeImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            TransmittalEntityType? b = a.StringValue.ToEnumType<TransmittalEntityType?>((TransmittalEntityType?)null);
            if (b.HasValue)
            {
                TransmittalEntityType e = b.Value;
                if (e == TransmittalEntityType.Assembly)
                {
                    a.Ico = Resources.Assembly16;
                }
                else if (e == TransmittalEntityType.Part)
                {
                    a.Ico = Resources.Part16;
                }

                // As in SetTransmittalStatusImage, any member other than Assembly or Part leaves
                // Ico null and therefore gets no tooltip.
                if (a.Ico != null)
                {
                    a.ToolTipText = EnumExtensions.GetTrad(b.Value);
                }
            }
        }

        private static void SetBlueprintHoldImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // The raw StringValue is compared with ==, an ordinal string comparison, against the
            // cp.eab(17155) result without TradWord. Any other text, null included, keeps the
            // cleared state.
            if (a.StringValue == cp.eab(17155))
            {
                a.Ico = Resources.BlueprintHold;
                a.ToolTipText = cp.eab(17385).TradWord();
            }
        }

        private static void SetButtonStateImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // Text that does not parse falls back to 0 and so shows the grey button. A value of 3
            // or more matches no branch and keeps the cleared state.
            if (a.StringValue.ToInt32(0) == 0)
            {
                a.Ico = Resources.Button_Grey32x32;
                a.ToolTipText = cp.eab(17380).TradWord();
                return;
            }

            if (a.StringValue.ToInt32(0) == 1)
            {
                a.ToolTipText = cp.eab(17396).TradWord();
                a.Ico = Resources.Button_Green32x32;
                return;
            }

            if (a.StringValue.ToInt32(0) == 2)
            {
                a.Ico = Resources.Button_Red32x32;
                a.ToolTipText = cp.eab(17347).TradWord();
            }
        }

        private static void SetValidationImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // Value 2 is tested before 0. Text that does not parse falls back to 0 and gets the
            // user icon, while 1 or any other number keeps the cleared state.
            if (a.StringValue.ToInt32(0) == 2)
            {
                a.Ico = Resources.Warning16x16;
                a.ToolTipText = cp.eab(17314).TradWord();
                return;
            }

            if (a.StringValue.ToInt32(0) == 0)
            {
                a.Ico = Resources.Userx16;
                a.ToolTipText = cp.eab(17335).TradWord();
            }
        }

        /// <summary>
        /// Nothing is cleared up front. Only the default branch resets Ico and ToolTipText, so each
        /// enum value either gets a full icon and tooltip or gets both cleared.
        /// </summary>
        private static void SetSubcontractTypeImage(CellValueInfo a)
        {
            switch (a.StringValue.ToEnumType<PartSubcontractType>())
            {
                case PartSubcontractType.Internal:
                {
                    a.Ico = Resources.SubInt_16;
                    a.ToolTipText = cp.eab(17001).TradWord();
                    break;
                }

                case PartSubcontractType.External:
                {
                    a.Ico = Resources.SubExt_16;
                    a.ToolTipText = cp.eab(17022).TradWord();
                    break;
                }

                case PartSubcontractType.Both:
                {
                    a.Ico = Resources.SubIntExt_16;
                    a.ToolTipText = cp.eab(16967).TradWord();
                    break;
                }

                default:
                {
                    a.Ico = null;
                    a.ToolTipText = string.Empty;
                    break;
                }
            }
        }

        private static void SetCutting3DFileStatusImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // StringValue is parsed again for each test. Undefined is checked first, so it keeps
            // its own icon even if its underlying value is the 0 tested next.
            if (a.StringValue.ToEnumType<Cutting3DFileStatus>() == Cutting3DFileStatus.Undefined)
            {
                a.Ico = Resources.FilSta__Unknown;
                a.ToolTipText = cp.eab(16953).TradWord();
                return;
            }

            // The cast compares the underlying number. This catches the member whose value is 0
            // whenever that member is not Undefined, which the test above already took.
            if ((int)a.StringValue.ToEnumType<Cutting3DFileStatus>() == 0)
            {
                a.Ico = Resources.FilSta_0Default;
                a.ToolTipText = cp.eab(16901).TradWord();
                return;
            }

            if (a.StringValue.ToEnumType<Cutting3DFileStatus>() == Cutting3DFileStatus.EntryFileAvailable)
            {
                a.Ico = Resources.FilSta_1Entry;
                a.ToolTipText = cp.eab(16600).TradWord();
                return;
            }

            if (a.StringValue.ToEnumType<Cutting3DFileStatus>() == Cutting3DFileStatus.ATDFileAvailable)
            {
                a.Ico = Resources.FilSta_2ATD;
                a.ToolTipText = cp.eab(16553).TradWord();
                return;
            }

            // A status outside the five tested cases returns with the icon and tooltip still
            // cleared.
            if (a.StringValue.ToEnumType<Cutting3DFileStatus>() == Cutting3DFileStatus.OutputFileAvailable)
            {
                a.Ico = Resources.FilSta_3Result;
                a.ToolTipText = cp.eab(16521).TradWord();
            }
        }

        private static void SetImportStatusImage(CellValueInfo a)
        {
            a.Ico = null;
            a.ToolTipText = string.Empty;
            // Every status other than Imported returns here with the cleared icon and tooltip, so
            // only Imported rows show the import icon.
            if (a.StringValue.ToEnumType<ImportStatus>() != ImportStatus.Imported)
            {
                return;
            }

            a.Ico = Resources.Import;
            a.ToolTipText = cp.eab(17957).TradWord();
        }

        private static void SetEmployeeMoodImage(CellValueInfo a)
        {
            // The tooltip is never assigned, so it keeps what the CellValueInfo held before. Every
            // mood not listed falls to the default icon, so an icon is always set.
            switch (a.StringValue.ToEnumType<EmployeeMood>())
            {
                case EmployeeMood.NotGood:
                {
                    a.Ico = Resources.EmployeeMoodHuffy;
                    break;
                }

                case EmployeeMood.Bad:
                {
                    a.Ico = Resources.EmployeeMoodBad;
                    break;
                }

                case EmployeeMood.Good:
                {
                    a.Ico = Resources.EmployeeMoodGood;
                    break;
                }

                case EmployeeMood.Happy:
                {
                    a.Ico = Resources.EmployeeMoodHappy;
                    break;
                }

                default:
                {
                    a.Ico = Resources.EmployeeMoodUndefined;
                    break;
                }
            }
        }

        private static void SetErrorImage(CellValueInfo a)
        {
            // On null or empty text the method returns without writing, keeping any earlier icon
            // and tooltip. Otherwise the tooltip is the stored text itself run through TradWord,
            // not a cp.eab result.
            if (!string.IsNullOrEmpty(a.StringValue))
            {
                a.Ico = Resources.Error16x16;
                a.ToolTipText = a.StringValue.TradWord();
            }
        }

        private static void SetChamferImage(CellValueInfo a)
        {
            // Text that does not parse falls back to 0. With the default branch, every value
            // outside 1 to 6 shows chanf_0, for example 7 or -1. The tooltip is never set.
            switch (a.StringValue.ToInt32(0))
            {
                case 0:
                {
                    a.Ico = Resources.chanf_0;
                    break;
                }

                case 1:
                {
                    a.Ico = Resources.chanf_1;
                    break;
                }

                case 2:
                {
                    a.Ico = Resources.chanf_2;
                    break;
                }

                case 3:
                {
                    a.Ico = Resources.chanf_3;
                    break;
                }

                case 4:
                {
                    a.Ico = Resources.chanf_4;
                    break;
                }

                case 5:
                {
                    a.Ico = Resources.chanf_5;
                    break;
                }

                case 6:
                {
                    a.Ico = Resources.chanf_6;
                    break;
                }

                default:
                {
                    a.Ico = Resources.chanf_0;
                    break;
                }
            }
        }

        private static void SetMarkedImage(CellValueInfo a)
        {
            // This reads Value rather than StringValue, and a value that cannot become a boolean
            // counts as false. False writes nothing, so an earlier icon and tooltip stay.
            if (a.Value.ToBoolean(false))
            {
                a.Ico = Resources.OkState;
                a.ToolTipText = cp.eab(18070).TradWord();
            }
        }

        private static void SetThresholdImage(CellValueInfo a)
        {
            // Like SetMarkedImage, only true writes the icon and tooltip, and false leaves both as
            // they were.
            if (a.Value.ToBoolean(false))
            {
                a.Ico = Resources.Thresholds;
                a.ToolTipText = cp.eab(17763).TradWord();
            }
        }
    }
}
