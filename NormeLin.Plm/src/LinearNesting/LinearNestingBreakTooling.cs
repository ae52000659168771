/*
 * Describes how one end of an item in linear nesting is cut: by a break description object, by
 * macro milling, or by a flange angle and a web angle that are checked with
 * PartBreak.CheckCutAngle. The Type property derives the kind of cut from that state in a fixed
 * priority order, and equality, ToString, the inversion methods, ToPartBreak and the Is helpers
 * all branch on it. Copy builds a new value and copies the break description through that object's
 * own Copy, and GetBreakNotch inverts the description held by such a copy. SetDelta picks one of
 * several gap calculations for a previous, current and next item. Its combined-notch variant
 * writes ItemNotch and ItemNotchAuto onto the items and SlNotch and SlNotchAuto onto the
 * parameters.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.ComponentModel;
using CutType = ValvoNia.Cad.Cam3D.PartBreakType;
using Tools = ValvoNia.Base.Tools;
namespace NormeLin.Plm.LinearNesting
{
    using PartBreak = ValvoNia.Cad.Cam3D.Toolings.PartBreak;
	public struct LinearNestingBreakTooling : ICloneable
	{
		/// <summary>
		/// The default struct value has both angles at zero, no description and no macro milling,
		/// so its Type is Unknown.
		/// </summary>
		public static readonly LinearNestingBreakTooling Unknown = default(LinearNestingBreakTooling);
		private double _flangeAngle;

		private double _webAngle;

		private BreakBase _breakDescription;

		private bool _macroMilling;

		private bool _haunch;

		private bool _commonCutAuto;

		/// <summary>
		/// The checks run in priority order: a description wins over macro milling, and both win
		/// over the angles. Angles are compared to exactly zero, except that a haunch with a web
		/// angle below 0.1 in magnitude counts as Unknown. For example, flange 30 and web 0.05 with
		/// haunch set give Unknown, but without haunch they give BothBreak.
		/// </summary>
		public PartBreakType Type
		{
			get
			{
				if (_breakDescription != null)
				{
					return PartBreakType.Description;
				}
				if (_macroMilling)
				{
					return PartBreakType.MacroMilling;
				}
				if (Haunch && Math.Abs(_webAngle) < 0.1)
				{
					return PartBreakType.Unknown;
				}
				if (_flangeAngle == 0.0 && _webAngle == 0.0)
				{
					return PartBreakType.Unknown;
				}
				if (_flangeAngle != 0.0 && _webAngle == 0.0)
				{
					return PartBreakType.FlangeBreak;
				}
				if (_flangeAngle == 0.0 && _webAngle != 0.0)
				{
					return PartBreakType.WebBreak;
				}
				if (_flangeAngle != 0.0 && _webAngle != 0.0)
				{
					return PartBreakType.BothBreak;
				}
				throw new InvalidOperationException();
			}
		}

		public double FlangeAngle
		{
			get
			{
				return _flangeAngle;
			}
			set
			{
				// An angle rejected by CheckCutAngle throws and leaves the stored angle unchanged.
				if (!PartBreak.CheckCutAngle(value))
				{
					throw new ArgumentOutOfRangeException();
				}
				_flangeAngle = value;
			}
		}

		public double WebAngle
		{
			get
			{
				return _webAngle;
			}
			set
			{
				if (!PartBreak.CheckCutAngle(value))
				{
					throw new ArgumentOutOfRangeException();
				}
				_webAngle = value;
			}
		}

		/// <summary>
		/// Haunch changes how Type treats small web angles and widens the angle tolerance in
		/// FunctionEqual.
		/// </summary>
		public bool Haunch
		{
			get
			{
				return _haunch;
			}
			set
			{
				_haunch = value;
			}
		}

		/// <summary>
		/// Read-only; it is set only by the BreakBase constructor or by Copy.
		/// </summary>
		public BreakBase BreakDescription
		{
			get
			{
				return _breakDescription;
			}
		}

		public bool CommonCutAuto
		{
			get
			{
				return _commonCutAuto;
			}
			set
			{
				_commonCutAuto = value;
			}
		}

		/// <summary>
		/// A non-null description makes Type return Description whatever the other fields hold.
		/// </summary>
		public LinearNestingBreakTooling(BreakBase notch)
		{
			if (notch == null)
			{
				throw new ArgumentNullException("notch");
			}
			_breakDescription = notch;
			_flangeAngle = 0.0;
			_webAngle = 0.0;
			_macroMilling = false;
			_haunch = false;
			_commonCutAuto = false;
		}

		/// <summary>
		/// Passing false gives the same state as Unknown.
		/// </summary>
		public LinearNestingBreakTooling(bool macroMilling)
		{
			_macroMilling = macroMilling;
			_flangeAngle = 0.0;
			_webAngle = 0.0;
			_breakDescription = null;
			_haunch = false;
			_commonCutAuto = false;
		}

		/// <summary>
		/// nameCam3dPart is used only in the error text. Both angles are validated before any field
		/// is assigned.
		/// </summary>
		public LinearNestingBreakTooling(double flangeAngle, double webAngle, bool haunch = false, bool commonCutAuto = false, string nameCam3dPart = "")
		{
			if (!PartBreak.CheckCutAngle(flangeAngle))
			{
				throw new ArgumentOutOfRangeException(string.Format(Traduction.TradWord("ERRORE: Angolo di taglio assurdo! Angolo: {0}, Trave: {1}"), flangeAngle, nameCam3dPart), new Exception());
			}
			if (!PartBreak.CheckCutAngle(webAngle))
			{
				throw new ArgumentOutOfRangeException(string.Format(Traduction.TradWord("ERRORE: Angolo di taglio assurdo! Angolo: {0}, Trave: {1}"), webAngle, nameCam3dPart), new Exception());
			}
			_flangeAngle = flangeAngle;
			_webAngle = webAngle;
			_breakDescription = null;
			_macroMilling = false;
			_haunch = haunch;
			_commonCutAuto = commonCutAuto;
		}

		/// <summary>
		/// True for a pure web break and also for a description whose BreakType is SawingMacro.
		/// BothBreak returns false.
		/// </summary>
		public bool IsWebCuts()
		{
			if (Type != PartBreakType.WebBreak)
			{
				if (Type == PartBreakType.Description)
				{
					return BreakDescription.BreakType == BreakType.SawingMacro;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Only a pure flange break counts; BothBreak returns false.
		/// </summary>
		public bool IsFlangeCuts()
		{
			return Type == PartBreakType.FlangeBreak;
		}

		/// <summary>
		/// Delegates to FunctionEqual with the common-cut check on, so Equals and == always agree.
		/// </summary>
		public override bool Equals(object obj)
		{
			LinearNestingBreakTooling right;
			if (!(obj is LinearNestingBreakTooling))
			{
				return false;
			}
			right = (LinearNestingBreakTooling)obj;
			return FunctionEqual(this, right, true);
		}

		/// <summary>
		/// The hash uses only Type. FunctionEqual never reports two values equal unless their Types
		/// match, so equal values share a hash even though their angles may differ within the
		/// tolerance.
		/// </summary>
		public override int GetHashCode()
		{
			return ((int)Type).GetHashCode();
		}

		/// <summary>
		/// No branch matches MacroMilling, so it falls through to the struct's default ToString.
		/// Angles are formatted with Variables.Culture.
		/// </summary>
		public override string ToString()
		{
			if (Type == PartBreakType.Unknown)
			{
				return "Null";
			}
			if (Type == PartBreakType.Description)
			{
				return "Macro Description";
			}
			if (Type == PartBreakType.WebBreak)
			{
				return "Anima:" + WebAngle.ToString(Variables.Culture) + "°";
			}
			if (Type == PartBreakType.FlangeBreak)
			{
				return "Ala: " + FlangeAngle.ToString(Variables.Culture) + "°";
			}
			if (Type == PartBreakType.BothBreak)
			{
				return "Ala: " + FlangeAngle.ToString(Variables.Culture) + "° Anima:" + WebAngle.ToString(Variables.Culture) + "°";
			}
			return base.ToString();
		}

		/// <summary>
		/// Type is read from this value, not from the copy. Only non-zero angles on the chosen side
		/// are negated, and they pass through the validating setters. For example, flange 20 and
		/// web -15 with InvertType.Web give flange 20 and web 15. A description throws.
		/// </summary>
		public LinearNestingBreakTooling InvertCut(InvertType invertType)
		{
			LinearNestingBreakTooling result = Copy();
			if (Type == PartBreakType.Unknown || Type == PartBreakType.MacroMilling)
			{
				return result;
			}
			if (Type != PartBreakType.FlangeBreak && Type != PartBreakType.WebBreak && Type != PartBreakType.BothBreak)
			{
				throw new InvalidOperationException("Descrizione di taglio non valida per la copia riflessa");
			}
			if (_webAngle != 0.0 && (invertType == InvertType.Web || invertType == InvertType.Both))
			{
				result.WebAngle = _webAngle * -1.0;
			}
			if (_flangeAngle != 0.0 && (invertType == InvertType.Flange || invertType == InvertType.Both))
			{
				result.FlangeAngle = _flangeAngle * -1.0;
			}
			return result;
		}

		/// <summary>
		/// The two angles are swapped through the setters, so each is checked again by
		/// CheckCutAngle. For a description or macro milling both angles are zero, and the swap
		/// changes nothing.
		/// </summary>
		public LinearNestingBreakTooling InvertFlangeWeb()
		{
			LinearNestingBreakTooling result = Copy();
			double webAngle = result.WebAngle;
			result.WebAngle = result.FlangeAngle;
			result.FlangeAngle = webAngle;
			return result;
		}

		/// <summary>
		/// Works only for a description; any other Type throws. The copy's description is cast to
		/// its concrete class by BreakType and inverted in place. A description of any other
		/// BreakType comes back as an uninverted copy.
		/// </summary>
		public LinearNestingBreakTooling GetBreakNotch(PartRetState retState, bool angleProfile = false)
		{
			LinearNestingBreakTooling result = Copy();
			if (Type == PartBreakType.Description)
			{
				if (BreakDescription.BreakType == BreakType.NotchTool)
				{
					((NotchTool)result.BreakDescription).Invert(retState, angleProfile);
				}
				else if (BreakDescription.BreakType == BreakType.SawingMacro)
				{
					((SawingMacro)result.BreakDescription).Invert(retState, angleProfile);
				}
				else if (BreakDescription.BreakType == BreakType.NotchMacro)
				{
					((NotchMacro)result.BreakDescription).Invert(retState, angleProfile);
				}
				return result;
			}
			throw new InvalidOperationException("Descrizione di taglio non valida per la copia riflessa");
		}

		/// <summary>
		/// The result is always marked Negative. Unknown, Description and MacroMilling all map to
		/// CutType.Unknown, with no angles set.
		/// </summary>
		public PartBreak ToPartBreak(PartBreakSide side)
		{
			PartBreak decscription = new PartBreak();
			decscription.Side = side;
			((PartTooling)decscription).Status = ToolingStatus.Negative;
			switch (Type)
			{
			case PartBreakType.WebBreak:
				decscription.Type = CutType.Web;
				decscription.WebAngle = _webAngle;
				break;
			case PartBreakType.FlangeBreak:
				decscription.Type = CutType.Flange;
				decscription.FlangeAngle = _flangeAngle;
				break;
			case PartBreakType.BothBreak:
				decscription.Type = CutType.Both;
				decscription.WebAngle = _webAngle;
				decscription.FlangeAngle = _flangeAngle;
				break;
			default:
				decscription.Type = CutType.Unknown;
				break;
			}
			return decscription;
		}

		/// <summary>
		/// The object initializer starts from the default value and sets the private fields
		/// directly, so the validating setters are bypassed.
		/// </summary>
		public LinearNestingBreakTooling Copy()
		{
			LinearNestingBreakTooling result = new LinearNestingBreakTooling
			{
				_flangeAngle = _flangeAngle,
				_breakDescription = ((_breakDescription == null) ? null : _breakDescription.Copy()),
				_macroMilling = _macroMilling,
				_haunch = _haunch,
				_webAngle = _webAngle,
				_commonCutAuto = _commonCutAuto
			};
			return result;
		}

		object ICloneable.Clone()
		{
			LinearNestingBreakTooling result = Copy();
			return result;
		}

		/// <summary>
		/// The Types must match first. Angle cuts compare both angles with a tolerance of 0.01, or
		/// 0.1 when both sides are haunches. Description, Unknown and MacroMilling values are
		/// compared only on CommonCutAuto, so two different descriptions can compare equal. With
		/// commonCutCheck false, CommonCutAuto is ignored.
		/// </summary>
		public static bool FunctionEqual(LinearNestingBreakTooling left, LinearNestingBreakTooling right, bool commonCutCheck)
		{
			bool result = false;
			if (left.Type == right.Type)
			{
				if (left.Type != PartBreakType.Description && left.Type != PartBreakType.Unknown && left.Type != PartBreakType.MacroMilling)
				{
					double value = 0.01;
					if (left.Haunch && right.Haunch)
					{
						value = 0.1;
					}
					result = (Tools.Math.CompareAngleValue(left.FlangeAngle, right.FlangeAngle, value) && Tools.Math.CompareAngleValue(left.WebAngle, right.WebAngle, value)) && (!commonCutCheck || left.CommonCutAuto == right.CommonCutAuto);
				}
				else
				{
					result = !commonCutCheck || left.CommonCutAuto == right.CommonCutAuto;
				}
			}
			return result;
		}

		/// <summary>
		/// ApplyRetState returns the back cut in the first out argument and the front cut in the
		/// second. The gap before the current item comes from the previous item's back cut and the
		/// current item's front cut. The gap after it comes from the current item's back cut and
		/// the next item's front cut.
		/// </summary>
		private static void SetCombinedNotchDelta(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters param, bool firstlast)
		{
			LinearNestingBreakTooling SecondCutPreviousFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling SecondCutPreviousBack = default(LinearNestingBreakTooling);
			if (previousItem != null)
			{
				OptimizeCuttingView.OptimizeCuttingItem.ApplyRetState(bar, previousItem.RetState, previousItem.FrontBreak, previousItem.BackBreak, out SecondCutPreviousBack, out SecondCutPreviousFront);
			}
			LinearNestingBreakTooling SecondCutFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling SecondCutBack = default(LinearNestingBreakTooling);
			if (item != null)
			{
				OptimizeCuttingView.OptimizeCuttingItem.ApplyRetState(bar, item.RetState, item.FrontBreak, item.BackBreak, out SecondCutBack, out SecondCutFront);
			}
			LinearNestingBreakTooling SecondCutNextFront = default(LinearNestingBreakTooling);
			LinearNestingBreakTooling SecondCutNextBack = default(LinearNestingBreakTooling);
			if (nextItem != null)
			{
				OptimizeCuttingView.OptimizeCuttingItem.ApplyRetState(bar, nextItem.RetState, nextItem.FrontBreak, nextItem.BackBreak, out SecondCutNextBack, out SecondCutNextFront);
			}
			// With no previous item, the gap at the start of the bar is stored on the parameters.
			// Only a front NotchTool description gives it a value, its EdgeGap.
			if (previousItem == null)
			{
				param.SlNotchAuto = 0.0;
				if (SecondCutFront.Type == PartBreakType.Description && SecondCutFront.BreakDescription.BreakType == BreakType.NotchTool)
				{
					param.SlNotch = ((NotchTool)SecondCutFront.BreakDescription).EdgeGap;
				}
				else
				{
					param.SlNotch = 0.0;
				}
			}
			else
			{
				previousItem.ItemNotchAuto = 0.0;
				// A gap is needed only when at least one side of the joint is a description.
				if (SecondCutPreviousBack.Type == PartBreakType.Description || SecondCutFront.Type == PartBreakType.Description)
				{
					bool tryCombineCuts = false;
					if (SecondCutPreviousBack.Type == PartBreakType.Description && SecondCutFront.Type == PartBreakType.Description)
					{
						// Only when both sides are descriptions can CanNest let them share the
						// joint with a zero gap.
						tryCombineCuts = BreakBase.CanNest(SecondCutPreviousBack.BreakDescription, SecondCutFront.BreakDescription);
					}
					if (tryCombineCuts)
					{
						previousItem.ItemNotch = 0.0;
					}
					else
					{
						double previousEg = 0.0;
						if (SecondCutPreviousBack.Type == PartBreakType.Description)
						{
							previousEg = SecondCutPreviousBack.BreakDescription.EdgeGap;
						}
						double eg = 0.0;
						if (SecondCutFront.Type == PartBreakType.Description)
						{
							eg = SecondCutFront.BreakDescription.EdgeGap;
						}
						// Otherwise the larger edge gap wins, and a side that is not a description
						// counts as zero. For example, a previous back EdgeGap of 5 next to a
						// plain angle cut gives ItemNotch 5.
						if (previousEg > eg)
						{
							previousItem.ItemNotch = previousEg;
						}
						else
						{
							previousItem.ItemNotch = eg;
						}
					}
				}
				else
				{
					previousItem.ItemNotch = 0.0;
				}
			}
			// The gap after the current item is set only when firstlast is true. With no next
			// item, only the item's own back cut counts.
			if (firstlast)
			{
				item.ItemNotchAuto = 0.0;
				if (SecondCutBack.Type == PartBreakType.Description || (nextItem != null && SecondCutNextFront.Type == PartBreakType.Description))
				{
					bool tryCombineCuts2 = false;
					if (nextItem != null && SecondCutBack.Type == PartBreakType.Description && SecondCutNextFront.Type == PartBreakType.Description)
					{
						tryCombineCuts2 = BreakBase.CanNest(SecondCutBack.BreakDescription, SecondCutNextFront.BreakDescription);
					}
					if (tryCombineCuts2)
					{
						item.ItemNotch = 0.0;
						return;
					}
					double eg2 = 0.0;
					if (SecondCutBack.Type == PartBreakType.Description)
					{
						eg2 = SecondCutBack.BreakDescription.EdgeGap;
					}
					double nextEg = 0.0;
					if (nextItem != null && SecondCutNextFront.Type == PartBreakType.Description)
					{
						nextEg = SecondCutNextFront.BreakDescription.EdgeGap;
					}
					if (eg2 > nextEg)
					{
						item.ItemNotch = eg2;
					}
					else
					{
						item.ItemNotch = nextEg;
					}
				}
				else
				{
					item.ItemNotch = 0.0;
				}
			}
		}

		/// <summary>
		/// Equality uses the common-cut check, so values that differ only in CommonCutAuto are
		/// unequal.
		/// </summary>
		public static bool operator ==(LinearNestingBreakTooling left, LinearNestingBreakTooling right)
		{
			return FunctionEqual(left, right, true);
		}

		public static bool operator !=(LinearNestingBreakTooling left, LinearNestingBreakTooling right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Nothing is computed when MillingMacroLengthGroup is non-zero or CncSirio is set.
		/// Otherwise the first matching strategy runs: common cut, then alveolar beam, then sawing
		/// macros, then the combined notch when notch equals 2, and the plain notch delta last.
		/// calcLast is passed on as SetCombinedNotchDelta's firstlast.
		/// </summary>
		public static void SetDelta(ILinearNestingBar bar, ILinearNestingItem previousItem, ILinearNestingItem item, ILinearNestingItem nextItem, LinearNestingParameters parameters, int sawingMacro, int notch, bool calcLast)
		{
			if (parameters.MillingMacroLengthGroup == 0.0 && !parameters.CncSirio)
			{
				if (parameters.CommonCut)
				{
					OptimizeCuttingView.Gstozza.SetDeltaCommunCut(bar, previousItem, item, nextItem, parameters);
				}
				else if (parameters.AlveolBeamDefinition != null)
				{
					OptimizeCuttingView.Gstozza.SetPositionAlveolBeam(bar, previousItem, item, nextItem, parameters);
				}
				else if (sawingMacro > 0)
				{
					OptimizeCuttingView.Gstozza.SetSawDelta(bar, previousItem, item, nextItem, parameters, calcLast);
				}
				else if (notch == 2)
				{
					SetCombinedNotchDelta(bar, previousItem, item, nextItem, parameters, calcLast);
				}
				else
				{
					OptimizeCuttingView.Gstozza.SetNotchDelta(bar, previousItem, item, nextItem, parameters, calcLast);
				}
			}
		}
	}
}
