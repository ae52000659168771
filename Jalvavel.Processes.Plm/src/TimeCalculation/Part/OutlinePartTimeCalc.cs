/*
 * Computes outline cutting time as the base part time plus a probing time per block and a cutting
 * time for the inner plus outer perimeter, with PTO_QT1 as the block count. Probing time and speed
 * come from workstation parameters. If cut paramset rows match the workstation, material and
 * profile web thickness, those rows are used instead.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Plm.WsCutParamset;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class OutlinePartTimeCalc : PartTimeCalc
	{
		public const double DefaultOutlineProbingTime = 10;

		public const double DefaultCuttingSpeed = 500;

		/// <summary>
		/// Returns 0 when GetProfile yields null, which it does after logging a failure.
		/// </summary>
		private double GetWebStrokeThickness()
		{
			double time = 0;
			Profile profile = this.GetProfile();
			if(profile != null)
				time = profile.GetWebThickness(false);

			return time;
		}

		public override double Calculate()
		{
			var time = base.Calculate();
			if(this.PartToolRow != null)
				time += this.Calculate(this.PartInfo.PcePeriInt.ToDouble(0) + this.PartInfo.PcePeriExt.ToDouble(0), this.PartToolRow.PTO_QT1.ToDouble(0));

			return time;
		}

		/// <summary>
		/// Returns 0, not the base time, when there is no part tool row.
		/// </summary>
		public double Calculate(double perimeter)
		{
			if(this.PartToolRow != null)
				return this.Calculate(perimeter, this.PartToolRow.PTO_QT1.ToDouble(0));

			return 0;
		}

		public double Calculate(double perimeter, double nbBlocks)
		{
			var time = 0.0;
			var outlineProbingTime = this.Parameters.GetParameterValue(this.WsId, "Ajout_T_Contour").ToDouble(DefaultOutlineProbingTime);
			var linearCuttingSpeed = this.Parameters.GetParameterValue(this.WsId, "Cou_Decoupe").ToDouble(DefaultCuttingSpeed);
			var cutParamsetRows = this.Parameters.GetWsCutParamset(this.WsId, null).FindByThickness(this.WsId, this.MatId, this.GetWebStrokeThickness());
			// Each matching row replaces both workstation values, and WSC_AMO defaults to 0 rather
			// than to the parameter value. The largest resulting time over all rows is kept.
			if(cutParamsetRows.Count > 0)
			{
				double maxTime = 0;
				foreach(WsCutParamset_Row cutParamset in cutParamsetRows)
				{
					outlineProbingTime = cutParamset.WSC_AMO.ToDouble(0);
					linearCuttingSpeed = this.Parameters.GetSpeedValue(cutParamset.WSC_VIT.ToDouble(DefaultCuttingSpeed));
					var paramsetTime = nbBlocks * outlineProbingTime;
					paramsetTime += CalcTime(perimeter, linearCuttingSpeed);
					if(paramsetTime > maxTime)
						maxTime = paramsetTime;
				}

				time += maxTime;
			}
			else
			{
				// With the defaults, 2 blocks give 2 * 10 = 20, plus CalcTime(perimeter, 500).
				time += nbBlocks * outlineProbingTime;
				time += CalcTime(perimeter, linearCuttingSpeed);
			}
			return time;
		}
	}
}
