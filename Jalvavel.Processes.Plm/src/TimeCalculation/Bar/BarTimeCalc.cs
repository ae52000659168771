/*
 * Supplies bar-specific data for time calculations. The Cam3D model comes from the OptimizeCutting
 * manager at profile update level, and the profile, hole toolings and maximum cut thickness are
 * all read from that model's first stock or first bar nesting. Configure must run before any of
 * these, since it sets OptimizeCutting together with the tooling, workstation, parameter and
 * material identifiers; OnDispose releases the manager.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Plm.TimeCalculation.Bar.Xls;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Plm.TimeCalculation.Part;
using ValvoNia.Base.Enums;
using NormeLin.Plm;
using NormeLin.Plm.Neststk;

namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
	public abstract class BarTimeCalc : TimeCalculationBase
	{
		List<PartHole> nestingHoles;
		
		public PartTimeCalc PartTimeCalcXlsInstance { get; set; }

		protected override Cam3D GetCam3D()
		{
			return OptimizeCutting.GetManager().GetCam3D(Cam3DUpdateLevel.Profile);
		}

		protected List<PartHole> NestingHoles
		{
			get
			{
				// The hole list is built once and cached; a missing nesting, no hole toolings or
				// an exception all end with an empty list, so the getter never returns null.
				if(nestingHoles == null)
				{
					try
					{

						BarNesting nesting = Cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;
						if(nesting != null)
						{
							var toolings = nesting.GetCuttingToolings(ValvoNia.Cad.Cam3D.ToolingType.Hole);
							if(toolings != null)
							{
								if(toolings.Count > 0)
								{
									nestingHoles = new List<PartHole>();
									toolings.ForEach(tooling => nestingHoles.Add((PartHole)tooling));
								}
							}
						}
					}
					catch { }
					if (nestingHoles == null)
						nestingHoles = new List<PartHole>();
				}
				return nestingHoles;
			}
		}
	
		public NormeLin.Plm.OptimizeCuttingView.OptimizeCutting OptimizeCutting { get; protected set; }

		protected override Profile GetProfile()
		{
			try
			{
				var stock = Cam3D.Optimizing.Stocks.GetFirst();
				return stock.GetProfile();
			}
			catch (Exception e)
			{
				// Any exception while reading the first stock's profile is logged and null is
				// returned, so callers must handle a missing profile.
				Log.WriteLog(e, GetType().Name + abc.lch(63086));
			}
			return null;
		}

		protected double GetMaxCutThickness()
		{
			var thickness = 0.0;
			var profile = GetProfile();
			if (profile != null)
			{
				var flangeThickness = profile.GetFlangeThickness();
				var webThickness = profile.GetWebThickness();
				// Takes the larger of web and flange thickness, with a tie picking the web; for
				// example web 8 and flange 12 give 12, and no profile gives 0.
				if (webThickness >= flangeThickness)
				{
					thickness = webThickness;
				}
				else
				{
					thickness = flangeThickness;
				}
			}

			return thickness;
		}

		public void Configure(NormeLin.Plm.OptimizeCuttingView.OptimizeCutting optimizeCutting, int tolId, int wsId, TimeCalculationParams parameters)
		{
			OptimizeCutting = optimizeCutting;
			TolId = tolId;
			WsId = wsId;
			Parameters = parameters;
			if (OptimizeCutting != null)
			{
				if(OptimizeCutting.NestDorrevikRow != null)
				{
					// MatId is taken from the nest stock row's MAT_ID, falling back to -1 if it
					// cannot be converted; it is left unchanged when there is no cutting or no
					// row.
					MatId = ((Neststk_Base_Row)OptimizeCutting.NestDorrevikRow).MAT_ID.ToInt32(-1);
				}
			}
		}

		public override void OnDispose()
		{
			if (OptimizeCutting != null)
			{
				OptimizeCutting.DisposeManager();
			}
		}
	}
}
