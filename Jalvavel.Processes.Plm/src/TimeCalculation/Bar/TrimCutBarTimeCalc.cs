/*
 * Computes bar cutting time by adding a workstation-type-specific amount to the base time and
 * doubling the sum. Drill-type stations add a fixed parameter value, thermic trim stations add a
 * geometric estimate of three cut passes over the profile, and AXXIS stations delegate to a coping
 * part calculation. Cut speed is a shared field, and each LoadCutSpeed call overwrites it before
 * the following pass.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm;
using NormeLin.Plm.WsCutParamset;
using Jalvavel.Processes.Plm.TimeCalculation.Part;
using System;
using ValvoNia.Base.Properties;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
	public sealed class TrimCutBarTimeCalc : BarTimeCalc
	{
		private double cutSpeed = 50;

		private double trimAngle = 5;

		/// <summary>
		/// Starts from a workstation parameter defaulting to 50, then replaces it with the speed of
		/// the first cut-paramset row whose filter matches the thickness formatted to two decimals,
		/// when such a row exists.
		/// </summary>
		void LoadCutSpeed(double thickness)
		{
			WsCutParamset_Row row;
			cutSpeed = Parameters.GetParameterValue(WsId, abc.lch(2956)).ToDouble(50);

			var table = Parameters.GetWsCutParamset(WsId);
			if (table != null)
			{
				string filter = string.Format(abc.lch(2972), ConversionFunctions.DoubleToString(thickness, 2, abc.lch(2907)));

				table.Filter = filter;

				row = table.GetFirst();

				if (row != null)
				{
					cutSpeed = Parameters.GetSpeedValue(row.WSC_VIT.ToDouble(50));
				}
			}
		}

		double CalculateTrimTime()
		{
			var flangeTime = 0.0;
			var widthTime = 0.0;
			var webTime = 0.0;
			var total = 0.0;
			var profile = GetProfile();
			if (profile != null)
			{
				// Offset is the profile height times the tangent of the trim angle; for example,
				// height 200 at 5 degrees gives about 17.5.
				var offset = profile.GetHeight() * Math.Tan(Utility.DegreesToRadians(trimAngle));
				var thickness = profile.GetTopFlangeThickness(true);
				LoadCutSpeed(thickness);
				flangeTime += CalcTime(2 * offset, cutSpeed);

				var width = (profile.GetBottomWidth() - profile.GetWebThickness()) / 2 - offset;
				thickness *= 2;
				LoadCutSpeed(thickness);
				widthTime += CalcTime(2 * width, cutSpeed);

				// The web is cut at the trim angle, so the thickness grows by web thickness over
				// the sine of that angle; for example, web 6 at 5 degrees adds about 68.8.
				thickness += profile.GetWebThickness() / Math.Sin(Utility.DegreesToRadians(trimAngle));
				LoadCutSpeed(thickness);
				webTime += CalcTime(offset, cutSpeed);

				total += flangeTime + widthTime + webTime;
			}
			return total;
		}

		public override double Calculate()
		{
			var time = base.Calculate();
			WsType wsType = (WsType)Parameters.GetWsRow(WsId).WS_TYPint;

			cutSpeed = Parameters.GetParameterValue(WsId, abc.lch(2848)).ToDouble(50);

			switch (wsType)
			{
				case WsType.SMARTDRILL:
				case WsType.RATIONAL_D:
					time += Parameters.GetParameterValue(WsId, abc.lch(2752)).ToDouble(8);
					break;
				case WsType.THERMIC_TRIM:
					time += CalculateTrimTime();
					break;
				case WsType.AXXIS:
					WksCuttingTechno? cuttingTechno = null;
					// The cutting technology is passed only when BAR_PRC holds a value; otherwise
					// null is passed.
					if (!OptimizeCutting.BAR_PRC.IsNullOrDbNull())
					{
						cuttingTechno = (WksCuttingTechno)OptimizeCutting.BAR_PRC.ToInt32();
					}

					var copingCalc = new CopingPartTimeCalc();
					copingCalc.Configure(null, TolId, WsId, MatId, Parameters);
					time += copingCalc.Calculate(GetProfileLength(), 10, GetMaxCutThickness(), cuttingTechno);
					break;
				case WsType.PBN:
				case WsType.OXYCUTTER:
				default:
					break;
			}
			return time * 2;
		}
	}
}
