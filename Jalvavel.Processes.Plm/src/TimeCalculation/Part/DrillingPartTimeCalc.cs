/*
 * Estimates machining time for a part's holes by choosing a process per hole and adding a time
 * built from probing time plus a tool travel distance at a speed. Workstation parameters are read
 * once into fields by LoadParameters, and per-hole tool data (tip length, start and end heights,
 * speed) is reloaded by LoadHoleParameters before each hole or option calculation.
 * CalculateForPartHole picks the process from those fields and adds option times. Calculate
 * instead gathers the first part's holes plus diameters taken from macros and hands them to
 * DrillingTimeCalc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsHoleParamset;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	/// <summary>
	/// Part time calculator for holes; the per-hole fields below hold shared state, so each
	/// Calculate* helper must call LoadHoleParameters before it reads tipLength, startHeight,
	/// endHeight or drillingSpeed.
	/// </summary>
	public sealed class DrillingPartTimeCalc : PartTimeCalc
	{
		#region Constants and Fields

		public const double DefaultProbingTime              =  10.0;
		public const double DefaultDrillingSpeed            =  70.0;
		/// <summary>
		/// Same factor that CalculatePunching applies per unit of thickness.
		/// </summary>
		public const double PunchingTime                    =   0.0675;
		public const double DefaultMinOxyDiameter           =  40.0;
		public const double DefaultMinPunchingDiameter      =   0.0;
		public const double DefaultMaxPunchingDiameter      =  20.0;
		public const double DefaultMaxPunchingThickness     =  25.0;
		public const double DefaultRoughness                =   0.5;

		#region Parameters

		public Dictionary<string, double> DrillingTimes
		{
			get
			{
				return this.drillingTimes;
			}
		}
		private double minDiamPunching;

		private UndefinedHoleTooling undefinedHoleTooling = UndefinedHoleTooling.Nibbling;
		private double minOxyDiameter = DefaultMinOxyDiameter;
		private double maxPunchingDiameter = DefaultMaxPunchingDiameter;
		private double maxPunchingThickness = DefaultMaxPunchingThickness;
		private double probingTime = DefaultProbingTime;
		private double drillingSpeed = DefaultDrillingSpeed;
		/// <summary>
		/// Workstation drilling speed kept apart from drillingSpeed, because LoadHoleParameters
		/// overwrites drillingSpeed for each hole and needs this value to reset it.
		/// </summary>
		private double wsDrillingSpeed = DefaultDrillingSpeed;
		private double roughness = DefaultRoughness;
		/// <summary>
		/// Drill tip length for the current hole, derived from the tool angle; zero when the
		/// matching row has no positive angle.
		/// </summary>
		private double tipLength;
		private double startHeight;
		private double endHeight;
		private Dictionary<string, double> drillingTimes;
		private SlotProcess slotProcess = SlotProcess.NibblingAndMachining;
		private SlotProcessNibble slotProcessNibble = SlotProcessNibble.NibblingAndScrapRemovalBySidedrift;

		/// <summary>
		/// Set only by LoadParameters, so workstation parameters are read at most once per
		/// instance.
		/// </summary>
		private bool parametersLoaded;
		#endregion

		#endregion

		#region Constructor

		public DrillingPartTimeCalc()
		{

		}

		#endregion

		#region Methods

		/// <summary>
		/// Travel is tip length plus start height plus either the hole depth or the full thickness
		/// plus the end height's magnitude, doubled for down and back. Example: tip 6, start 5,
		/// thickness 10, end -2 gives 23, so 46 goes to CalcTime.
		/// </summary>
		private double CalculatePeckDrilling(PartHole hole, double thickness)
		{
			this.LoadHoleParameters(hole, thickness, ToolType.PeckinDrill);

			double time = this.probingTime;
			double peck = this.tipLength;

			if (hole.Depth > 0)
			{
				peck += this.startHeight + hole.Depth;
			}
			else
			{
				peck += this.startHeight +
				thickness +
				Math.Abs(this.endHeight);
			}
			return time + this.CalcTime(peck * 2, this.drillingSpeed);
		}
		/// <summary>
		/// Treats the hole as a circular outline of length pi times diameter, so a 50 diameter hole
		/// becomes about 157.08 of cut; the calculator is configured from the nest row when one
		/// exists, otherwise from tool, workstation and material ids.
		/// </summary>
		private double CalculateOxycutting(PartHole hole)
		{
			OutlinePartTimeCalc outlinePartTimeCalc = new OutlinePartTimeCalc();
			if ((object)this.NestdetRow != null) {
				outlinePartTimeCalc.Configure(this.NestdetRow, this.PartToolRow, this.WsId, this.Parameters);
			} else {
				outlinePartTimeCalc.Configure((Nestdet_Row)null, this.TolId, this.WsId, this.MatId, this.Parameters);
			}
			return outlinePartTimeCalc.Calculate(3.1415926535897931 * hole.Diameter, 1.0);
		}
		/// <summary>
		/// Linear in thickness with a fixed offset of 1, for example thickness 20 gives 20 * 0.0675
		/// + 1 = 2.35.
		/// </summary>
		private double CalculatePunching(double thickness)
		{
			return thickness * 0.0675 + 1.0;
		}
		/// <summary>
		/// Passing -1 leaves thickness out of the tool lookup; only the tip and start height are
		/// travelled, since the punched hole already goes through.
		/// </summary>
		private double CalculateDrillInPunching(PartHole hole)
		{
			this.LoadHoleParameters(hole, -1.0, ToolType.DrillInThePunching);
			double num = this.probingTime;
			double num2 = this.tipLength + this.startHeight;
			return num + this.CalcTime(num2 * 2.0, this.drillingSpeed);
		}
		/// <summary>
		/// No probing time is added; travel is tip plus start height, plus the option depth only
		/// for a bottom hole option, doubled.
		/// </summary>
		private double CalculateBottomHole(PartHoleOption option)
		{
			PartHole partHole = option.ItemObjectParent as PartHole;
			this.LoadHoleParameters(partHole, -1.0, ToolType.PeckDrillInSlot);
			double num = 0.0;
			double num2 = this.tipLength;
			num2 += this.startHeight;
			if (option.Type == PartHoleOptionType.BottomHole) {
				num2 += option.Depth;
			}
			return num + this.CalcTime(num2 * 2.0, this.drillingSpeed);
		}
		/// <summary>
		/// When the parent hole has a depth, travel stops at the option depth for a drilling
		/// option; otherwise it goes through the full thickness and past the end height, as in peck
		/// drilling.
		/// </summary>
		private double CalculateSlotDrilling(PartHoleOption option, double thickness)
		{
			PartHole partHole = option.ItemObjectParent as PartHole;
			this.LoadHoleParameters(partHole, thickness, ToolType.PeckDrillInSlotFromTop);
			double num = 0.0;
			double num2 = this.tipLength;
			if (partHole.Depth > 0.0) {
				num2 += this.startHeight;
				if (option.Type == PartHoleOptionType.Drilling) {
					num2 += option.Depth;
				}
			} else {
				num2 += this.startHeight + thickness + Math.Abs(this.endHeight);
			}
			return num + this.CalcTime(num2 * 2.0, this.drillingSpeed);
		}
		/// <summary>
		/// Web and back-web holes take the web thickness and flange holes take the flange
		/// thickness; any other plane, or no profile, gives 0.
		/// </summary>
		private double GetThickness(PartHole hole)
		{
			double result = 0.0;
			Profile profile = this.GetProfile();
			if (profile != null)
			{
				switch (hole.RefPoints.Plane)
				{
				case PartPlane.Web:
				case PartPlane.BackWeb:
					result = profile.GetWebThickness(false);
					break;
				case PartPlane.TopFlange:
				case PartPlane.BottomFlange:
					result = profile.GetFlangeThickness(false);
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a filter for the workstation's hole parameter set from tool type, material and
		/// diameter, adding thickness only when it is above -1, and takes the first matching row.
		/// </summary>
		private void LoadHoleParameters(PartHole hole, double thickness, ToolType toolType)
		{
			WsHoleParamset_Table wsHoleParamset_Table = this.Parameters.GetWsHoleParamset(this.WsId);
			string text = string.Format("{{288F5680-2CCD-4E4F-A7F9-BD12E896F4B1}}", (int)toolType, this.MatId, ConversionFunctions.DoubleToString(hole.Diameter, 2, "."), 0.01);
			if (thickness > -1.0)
			{
				text += string.Format("{{709C4591-D44A-4B70-A029-E8E548B6E58E}}", ConversionFunctions.DoubleToString(thickness, 2, "."));
			}
			wsHoleParamset_Table.Filter = text;
			WsHoleParamset_Row first = wsHoleParamset_Table.GetFirst();
			// With no matching row the tool data falls back to the workstation speed from
			// LoadParameters and zero tip length and heights, independent of earlier holes.
			this.tipLength = 0.0;
			this.startHeight = 0.0;
			this.endHeight = 0.0;
			this.drillingSpeed = this.wsDrillingSpeed;
			if (first != null) {
				// A positive angle is treated as the full drill point angle: half of its
				// complement gives the tip angle, so 118 gives 31 degrees and a diameter of 20
				// gives tan(31) * 10, about 6.01.
				if (ObjectExtensions.ToDouble(first.WSH_ANG, 0.0) > 0.0) {
					double a2 = (180.0 - ObjectExtensions.ToDouble(first.WSH_ANG, 0.0)) / 2.0;
					this.tipLength = Math.Tan(Utility.DegreesToRadians(a2)) * (hole.Diameter / 2.0);
				}
				// The row speed, defaulting to 70, goes through GetSpeedValue, unlike the
				// workstation speed read in LoadParameters.
				this.drillingSpeed = this.Parameters.GetSpeedValue(ObjectExtensions.ToDouble(first.WSH_VIT, 70.0));
				this.startHeight = ObjectExtensions.ToDouble(first.WSH_DEBH, 0.0);
				this.endHeight = ObjectExtensions.ToDouble(first.WSH_FINH, 0.0);
			}
		}


		/// <summary>
		/// Every value falls back to its default constant, or to 0 for the minimum punching
		/// diameter, when the parameter is missing or unconvertible.
		/// </summary>
		private void LoadParameters()
		{
			this.undefinedHoleTooling = ObjectExtensions.ToEnumType<UndefinedHoleTooling>(this.Parameters.GetParameterValue(this.WsId, "70b949e985af4a25a2234ebb991fa1", WsParamType.Standard), UndefinedHoleTooling.Nibbling);
			this.minOxyDiameter = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "5c1e9a07b3d24f6e8a19c2d4e7f03b65", WsParamType.Standard), DefaultMinOxyDiameter);
			this.minDiamPunching = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "a3f81d2c6b0e4975bd42e1c8f6a90d37", WsParamType.Standard), 0.0);
			this.maxPunchingDiameter = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "e07b4c9d21f8436aa5d3b6f9c81e2047", WsParamType.Standard), DefaultMaxPunchingDiameter);
			this.maxPunchingThickness = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "9d2a6e41c7b54f08b3e1a9d72c5f806e", WsParamType.Standard), DefaultMaxPunchingThickness);
			this.probingTime = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "41f6c8e2a09d4b73be5c17a3d9e62f80", WsParamType.Standard), DefaultProbingTime);
			this.drillingSpeed = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "c8b35e1f74a2496db0e7f2a61c9d4358", WsParamType.Standard), DefaultDrillingSpeed);
			this.wsDrillingSpeed = this.drillingSpeed;
			this.slotProcess = ObjectExtensions.ToEnumType<SlotProcess>(this.Parameters.GetParameterValue(this.WsId, "2e9f07a4d61c4b58a3f0c7e9b2d81654", WsParamType.Standard), SlotProcess.NibblingAndMachining);
			this.slotProcessNibble = ObjectExtensions.ToEnumType<SlotProcessNibble>(this.Parameters.GetParameterValue(this.WsId, "7a4d1b9e3c6f42a0b8e5d2f1a7c93e06", WsParamType.Standard), SlotProcessNibble.NibblingAndScrapRemovalBySidedrift);
			this.roughness = ObjectExtensions.ToDouble(this.Parameters.GetParameterValue(this.WsId, "367a148d103e434bb274a65812af768d", WsParamType.Standard), DefaultRoughness);
			this.parametersLoaded = true;
		}
		/// <summary>
		/// A negative thickness, the default, makes the thickness come from the profile plane of
		/// the hole.
		/// </summary>
		internal double CalculateForPartHole( PartHole hole, double thickness = -1.0)
		{
				  if (!this.parametersLoaded)
			  {
				  this.LoadParameters();
			  }
				  if (thickness < 0.0)
			  {
				  thickness = this.GetThickness(hole);
			  }
			  HoleToolParam holeToolParam = new HoleToolParam();
			double num = 0.0;
			holeToolParam.UndefinedHoleToolingParam = this.undefinedHoleTooling;
			holeToolParam.MinDiamOxycuttingParam = this.minOxyDiameter;
			holeToolParam.MinDiamPunchingParam = this.minDiamPunching;
			holeToolParam.MaxDiamPunchingParam = this.maxPunchingDiameter;
			holeToolParam.MaxThicknessPunchingParam = this.maxPunchingThickness;
			holeToolParam.SlotProcessParam = this.slotProcess;
			holeToolParam.SlotProcessNibbleParam = this.slotProcessNibble;
			holeToolParam.RoughnessParam = this.roughness;
			// The hole decides its own process from these limits; processes without a case below
			// add no time.
			PartHoleProcess process = hole.GetHoleProcess(holeToolParam);
			switch (process)
			{
			case PartHoleProcess.DrillingInPunching:
				num += this.CalculateDrillInPunching(hole);
				break;
			case PartHoleProcess.Drilling:
				num += this.CalculatePeckDrilling(hole, thickness);
				break;
			case PartHoleProcess.Punching:
				num += this.CalculatePunching(thickness);
				break;
			case PartHoleProcess.Oxycutting:
				num += this.CalculateOxycutting(hole);
				break;
			}
			// Counterbore and rivet depth options, and any other type without a case, add nothing;
			// drilling and bottom-hole options are each timed on top of the main process.
			foreach (PartHoleOption obj in hole.Options)
			{
				switch (obj.Type)
				{
				case PartHoleOptionType.Counterbore:
				case PartHoleOptionType.RivetDepth:
					break;
				case PartHoleOptionType.Drilling:
					num += this.CalculateSlotDrilling(obj, thickness);
					break;
				case PartHoleOptionType.BottomHole:
					num += this.CalculateBottomHole(obj);
					break;
				}
			}
			return num;
		}

		/// <summary>
		/// The base result is returned only when the first part has no toolings or holes; otherwise
		/// it is replaced by the DrillingTimeCalc result.
		/// </summary>
		public override double Calculate()
		{
			double result = base.Calculate();
			PartToolings toolings = this.Cam3D.ProjectStructure.Parts.GetFirst().GetToolings();
			if (toolings == null || toolings.Holes == null)
			{
				return result;
			}
			// Copied so that macro holes can be added without changing the toolings' own list.
			List<PartHole> list = new List<PartHole>(toolings.Holes);
			List<PartMacro> macros = toolings.Macros;
			if (macros != null && macros.Count > 0)
			{
				// Each macro whose parameters contain a positive "drilling" value adds one
				// undefined base hole of that diameter; the count check avoids looking up an empty
				// parameter set.
				foreach (double diameter in (from macro in macros
				where macro.Parameters.Count > 0
				select macro).Where(delegate(PartMacro macro)
				{
					double num;
					return macro.Parameters.Dictionary.TryGetValue("drilling", out num) && num > 0.0;
				}).Select((PartMacro macro) => macro.Parameters["drilling"]).ToList<double>())
				{
					list.Add(new PartHole
					{
						Process = PartHoleProcess.Undefined,
						Geometry = PartHoleGeometry.Base,
						Diameter = diameter
					});
				}
			}
			// Piece length and profile are passed so DrillingTimeCalc can time the combined hole
			// list itself; CalculateForPartHole is not used on this path.
			result = new DrillingTimeCalc(this.TolId, this.WsId, this.MatId, this.Parameters, list, this.PartInfo.PceLen, this.GetProfile()).Calculate();
			return result;
		}

		#endregion
	}
}
