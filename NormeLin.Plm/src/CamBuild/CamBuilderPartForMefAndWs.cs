/*
 * Configures a CAM build for parts picked by a MEF id and a workstation id by overriding
 * text-producing members of CamBuilder. Each override returns semicolon-separated name/value lines
 * or slash-prefixed directives. The MEF id feeds the conditions, and the workstation id appears in
 * the WSTCPL filter. Which quantity keys are listed depends on the global GestionGuid and bPhase
 * parameters and on the inherited preassemblage flag, so output changes if those change between
 * calls.
 */
namespace NormeLin.Plm.CamBuild
{
	public class CamBuilderPartForMefAndWs : CamBuilder
	{
		private int _mefId = -1;

		private int _wsId = -1;

		public CamBuilderPartForMefAndWs(int mefId, int wsId)
			:base(false)
		{
			bar = false;
			_mefId = mefId;
			_wsId = wsId;
		}

		/// <summary>
		/// The condition carries the MEF id without a trailing newline, e.g. _mefId 12 gives
		/// MefIdCondition;12.
		/// </summary>
		protected override string GetMefIdTable()
		{
			return string.Format("MefIdCondition;{0}", _mefId);
		}

		/// <summary>
		/// Returns newline-terminated key names chosen by GestionGuid, bPhase and preassemblage.
		/// Without phases a single key is returned, e.g. GestionGuid on and preassemblage off gives
		/// only BonPriQty.
		/// </summary>
		protected override string GetQuantityPart(bool partQtyFromSelectTable)
		{
			string text = string.Empty;
			if (ValvoNia.Base.Param.GestionGuid)
			{
				if (!ValvoNia.Base.Param.bPhase)
				{
					if (!preassemblage)
					{
						text = $"BonPriQty{System.Environment.NewLine}";
					}
					else
					{
						text = $"PrtOverTreeKeyPreAss{System.Environment.NewLine}";
					}
				}
				else
				{
					// In phase mode the list starts with BonPriKeyPhase and its key, then the
					// regular or preassembly keys, and it ends with DorrevikPreRevisionCode in
					// both cases.
					text = $"BonPriKeyPhase{System.Environment.NewLine}";
					text = text + "BonPriKeyPhaseKey" + System.Environment.NewLine;
					if (!preassemblage)
					{
						text = text + "DorrevikPreKeyPhase" + System.Environment.NewLine;
						text = text + "DorrevikPreQty" + System.Environment.NewLine;
						text = text + "DorrevikPreStatus" + System.Environment.NewLine;
						text = text + "DorrevikPreMergeIdn" + System.Environment.NewLine;
					}
					else
					{
						text = text + "PrtOverTreeKeyPhase" + System.Environment.NewLine;
						text = text + "DorrevikPreQty" + System.Environment.NewLine;
						text = text + "PrtOverTreeKeyMergeIdn" + System.Environment.NewLine;
						text = text + "PrtOverTreeMergeRevisionCode" + System.Environment.NewLine;
					}
					text = text + "DorrevikPreRevisionCode" + System.Environment.NewLine;
				}
			}
			else if (!ValvoNia.Base.Param.bPhase)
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
				text = $"BonPriKeyPhase{System.Environment.NewLine}";
				if (!preassemblage)
				{
					text = text + "DorrevikPreKeyPhase" + System.Environment.NewLine;
					text = text + "DorrevikPreQty" + System.Environment.NewLine;
					text = text + "DorrevikPreStatus" + System.Environment.NewLine;
					text = text + "DorrevikPreMergeIdn" + System.Environment.NewLine;
				}
				else
				{
					text = text + "PrtOverTreeKeyPhase" + System.Environment.NewLine;
					text = text + "DorrevikPreQty" + System.Environment.NewLine;
					text = text + "PrtOverTreeKeyMergeIdn" + System.Environment.NewLine;
					text = text + "PrtOverTreeMergeRevisionCode" + System.Environment.NewLine;
				}
				text = text + "DorrevikPreRevisionCode" + System.Environment.NewLine;
			}
			return text;
		}

		protected override string GetDataExportPart()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			// STKPRE is declared the principal table; BONPRICPL and BONPRI link to it by BonPriKey
			// and WSTEQ by DorrevikWsteqKey, while EQT and WST attach under WSTEQ in order 1 then
			// 2.
			stringBuilder.AppendLine("/TablName;STKPRE");
			stringBuilder.AppendLine("/PrincipalTable;1");
			stringBuilder.AppendLine("/TablName;BONPRICPL");
			stringBuilder.AppendLine("/FatherTableName;STKPRE");
			stringBuilder.AppendLine("/FatherForeignKeyString;BonPriKey");
			stringBuilder.AppendLine("/TablName;BONPRI");
			stringBuilder.AppendLine("/FatherTableName;STKPRE");
			stringBuilder.AppendLine("/FatherForeignKeyString;BonPriKey");
			stringBuilder.AppendLine("/TablName;WSTCPLSIDE1");
			stringBuilder.AppendLine("/RelationName;DorrevikWsteqKey");
			stringBuilder.AppendLine("/TablName;WSTEQ");
			stringBuilder.AppendLine("/FatherTableName;STKPRE");
			stringBuilder.AppendLine("/FatherForeignKeyString;DorrevikWsteqKey");
			stringBuilder.AppendLine("/TablName;EQT");
			stringBuilder.AppendLine("/RelationName;EqtKey");
			stringBuilder.AppendLine("/Parent;WSTEQ");
			stringBuilder.AppendLine("/Order;1");
			stringBuilder.AppendLine("/TablName;WST");
			stringBuilder.AppendLine("/RelationName;DorrevikWstKey");
			stringBuilder.AppendLine("/Parent;WSTEQ");
			stringBuilder.AppendLine("/Order;2");
			return string.Format(stringBuilder.ToString(), _mefId, _wsId);
		}

		protected override string GetConditionPart()
		{
			// Carries the same MEF id as GetMefIdTable but ends with a newline, e.g.
			// BonPriCondition;12 followed by a line break.
			return "BonPriCondition;" + _mefId + System.Environment.NewLine;
		}

		protected override string GetConditionPartFiels()
		{
			// Names the condition and the field it applies to, ending in a semicolon with no
			// newline.
			return "BonPriCondition;BonPriPrpGenMENKey;";
		}

		protected override string GetRequestDistinctPart()
		{
			// Each table line is followed by its filter: MEFID by MefIdCondition, BONPRI by its
			// condition, and WSTCPL by the workstation id.
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine("/BegPartie");
			stringBuilder.AppendLine("/TablName;MEFID");
			stringBuilder.AppendLine("/Where;MefIdCondition");
			stringBuilder.AppendLine("/TablName;BONPRI");
			stringBuilder.AppendLine("/Where;BonpriCondition");
			stringBuilder.AppendLine("/TablName;WSTCPL");
			stringBuilder.AppendLine("/Filters");
			stringBuilder.AppendLine("/ForeignKeyString");
			// string.Format replaces {1} with _wsId, so wsId 7 yields Arg.DorrevikWstKey = 7; any
			// other literal brace added to this text would make the call throw FormatException.
			stringBuilder.AppendLine("/FilterString;Arg.DorrevikWstKey = {1}");
			stringBuilder.AppendLine("/EndPartie");
			return string.Format(stringBuilder.ToString(), _mefId, _wsId);
		}
	}
}
