/*
 * Computes scribing time as the base part time plus block probing and linear scribing on web and
 * flange, with an optional back-web pass. The part tool row supplies PTO_QT1 to PTO_QT4 as the
 * block count, scribing length, back-web block count and back-web length, in that order.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class ScribingPartTimeCalc : PartTimeCalc
	{
		public const double DefaultBlockProbingTime = 3;
		public const double DefaultWebFlangeScribingSpeed = 2500;
		public const double DefaultBackWebScribingSpeed = 1500;

		public override double Calculate()
		{
			var time = base.Calculate();
			var prtToolRow = this.PartToolRow;
			if(prtToolRow != null)
				time += this.Calculate(prtToolRow.PTO_QT1.ToInt32(0), prtToolRow.PTO_QT2.ToDouble(0), prtToolRow.PTO_QT3.ToInt32(0), prtToolRow.PTO_QT4.ToDouble(0));

			return time;
		}

		public double Calculate(int nbBlocks, double scribingLength, int nbBackWebBlocks, double backWebScribingLength)
		{
			double time = 0.0;

			var blockProbingTime = this.Parameters.GetParameterValue(this.WsId, "Ajout_T_TraceBlocAme").ToDouble(DefaultBlockProbingTime);
			var linearWebFlangeScribingSpeed = this.Parameters.GetParameterValue(this.WsId, "Trace_VitTraceApierre").ToDouble(DefaultWebFlangeScribingSpeed);
			time += nbBlocks * blockProbingTime;
			time += this.CalcTime(scribingLength, linearWebFlangeScribingSpeed);

			var backProbe = this.Parameters.GetParameterValue(this.WsId, "Prof_TraceDerriere_Detect").ToBoolean(false);
			// The back-web pass runs only when "Prof_TraceDerriere_Detect" reads true, with false
			// as the default, and it reuses the same block probing time. With the defaults, 3 back
			// blocks add 3 * 3 = 9 plus CalcTime(length, 1500).
			if(backProbe)
			{
				time +=nbBackWebBlocks * blockProbingTime;
				var linearBackWebScribingSpeed = this.Parameters.GetParameterValue(this.WsId, "Trace_VitTraceDos").ToDouble(DefaultBackWebScribingSpeed);
				time += this.CalcTime(backWebScribingLength, linearBackWebScribingSpeed);
			}

			return time;
		}
	}
}
