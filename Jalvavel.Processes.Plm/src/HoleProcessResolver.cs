/*
 * Chooses a machining process for an undefined plain hole from the workstation's parameters. The
 * constructor stores the hole, the workstation id and name, and a parameter getter. OnRun reads
 * the workstation's tooling mode and its punching and oxycutting limits, then compares them with
 * the hole diameter and the part thickness. It stores the choice in Result and logs a warning when
 * a limit rules a hole out. ResolveByPresentTools also asks the getter whether a matching tool
 * exists at the workstation.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Processes.Base;
namespace Jalvavel.Processes.Plm;

public class HoleProcessResolver : ApplicationProcess
{
	private WsParamGetter _wsParamGetter;

	private string _wsName;

	private PartHole _hole;

	/// <summary>
	/// Null means no process applied; OnRun overwrites it on every run.
	/// </summary>
	private PartHoleProcess? _result;

	private int _wsId;

	public override string Name => abc.lch(41500);

	public override string Text => string.Empty;

	public PartHole Hole
	{
		get
		{
			return _hole;
		}
		private set
		{
			_hole = value;
		}
	}

	public PartHoleProcess? Result
	{
		get
		{
			return _result;
		}
		private set
		{
			_result = value;
		}
	}

	public int WsId
	{
		get
		{
			return _wsId;
		}
		private set
		{
			_wsId = value;
		}
	}

	public HoleProcessResolver(int wsId, string wsName, PartHole hole, WsParamGetter wsParamGetter)
	{
		Hole = hole;
		WsId = wsId;
		_wsParamGetter = wsParamGetter;
		_wsName = wsName;
	}

	/// <summary>
	/// Both nulls are checked here rather than in the constructor, so a resolver can be built with
	/// a null hole or getter and only fails when run.
	/// </summary>
	protected override void OnRun(RunParam<object, object> param)
	{
		if (Hole == null)
		{
			throw new ArgumentNullException(abc.lch(41522));
		}
		if (_wsParamGetter == null)
		{
			throw new ArgumentNullException(abc.lch(41420));
		}

		// Holes that are already defined, or whose geometry is not Hole, leave Result null.
		PartHoleProcess? result = null;
		if (Hole.Process == PartHoleProcess.Undefined && Hole.Geometry == PartHoleGeometry.Hole)
		{
			UndefinedHoleTooling normalHoleTooling = _wsParamGetter.GetNormalHoleTooling(WsId);
			double punchingMinDiameter = _wsParamGetter.GetPunchingMinDiameter(WsId);
			double punchingCoefficient = _wsParamGetter.GetPunchingCoefficient(WsId);
			double punchingMaxThickness = _wsParamGetter.GetPunchingMaxThickness(WsId);
			double punchingMaxDiameter = _wsParamGetter.GetPunchingMaxDiameter(WsId);
			double oxyMinDiameter = _wsParamGetter.GetOxyMinDiameter(WsId);
			// Thickness comes from the profile of the part that owns the hole. It drives both the
			// maximum-thickness limit and the minimum diameter thickness * punchingCoefficient.
			double thickness = ((PartTooling)Hole).GetPart().GetProfile().GetThickness();
			// punchable covers only the diameter range and the thickness limit. The coefficient
			// rule is checked separately, in the PunchAndOxytool branch and in
			// ResolveByPresentTools.
			bool punchable = Hole.Diameter >= punchingMinDiameter && Hole.Diameter <= punchingMaxDiameter && thickness <= punchingMaxThickness;
			// Tooling modes with no case here leave result null and log nothing.
			switch (normalHoleTooling)
			{
			case UndefinedHoleTooling.PunchOnly:
				if (Hole.Diameter > oxyMinDiameter)
				{
					OnLog(LogEventType.Warning, abc.lch(41434), Hole.ToString(), Hole.Diameter, oxyMinDiameter);
				}
				else
				{
					result = PartHoleProcess.Oxycutting;
				}
				break;
			// The checks run in order and only the first failing limit is logged. For example,
			// with thickness 10 and coefficient 1.2, any diameter below 12 is rejected even inside
			// the punching range.
			case UndefinedHoleTooling.PunchAndOxytool:
				if (Hole.Diameter < punchingMinDiameter)
				{
					OnLog(LogEventType.Warning, abc.lch(42393), Hole.ToString(), Hole.Diameter, punchingMinDiameter);
				}
				else if (Hole.Diameter > punchingMaxDiameter)
				{
					OnLog(LogEventType.Warning, abc.lch(42288), Hole.ToString(), Hole.Diameter, punchingMaxDiameter);
				}
				else if (thickness > punchingMaxThickness)
				{
					OnLog(LogEventType.Warning, abc.lch(42146), Hole.ToString(), thickness, punchingMaxThickness);
				}
				else if (Hole.Diameter < thickness * punchingCoefficient)
				{
					OnLog(LogEventType.Warning, abc.lch(42019), Hole.ToString(), Hole.Diameter, thickness, punchingCoefficient);
				}
				else
				{
					result = PartHoleProcess.Punching;
				}
				break;
			// A punchable hole with no matching tool present is not retried against the oxycutting
			// branch below, so it ends null and is logged.
			case UndefinedHoleTooling.OxytoolOnly:
				if (punchable)
				{
					result = ResolveByPresentTools(thickness, punchingCoefficient, oxyMinDiameter);
				}
				else if (Hole.Diameter <= oxyMinDiameter)
				{
					result = PartHoleProcess.Oxycutting;
				}
				if (result == null)
				{
					OnLog(LogEventType.Warning, abc.lch(53235), Hole.ToString(), Hole.Diameter, oxyMinDiameter);
				}
				break;
			case UndefinedHoleTooling.PlotOnly:
				if (Hole.Diameter < oxyMinDiameter)
				{
					OnLog(LogEventType.Warning, abc.lch(52663), Hole.ToString(), Hole.Diameter, oxyMinDiameter);
				}
				else
				{
					result = PartHoleProcess.Plot;
				}
				break;
			case UndefinedHoleTooling.PunchAndOxyto_DWG:
				if (Hole.Diameter <= oxyMinDiameter)
				{
					result = PartHoleProcess.Oxycutting;
				}
				else
				{
					result = PartHoleProcess.Plot;
				}
				break;
			// In this mode no process is chosen and no warning is logged.
			case UndefinedHoleTooling.NotchTOnly:
				break;
			// Unlike OxytoolOnly, every hole gets a process here: a punchable hole without a
			// usable tool falls back to Plot.
			case UndefinedHoleTooling.PunchWithNotchT:
				if (punchable)
				{
					result = ResolveByPresentTools(thickness, punchingCoefficient, oxyMinDiameter) ?? PartHoleProcess.Plot;
				}
				else if (Hole.Diameter <= oxyMinDiameter)
				{
					result = PartHoleProcess.Oxycutting;
				}
				else
				{
					result = PartHoleProcess.Plot;
				}
				break;
			}
		}
		// Assigned on every run, so a rerun clears an earlier result when the hole no longer
		// qualifies.
		Result = result;
	}

	/// <summary>
	/// Punching is preferred. It is returned when the diameter reaches thickness *
	/// punchingCoefficient and the getter reports a punching tool for that diameter. Otherwise
	/// oxycutting is tried within oxyMinDiameter, and null means neither applied.
	/// </summary>
	private PartHoleProcess? ResolveByPresentTools(double thickness, double punchingCoefficient, double oxyMinDiameter)
	{
		if (Hole.Diameter >= thickness * punchingCoefficient && _wsParamGetter.IsToolPresent(WsId, _wsName, ToolType.Punching, Hole.Diameter))
		{
			return PartHoleProcess.Punching;
		}
		if (Hole.Diameter <= oxyMinDiameter && _wsParamGetter.IsToolPresent(WsId, _wsName, ToolType.Oxycutting, Hole.Diameter))
		{
			return PartHoleProcess.Oxycutting;
		}
		return null;
	}
}
