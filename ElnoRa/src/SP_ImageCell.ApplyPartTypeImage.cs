/*
 * Maps a grid cell's raw string value to an icon and a translated tooltip for the image columns of
 * SP_ImageCell, with one static method per column kind. Each method reads info.StringValue, and in
 * one case info.ColumnType, and leaves its result in info.Ico and info.ToolTipText instead of
 * returning a value. Most methods compare the value against fixed strings or small integers. The
 * package methods convert it to the PackageStatus enum, and the check method tests it as a set of
 * bit flags. Each tooltip fragment goes through Traduction.TradWord before display.
 */
using Traduction = ValvoNia.Base.Traduction;
using ElnoRa.Properties;
using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.Base.Enums;
using System;
using System.Windows.Forms;

namespace ElnoRa
{
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
	{
		/// <summary>
		/// Values "1" to "5" each select an icon and a tooltip, compared through int.ToString, so
		/// only plain digit strings match. Any other value, including null, keeps the existing Ico
		/// and only replaces the tooltip with a fallback text.
		/// </summary>
		private static void ApplyPartTypeImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == 1.ToString())
			{
				info.Ico = Resources.LISTS_TABS___Part_Component;
				info.ToolTipText = Traduction.TradWord("Composant");
				return;
			}
			if (info.StringValue == 2.ToString())
			{
				info.Ico = Resources.LISTS_TABS___Assembly;
				info.ToolTipText = Traduction.TradWord("Assemblage");
				return;
			}
			if (info.StringValue == 3.ToString())
			{
				info.Ico = Resources.Product_16x16;
				info.ToolTipText = Traduction.TradWord(cp.eab(83));
				return;
			}
			if (info.StringValue == 4.ToString())
			{
				info.Ico = Resources.Package_16x16;
				info.ToolTipText = Traduction.TradWord("Emballage");
				return;
			}
			if (info.StringValue == 5.ToString())
			{
				info.Ico = Resources.BeamNesting;
				info.ToolTipText = Traduction.TradWord("Nid Abrasif");
				return;
			}
			info.ToolTipText = Traduction.TradWord(cp.eab(39));
		}

		/// <summary>
		/// Converts the value to PackageStatus and tests it by equality, so a value that combines
		/// several statuses matches no branch. That leaves Ico null and the tooltip unchanged.
		/// Non-numeric text makes Convert.ToInt32 throw.
		/// </summary>
		private static void ApplyPackageStatusImage(SP_ImageCell.CellValueInfo info)
		{
			// The prefix is built once before the branches so that every matching branch puts the
			// same lead-in before its status name.
			string text = Traduction.TradWord(cp.eab(206)) + " ";
			info.Ico = null;
			PackageStatus packageStatus = (PackageStatus)Convert.ToInt32(info.StringValue);
			if (packageStatus == PackageStatus.None)
			{
				info.ToolTipText = "";
				return;
			}
			if (packageStatus == PackageStatus.Prepared)
			{
				info.Ico = Resources.Prepared16x16;
				// Appends to whatever ToolTipText held on entry, because this method does not
				// clear it first, unlike ApplySelectionImage.
				info.ToolTipText = info.ToolTipText + text + Traduction.TradWord(cp.eab(219));
				return;
			}
			if (packageStatus == PackageStatus.Checked)
			{
				info.Ico = Resources.Ok16x16;
				info.ToolTipText = info.ToolTipText + text + Traduction.TradWord(cp.eab(210));
				return;
			}
			if (packageStatus == PackageStatus.Delivered)
			{
				info.Ico = Resources.Delivered16x16;
				info.ToolTipText = info.ToolTipText + text + Traduction.TradWord(cp.eab(172));
				return;
			}
			if (packageStatus == PackageStatus.Sent)
			{
				info.Ico = Resources.Sent16x16;
				info.ToolTipText = info.ToolTipText + text + Traduction.TradWord(cp.eab(165));
			}
		}

		/// <summary>
		/// Only the integer 1 shows an icon, and every other number leaves both outputs empty.
		/// Non-numeric text makes Convert.ToInt32 throw.
		/// </summary>
		private static void ApplySelectionImage(SP_ImageCell.CellValueInfo info)
		{
			string text = Traduction.TradWord(cp.eab(142)) + " ";
			info.Ico = null;
			// Cleared first so that the concatenation below yields just the prefix, a space and
			// the waiting message when the value is 1.
			info.ToolTipText = string.Empty;
			if (Convert.ToInt32(info.StringValue) != 1)
			{
				return;
			}
			info.Ico = Resources.CncSent32;
			info.ToolTipText = info.ToolTipText + text + Traduction.TradWord("En attente Top sélection");
		}

		/// <summary>
		/// Produces either a non-compliance icon or a combined error tooltip built from
		/// PackageStatus flags.
		/// </summary>
		private static void ApplyPackageCheckImage(SP_ImageCell.CellValueInfo info)
		{
			string text = Traduction.TradWord(cp.eab(1907)) + " ";
			info.Ico = null;
			PackageStatus packageStatus = (PackageStatus)Convert.ToInt32(info.StringValue);
			// NotCompliant is tested by exact equality before the flag checks, so it applies only
			// when no other bit is set with it. The icon then depends on which of three check
			// columns holds the cell, and any other column type leaves Ico null.
			if (packageStatus == PackageStatus.NotCompliant)
			{
				if (info.ColumnType == SP_ImageColumnType.CarriageCheckState)
				{
					info.Ico = Resources.Controle_transport;
				}
				else if (info.ColumnType == SP_ImageColumnType.ShipmentCheckState)
				{
					info.Ico = Resources.Controle_expedition;
				}
				else if (info.ColumnType == SP_ImageColumnType.PackageCheckState)
				{
					info.Ico = Resources.Controle_colis;
				}
				info.ToolTipText = text + Traduction.TradWord("Non conforme");
				return;
			}
			// Each set flag appends one line, in this fixed order. For example, a value with
			// ModifiedSinceImport and ErrorOnQty yields two lines: the modification line first,
			// then the quantity line.
			if ((packageStatus & PackageStatus.ModifiedSinceImport) == PackageStatus.ModifiedSinceImport)
			{
				info.ToolTipText = info.ToolTipText + cp.eab(1886) + Traduction.TradWord("modifié depuis importation") + Environment.NewLine;
			}
			if ((packageStatus & PackageStatus.UndefinedLabourTime) == PackageStatus.UndefinedLabourTime)
			{
				info.ToolTipText = info.ToolTipText + cp.eab(1886) + Traduction.TradWord("temps main d'oeuvre non défini") + Environment.NewLine;
			}
			if ((packageStatus & PackageStatus.ErrorOnWeight) == PackageStatus.ErrorOnWeight)
			{
				info.ToolTipText = info.ToolTipText + cp.eab(1886) + Traduction.TradWord("Masse incohérente") + Environment.NewLine;
			}
			if ((packageStatus & PackageStatus.ErrorOnQty) == PackageStatus.ErrorOnQty)
			{
				info.ToolTipText = info.ToolTipText + cp.eab(1886) + Traduction.TradWord("Quantité invalide") + Environment.NewLine;
			}
			if ((packageStatus & PackageStatus.FlowTntError) == PackageStatus.FlowTntError)
			{
				info.ToolTipText = info.ToolTipText + cp.eab(1886) + Traduction.TradWord("Erreur TNT sur Flux") + Environment.NewLine;
			}
			// This test also sees any text ToolTipText held on entry. When the result is
			// non-blank, the error icon is set and a header line is placed in front of the
			// accumulated lines.
			if (!string.IsNullOrWhiteSpace(info.ToolTipText))
			{
				info.Ico = Resources.Error16x16;
				info.ToolTipText = text + Traduction.TradWord("Erreur(s) contrôle(s) validation Colis") + Environment.NewLine + info.ToolTipText;
			}
		}

		/// <summary>
		/// Same shape as ApplyPartTypeImage, but for values "1" to "3" with their own tooltips.
		/// Unmatched values keep Ico and get a fallback tooltip.
		/// </summary>
		private static void ApplyComponentTypeImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == 1.ToString())
			{
				info.Ico = Resources.LISTS_TABS___Part_Component;
				info.ToolTipText = Traduction.TradWord("Compo. manquants de polyédre");
				return;
			}
			if (info.StringValue == 2.ToString())
			{
				info.Ico = Resources.LISTS_TABS___Assembly;
				info.ToolTipText = Traduction.TradWord("Assemblage");
				return;
			}
			if (info.StringValue == 3.ToString())
			{
				info.Ico = Resources.Product_16x16;
				info.ToolTipText = Traduction.TradWord(cp.eab(1236));
				return;
			}
			info.ToolTipText = Traduction.TradWord(cp.eab(2809));
		}

		/// <summary>
		/// None of the three checks returns, so each one is evaluated. When none matches, Ico and
		/// ToolTipText stay exactly as they were on entry, and all three icons share one tooltip
		/// text.
		/// </summary>
		private static void ApplyNestingControlImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == cp.eab(2812))
			{
				info.Ico = Resources.control_imbrication;
				info.ToolTipText = Traduction.TradWord(cp.eab(2804));
			}
			if (info.StringValue == cp.eab(2767))
			{
				info.Ico = Resources.mise_en_tole_control;
				info.ToolTipText = Traduction.TradWord(cp.eab(2804));
			}
			if (info.StringValue == cp.eab(2753))
			{
				info.Ico = Resources.mise_en_barre_control;
				info.ToolTipText = Traduction.TradWord(cp.eab(2804));
			}
		}

		/// <summary>
		/// A single accepted value sets the OK icon, and any other value changes nothing.
		/// </summary>
		private static void ApplyValidImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == cp.eab(2776))
			{
				info.Ico = Resources.Ok16x16;
				info.ToolTipText = Traduction.TradWord(cp.eab(2778));
			}
		}

		/// <summary>
		/// As in ApplyNestingControlImage, no branch returns and unmatched values leave info
		/// untouched. The first two values share one tooltip but show different icons.
		/// </summary>
		private static void ApplyFabricationImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == cp.eab(2770))
			{
				info.Ico = Resources.SELECTION_PROCESS_Send_to_fabrication;
				info.ToolTipText = Traduction.TradWord("Amené à fabriquer");
			}
			if (info.StringValue == cp.eab(2746))
			{
				info.Ico = Resources.FinishedPartBoth;
				info.ToolTipText = Traduction.TradWord("Amené à fabriquer");
			}
			if (info.StringValue == cp.eab(2696))
			{
				info.Ico = Resources.MasterPartBoth;
				info.ToolTipText = Traduction.TradWord(cp.eab(2698));
			}
		}

		/// <summary>
		/// The first recognised value returns early, and the second is the last check anyway. Any
		/// other value leaves info unchanged.
		/// </summary>
		private static void ApplyMasterPartImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == cp.eab(2707))
			{
				info.Ico = Resources.LISTS_TABS___Master_part;
				info.ToolTipText = Traduction.TradWord("Pièce Maître");
				return;
			}
			if (info.StringValue == cp.eab(2430))
			{
				info.Ico = Resources.SELECTION_PROCESS_Send_to_fabrication;
				info.ToolTipText = Traduction.TradWord(cp.eab(2416));
			}
		}

		/// <summary>
		/// Two values select the in-production or in-handling icon, and anything else leaves info
		/// unchanged.
		/// </summary>
		private static void ApplyProductionImage(SP_ImageCell.CellValueInfo info)
		{
			if (info.StringValue == cp.eab(2388))
			{
				info.Ico = Resources.InProduction;
				info.ToolTipText = Traduction.TradWord(cp.eab(2390));
				return;
			}
			if (info.StringValue == cp.eab(2339))
			{
				info.Ico = Resources.InHandling;
				info.ToolTipText = Traduction.TradWord(cp.eab(2341));
			}
		}

		private static void ApplyFlowValidityImage(SP_ImageCell.CellValueInfo info)
		{
			string text = Traduction.TradWord(cp.eab(2306)) + cp.eab(2321);
			// Ico is cleared first so that an unrecognised value shows no icon. ToolTipText keeps
			// its entry value, because only the matching branches assign it.
			info.Ico = null;
			// Four values select warning, OK, error or user-OK icons, and each tooltip starts with
			// the shared prefix built above.
			if (info.StringValue == cp.eab(2322))
			{
				info.Ico = Resources.Warning16x16;
				info.ToolTipText = text + Traduction.TradWord(cp.eab(2324));
				return;
			}
			if (info.StringValue == cp.eab(2533))
			{
				info.Ico = Resources.Ok16x16;
				info.ToolTipText = text + Traduction.TradWord("Validité Flux");
				return;
			}
			if (info.StringValue == cp.eab(2556))
			{
				info.Ico = Resources.Error16x16;
				info.ToolTipText = text + Traduction.TradWord("Erreur(s) contrôle(s) validation Flux");
				return;
			}
			if (info.StringValue == cp.eab(2511))
			{
				info.Ico = Resources.OkUser16x16;
				info.ToolTipText = text + Traduction.TradWord(cp.eab(2500));
			}
		}

		private static void ApplyImportImage(SP_ImageCell.CellValueInfo info)
		{
			string text = Traduction.TradWord(cp.eab(2442)) + cp.eab(2433);
			// Same pattern with two values, the literal "ErrorImport" and one other. Clearing Ico
			// first means any other value shows no icon.
			info.Ico = null;
			if (info.StringValue == "ErrorImport")
			{
				info.Ico = Resources.Error_Import;
				info.ToolTipText = text + Traduction.TradWord("Informations sur importation");
				return;
			}
			if (info.StringValue == cp.eab(2171))
			{
				info.Ico = Resources.Error_Import_OK;
				info.ToolTipText = text + Traduction.TradWord(cp.eab(2173));
			}
		}
	}
}
