/*
 * Adds marking time to the base part time for each marking on the first part of the Cam3D project.
 * Each marking adds a probing time, plus a per-letter time multiplied by the length of its text.
 * The marking process selects which pair of workstation parameter keys and default constants is
 * read. A marking with no process, or Undefined, uses the process read from the workstation
 * parameter "Marquage_ Type_Tracé".
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.PartTool;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class MarkingPartTimeCalc : PartTimeCalc
	{
		public const double DefaultMarkingProbingTimeByPunching = 6;
		public const double DefaultLetterMarkingTimeByPunching = 2;
		public const double DefaultMarkingProbingTimeByScribing = 6;
		public const double DefaultLetterMarkingTimeByScribing = 5.7;
		public const double DefaultMarkingProbingTimeByPlasma = 6;
		public const double DefaultLetterMarkingTimeByPlasma = 5.7;

		public override double Calculate()
		{
			double time = base.Calculate();

			var markings = this.Cam3D.ProjectStructure.Parts.GetFirst().GetToolings().Markings;
			// The null-conditional makes this test false when Markings is null, so a part with no
			// marking list adds nothing.
			if(markings?.Count > 0)
			{
				// Calc from Cam3D
				foreach(PartMarking marking in markings)
				{
					string markingProbingTimeKey;
					string letterMarkingTimeKey;

					double markingProbingTimeByDefault;
					double letterMarkingTimeByDefault;

					PartMarkingProcess? streamType = marking.Process;
					if(streamType == null || streamType == PartMarkingProcess.Undefined)
						streamType = Parameters.GetParameterValue(this.WsId, "Marquage_ Type_Tracé").ToEnumType<PartMarkingProcess>();

					switch(streamType)
					{
						case PartMarkingProcess.Punching:
							markingProbingTimeKey = "Ajout_T_Marqu_Poincon";
							markingProbingTimeByDefault = DefaultMarkingProbingTimeByPunching;

							letterMarkingTimeKey = "Marquage_Lettre_Tps_Poincon";
							letterMarkingTimeByDefault = DefaultLetterMarkingTimeByPunching;
							break;

						case PartMarkingProcess.Scribing:
							markingProbingTimeKey = "Ajout_T_Marqu_Trace";
							markingProbingTimeByDefault = DefaultMarkingProbingTimeByScribing;

							letterMarkingTimeKey = "Marquage_Lettre_Tps_Trace";
							letterMarkingTimeByDefault = DefaultLetterMarkingTimeByScribing;
							break;

						case PartMarkingProcess.PlasmaCutting:
							markingProbingTimeKey = "Ajout_T_Marqu_Plasma";
							markingProbingTimeByDefault = DefaultMarkingProbingTimeByPlasma;

							letterMarkingTimeKey = "Marquage_Lettre_Tps_Plasma";
							letterMarkingTimeByDefault = DefaultLetterMarkingTimeByPlasma;
							break;

						// A null, Undefined or any other process value is timed as punching.
						default:
							markingProbingTimeKey = "Ajout_T_Marqu_Poincon";
							markingProbingTimeByDefault = DefaultMarkingProbingTimeByPunching;

							letterMarkingTimeKey = "Marquage_Lettre_Tps_Poincon";
							letterMarkingTimeByDefault = DefaultLetterMarkingTimeByPunching;
							break;
					}

					var markingProbingTime = Parameters.GetParameterValue(this.WsId, markingProbingTimeKey).ToDouble(markingProbingTimeByDefault);
					var letterMarkingTime = Parameters.GetParameterValue(this.WsId, letterMarkingTimeKey).ToDouble(letterMarkingTimeByDefault);
					time += markingProbingTime;
					// With the punching defaults and the text "AB12", this adds 6 + 2 * 4 = 14.
					// Empty or null text adds only the probing time.
					if(!string.IsNullOrEmpty(marking.Text))
						time += letterMarkingTime * marking.Text.Length;
				}
			}

			return time;
		}
	}
}
