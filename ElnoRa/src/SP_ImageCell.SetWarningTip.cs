/*
 * Fills in the icon, image and tooltip text of a CellValueInfo from the cell's raw value, with one
 * private setter for each kind of column. Warning and attention setters build a SuperTooltipInfo
 * and store the result of SetTooltip in cell.Image. The other setters choose a resource bitmap for
 * cell.Ico and a TradWord-translated label for cell.ToolTipText. Each setter reads the value,
 * compares it with keys from cp.eab or with small integers, and writes only to the cell it is
 * given.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base;
using ElnoRa.Properties;

namespace ElnoRa
{
	public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
	{
		private void SetWarningTip(SP_ImageCell.CellValueInfo cell)
		{
			// The lookup key comes from the HeaderText of an existing SuperTooltipInfo, otherwise
			// from the cell's text. An existing object is reused, so its other settings carry over
			// into the new tooltip.
			string text = null;
			SuperTooltipInfo superTooltipInfo = cell.Value as SuperTooltipInfo;
			if (superTooltipInfo != null)
			{
				text = superTooltipInfo.HeaderText;
			}
			else
			{
				text = cell.StringValue;
				superTooltipInfo = new SuperTooltipInfo();
			}
			superTooltipInfo.HeaderVisible = true;
			// Shared header prefix. Each matched branch adds its own translated suffix to it.
			string str = cp.eab(21934).TradWord() + cp.eab(21916);
			// If no key matches, TipType and HeaderText stay as they were: the reused object's own
			// header, or a fresh instance's defaults. SetTooltip is still called.
			if (text == cp.eab(21608))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.WarningReinforces;
				superTooltipInfo.HeaderText = str + cp.eab(21603).TradWord();
			}
			else if (text == cp.eab(21757))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.WarningReinforces_Parts;
				superTooltipInfo.HeaderText = str + cp.eab(21726).TradWord();
			}
			else if (text == cp.eab(21646))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.Cutting;
				superTooltipInfo.HeaderText = str + cp.eab(21632).TradWord();
			}
			else if (text == cp.eab(21661))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.Welding;
				superTooltipInfo.HeaderText = str + cp.eab(21663).TradWord();
			}
			cell.Image = this.SetTooltip(superTooltipInfo);
		}

		private void SetAttentionTip(SP_ImageCell.CellValueInfo cell)
		{
			// Always starts from a new SuperTooltipInfo, unlike SetWarningTip. It matches only on
			// StringValue and ignores any tooltip object held in cell.Value.
			SuperTooltipInfo superTooltipInfo = new SuperTooltipInfo();
			superTooltipInfo.HeaderVisible = true;
			string str = cp.eab(22796).TradWord() + cp.eab(22787);
			if (cell.StringValue == cp.eab(23350))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.Attention;
				superTooltipInfo.HeaderText = str + cp.eab(22788).TradWord();
			}
			else if (cell.StringValue == cp.eab(23023))
			{
				superTooltipInfo.TipType = ValvoNia.Base.Controls.SuperTooltipInfo.TooltipType.Critique;
				superTooltipInfo.HeaderText = str + cp.eab(24382).TradWord();
			}
			cell.Image = this.SetTooltip(superTooltipInfo);
		}

		private void SetLanguageIcon(SP_ImageCell.CellValueInfo cell)
		{
			// A null or DBNull value returns at once, leaving the existing Ico and ToolTipText
			// untouched.
			if (ObjectExtensions.IsNullOrDbNull(cell.StringValue))
			{
				return;
			}
			// Set before the switch, so even a code with no flag still gets this tooltip while its
			// icon is cleared.
			cell.ToolTipText = cp.eab(24551).TradWord();
			// The text becomes the numeric Langue code through the ToInt32 extension, called with
			// 0. Any value not listed, including undefined numbers, reaches default and clears the
			// icon.
			switch ((Langue)cell.StringValue.ToInt32(0))
			{
			default:
				cell.Ico = null;
				break;
			case Langue.FRANCAIS:
				cell.Ico = LanguageImage.France16x16;
				break;
			case Langue.ANGLAIS:
				cell.Ico = LanguageImage.UnitedKingdom16x16;
				break;
			case Langue.ITALIEN:
				cell.Ico = LanguageImage.Italy16x16;
				break;
			case Langue.ALLEMAND:
				cell.Ico = LanguageImage.Germany16x16;
				break;
			case Langue.ESPAGNOL:
				cell.Ico = LanguageImage.Spain16x16;
				break;
			case Langue.HOLLANDAIS:
				cell.Ico = LanguageImage.Netherlands16x16;
				break;
			case Langue.PORTUGAIS:
				cell.Ico = LanguageImage.Portugal16x16;
				break;
			case Langue.RUSSE:
				cell.Ico = LanguageImage.Russia16x16;
				break;
			case Langue.ANGLAIS_US:
				cell.Ico = LanguageImage.UnitedStates16x16;
				break;
			case Langue.CHINOIS:
				cell.Ico = LanguageImage.China16x16;
				break;
			case Langue.POLONAIS:
				cell.Ico = LanguageImage.Poland16x16;
				break;
			case Langue.COREEN:
				cell.Ico = LanguageImage.Korea16x16;
				break;
			case Langue.TURQUE:
				cell.Ico = LanguageImage.Turkish16x16;
				break;
			case Langue.JAPONAIS:
				cell.Ico = LanguageImage.Japan16x16;
				break;
			// Traditional Chinese shares the China flag with CHINOIS, so the two can't be told
			// apart by icon.
			case Langue.CHINOIS_TRADITION:
				cell.Ico = LanguageImage.China16x16;
				break;
			}
		}

		private static void SetInformationSourceIcon(SP_ImageCell.CellValueInfo cell)
		{
			// IsDefined with an int checks the numeric value. Text the extension can't turn into a
			// defined member clears the cell and returns.
			int intValue = cell.StringValue.ToInt32(-1);
			if (!Enum.IsDefined(typeof(InformationSourceType), intValue))
			{
				cell.Ico = null;
				cell.ToolTipText = "";
				return;
			}
			InformationSourceType informationSourceType;
			// Only reached for a defined number, so TryParse reads the same numeric string into
			// the matching member.
			Enum.TryParse<InformationSourceType>(cell.StringValue, out informationSourceType);
			if (informationSourceType == InformationSourceType.Automatic)
			{
				cell.Ico = Resources.DataTypeAutomatic;
				cell.ToolTipText = cp.eab(24486).TradWord();
				return;
			}
			// Only Automatic and Manual have icons. Any other defined member clears both fields.
			if (informationSourceType != InformationSourceType.Manual)
			{
				cell.Ico = null;
				cell.ToolTipText = "";
				return;
			}
			cell.Ico = Resources.DataTypeManual;
			cell.ToolTipText = cp.eab(24475).TradWord();
		}

		private static void SetNestingTypeIcon(SP_ImageCell.CellValueInfo cell)
		{
			// There is no reset here. When none of the three keys matches, the cell keeps whatever
			// Ico and ToolTipText it already had.
			if (cell.StringValue == cp.eab(24466))
			{
				cell.ToolTipText = cp.eab(24160).TradWord();
				cell.Ico = Resources.BeamNesting;
				return;
			}
			if (cell.StringValue == cp.eab(24166))
			{
				cell.Ico = Resources.PackingCut;
				cell.ToolTipText = cp.eab(24184).TradWord();
				return;
			}
			if (cell.StringValue == cp.eab(24188))
			{
				cell.Ico = Resources.LISTS_TABS___Part_Component;
				cell.ToolTipText = cp.eab(24190).TradWord();
			}
		}

		private static void SetAttachmentIcon(SP_ImageCell.CellValueInfo cell)
		{
			// Both fields are cleared first, so the later += acts as a plain assignment, and
			// unmatched values end up blank.
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// Convert.ToInt32 throws a FormatException on non-numeric text. Only 1 (small
			// paperclip) and 10 (32x32 paperclip) show an icon, and both use the same tooltip.
			int num = Convert.ToInt32(cell.StringValue);
			if (num != 1)
			{
				if (num == 10)
				{
					cell.Ico = Resources.Paperclip32x32;
					cell.ToolTipText += cp.eab(24093).TradWord();
				}
				return;
			}
			cell.Ico = Resources.Paperclip;
			cell.ToolTipText += cp.eab(24093).TradWord();
		}

		private static void SetFeedbackIcon(SP_ImageCell.CellValueInfo cell)
		{
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// Only the value 1 shows the feedback icon. Every other number leaves the cell blank.
			if (Convert.ToInt32(cell.StringValue) == 1)
			{
				cell.Ico = Resources.Feedback;
				cell.ToolTipText += cp.eab(24294).TradWord();
			}
		}

		private static void SetBlueprintIcon(SP_ImageCell.CellValueInfo cell)
		{
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// Any text that is not blank counts as having a blueprint. The content itself is never
			// checked.
			if (!string.IsNullOrWhiteSpace(cell.StringValue))
			{
				cell.Ico = Resources.blueprint16;
				cell.ToolTipText += cp.eab(24285).TradWord();
			}
		}

		private static void SetBlueprintEventIcon(SP_ImageCell.CellValueInfo cell)
		{
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// Enum.Parse accepts a member name or a number and throws on unrecognised text. A
			// number with no member falls to default and leaves the cell cleared.
			switch ((BlueprintEventProcess)Enum.Parse(typeof(BlueprintEventProcess), cell.StringValue))
			{
			default:
				break;
			case BlueprintEventProcess.Import:
				cell.Ico = Resources.Import_fichier;
				cell.ToolTipText += cp.eab(24208).TradWord();
				break;
			case BlueprintEventProcess.User:
				cell.Ico = Resources.Userx16;
				cell.ToolTipText += cp.eab(23932).TradWord();
				break;
			case BlueprintEventProcess.Delivered:
				cell.Ico = Resources.Delivered16x16;
				cell.ToolTipText += cp.eab(23840).TradWord();
				break;
			}
		}

		private static void SetNestingIcon(SP_ImageCell.CellValueInfo cell)
		{
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// Codes 1 to 3 choose beam, plate or MEB_MET nesting. Any other number stays blank,
			// which the default case sets once more.
			switch (Convert.ToInt32(cell.StringValue))
			{
			default:
				cell.Ico = null;
				break;
			case 1:
				cell.Ico = Resources.BeamNesting;
				cell.ToolTipText += cp.eab(23836).TradWord();
				break;
			case 2:
				cell.Ico = Resources.PlateNesting;
				cell.ToolTipText += cp.eab(24042).TradWord();
				break;
			case 3:
				cell.Ico = Resources.MEB_MET;
				cell.ToolTipText += cp.eab(24057).TradWord();
				break;
			}
		}

		private static void SetSymmetryIcon(SP_ImageCell.CellValueInfo cell)
		{
			cell.Ico = null;
			cell.ToolTipText = string.Empty;
			// The value is converted again for each test, but it is one integer, so at most one
			// branch runs. For example, 2 sets only the Y-symmetry icon and its tooltip, and
			// values outside 0 to 3 stay cleared.
			if (Convert.ToInt32(cell.StringValue) == 0)
			{
				cell.Ico = Resources.LISTS_TABS_Normal_part;
				cell.ToolTipText += cp.eab(23970).TradWord();
			}
			if (Convert.ToInt32(cell.StringValue) == 1)
			{
				cell.Ico = Resources.LISTS_TABS_Part_with_X_symetry;
				cell.ToolTipText += cp.eab(23995).TradWord();
			}
			if (Convert.ToInt32(cell.StringValue) == 2)
			{
				cell.Ico = Resources.LISTS_TABS_Part_with_Y_symetry;
				cell.ToolTipText += cp.eab(23988).TradWord();
			}
			if (Convert.ToInt32(cell.StringValue) == 3)
			{
				cell.Ico = Resources.LISTS_TABS_Part_with_rotation;
				cell.ToolTipText += cp.eab(23937).TradWord();
			}
		}
	}
}
