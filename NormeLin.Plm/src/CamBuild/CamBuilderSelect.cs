/*
 * Configures a CAM build for one selection id by overriding text-producing members of CamBuilder,
 * so that NST and NSTSLC are filtered on NstKey and NstNestCondition holds the same id. When
 * projectExport is set, phase setups take the non-phase quantity lists, as if bPhase were off.
 * Otherwise the quantity keys depend on the global GestionGuid and bPhase parameters and on the
 * inherited preassemblage flag.
 */
namespace NormeLin.Plm.CamBuild
{
	public class CamBuilderSelect : CamBuilder
	{
		/// <summary>
		/// The id is written into every filter and condition, so a builder made with the
		/// parameterless constructor puts 0 in all of them.
		/// </summary>
		private int _slcId;

		private bool _projectExport;

		public CamBuilderSelect(int slcId, bool projectExport = false)
			:base(false)
		{
			_slcId = slcId;
			bar = false;
			_projectExport = projectExport;
		}

		/// <summary>
		/// Leaves _slcId at 0 and _projectExport false, and unlike the other constructor does not
		/// clear bar.
		/// </summary>
		public CamBuilderSelect()
			:base(false)
		{
		}

		protected override string GetQuantityPart(bool partQtyFromSelectTable)
		{
			string text = string.Empty;
			// The select-table case takes priority over all parameters and returns one pair with
			// no trailing newline.
			if (partQtyFromSelectTable)
			{
				return "NstNestCondition;NstSlcQty";
			}
			if (ValvoNia.Base.Param.GestionGuid)
			{
				// projectExport sends phase setups down this branch, so only a single quantity key
				// is returned.
				if (!ValvoNia.Base.Param.bPhase || _projectExport)
				{
					if (!preassemblage)
					{
						text = $"BonPriQty{System.Environment.NewLine}";
					}
					else
					{
						text = $"PrtOverTreeKeyQty{System.Environment.NewLine}";
					}
				}
				else
				{
					// The phase list starts with NstSlcQty and its phase key, adds the regular or
					// preassembly keys, and ends with DorrevikPreRevisionCode.
					text = $"NstSlcQty{System.Environment.NewLine}";
					text = text + "NstSlcKeyPhaseKey" + System.Environment.NewLine;
					if (!preassemblage)
					{
						text = text + "NstSlcDorrevikPreQty" + System.Environment.NewLine;
						text = text + "DorrevikPreQty" + System.Environment.NewLine;
						text = text + "DorrevikPreStatus" + System.Environment.NewLine;
						text = text + "DorrevikPreMergeIdn" + System.Environment.NewLine;
					}
					else
					{
						text = text + "NstSlcPreAssQty" + System.Environment.NewLine;
						text = text + "DorrevikPreQty" + System.Environment.NewLine;
						text = text + "PrtOverTreeKeyMergeIdn" + System.Environment.NewLine;
						text = text + "PrtOverTreeMergeRevisionCode" + System.Environment.NewLine;
					}
					text = text + "DorrevikPreRevisionCode" + System.Environment.NewLine;
				}
			}
			else if (!ValvoNia.Base.Param.bPhase || _projectExport)
			{
				if (!preassemblage)
				{
					text = $"BonPriKey{System.Environment.NewLine}";
				}
				else
				{
					text = $"PriOverTreeKey{System.Environment.NewLine}";
				}
			}
			else
			{
				text = $"NstSlcQty{System.Environment.NewLine}";
				if (!preassemblage)
				{
					text = text + "NstSlcDorrevikPreQty" + System.Environment.NewLine;
					text = text + "DorrevikPreQty" + System.Environment.NewLine;
					text = text + "DorrevikPreStatus" + System.Environment.NewLine;
					text = text + "DorrevikPreMergeIdn" + System.Environment.NewLine;
				}
				else
				{
					text = text + "NstSlcPreAssQty" + System.Environment.NewLine;
					text = text + "DorrevikPreQty" + System.Environment.NewLine;
					text = text + "PrtOverTreeKeyMergeIdn" + System.Environment.NewLine;
					text = text + "PrtOverTreeMergeRevisionCode" + System.Environment.NewLine;
				}
				text = text + "DorrevikPreRevisionCode" + System.Environment.NewLine;
			}
			return text;
		}

		protected override string GetQuantityAssembly()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// Each line pairs two names with a semicolon. The non-phase path gives a single pair
			// chosen by GestionGuid, while the phase path lists NstSlcQty first and adds the
			// DorrevikPreKeyPhaseKeyQty pair only when GestionGuid is on.
			if (!ValvoNia.Base.Param.bPhase || _projectExport)
			{
				if (ValvoNia.Base.Param.GestionGuid)
				{
					stringBuilder.AppendLine("NstSlcQty;NstSlcParent/NstSlcQty");
				}
				else
				{
					stringBuilder.AppendLine("BonPriQty;BonPriQty");
				}
			}
			else
			{
				stringBuilder.AppendLine("NstSlcQty;NstSlcParent/NstSlcQty");
				if (ValvoNia.Base.Param.GestionGuid)
				{
					stringBuilder.AppendLine("DorrevikPreKeyPhaseKeyQty;DorrevikPreKeyPhaseKeyQty");
				}
				stringBuilder.AppendLine("DorrevikPreQty;DorrevikPreQty");
				stringBuilder.AppendLine("BonpriKeyPhaseQty;BonpriKeyPhaseQty");
				stringBuilder.AppendLine("DorrevikPreKeyQty;DorrevikPreKeyQty");
				stringBuilder.AppendLine("BonPriQty;BonPriQty");
				// DorrevikPreQty is listed twice in this branch.
				stringBuilder.AppendLine("DorrevikPreQty;DorrevikPreQty");
			}
			return stringBuilder.ToString();
		}

		protected override string GetQuantityDrawing()
		{
			// Follows the same branches and pair order as GetQuantityAssembly.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			if (!ValvoNia.Base.Param.bPhase || _projectExport)
			{
				if (ValvoNia.Base.Param.GestionGuid)
				{
					stringBuilder.AppendLine("NstSlcQty;NstSlcParent/NstSlcQty");
				}
				else
				{
					stringBuilder.AppendLine("BonPriQty;BonPriQty");
				}
			}
			else
			{
				stringBuilder.AppendLine("NstSlcQty;NstSlcParent/NstSlcQty");
				if (ValvoNia.Base.Param.GestionGuid)
				{
					stringBuilder.AppendLine("DorrevikPreKeyPhaseKeyQty;DorrevikPreKeyPhaseKeyQty");
				}
				stringBuilder.AppendLine("DorrevikPreQty;DorrevikPreQty");
				stringBuilder.AppendLine("BonpriKeyPhaseQty;BonpriKeyPhaseQty");
				stringBuilder.AppendLine("DorrevikPreKeyQty;DorrevikPreKeyQty");
				stringBuilder.AppendLine("BonPriQty;BoNPriQty");
				stringBuilder.AppendLine("DorrevikPreQty;DorrevikPreQty");
			}
			return stringBuilder.ToString();
		}

		protected override string GetDataExportPart()
		{
			// With _slcId 42 the filter reads Arg.NstKey = 42, placed after the /Filters and
			// /ForeignKeyString lines and closed by /EndFilters.
			return "/Filters" + System.Environment.NewLine + "/ForeignKeyString" + System.Environment.NewLine + "/FilterString;Arg.NstKey = " + _slcId.ToString() + System.Environment.NewLine + "/EndFilters" + System.Environment.NewLine;
		}

		protected override string GetConditionPart()
		{
			// This is the condition name GetQuantityPart returns in the select-table case, here
			// bound to the selection id, e.g. NstNestCondition;42.
			return "NstNestCondition;" + _slcId.ToString() + System.Environment.NewLine;
		}

		protected override string GetRequestDistinctPart()
		{
			// Lists NST and then NSTSLC, filtered on NstKey with the selection id.
			return "/BegPartie" + System.Environment.NewLine + "/TablName;NST" + System.Environment.NewLine + "/TablName;NSTSLC" + System.Environment.NewLine + "/Filters" + System.Environment.NewLine + "/ForeignKeyString" + System.Environment.NewLine + "/FilterString;Arg.NstKey = " + _slcId.ToString() + System.Environment.NewLine;
		}
	}
}
