/*
 * Two serializable value carriers are passed between processes. RemotingDrawingParams mirrors 33
 * settings of the static Param class: FromParams copies them out on the sending side, and after
 * the object is transferred, UpdateParams copies them into Param on the receiving side, so both
 * ends run with the same values. The static Param is the only shared state, and the call order is
 * FromParams, transfer, then UpdateParams. RemotingContext carries a company id, a base folder and
 * an optional detected version, and nothing in it is computed or checked.
 */
using System;

using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Remoting
{
	#region RemotingDrawingParams

	/// <summary>
	/// Parameters of the drawing used on recalculations with Workshop Assistant.
	/// </summary>
	[Serializable]
	public class RemotingDrawingParams
	{
		/// <summary>
		/// Plain fields behind properties so the binary serializer carries exactly this state.
		/// </summary>
		private double macroPrecision;
		/// <summary>
		/// On a new instance the doubles start at 0.0 and the bools at false, so any property a
		/// caller leaves unset still travels, and UpdateParams writes that zero or false into
		/// Param.
		/// </summary>
		private double unpolygonizeCurvePrecision;
		private double unpolygonizeArcChordal;
		private double macroAngle;
		private double cutPriorityRatio;
		private double cutAngleMax;
		private double cutAngleMin;
		private double macroNotchAngleMax;
		private double macroSawAngleMax;
		private bool contourAnalysis;
		private bool cutAnalysis;
		private bool cutSubstitution;
		/// <summary>
		/// Enum-typed fields start at the enum's zero value, and the receiving process must be able
		/// to load each of these types to deserialize the object.
		/// </summary>
		private CutSubstitutionPriority cutPriority;
		private bool macroTelsazo;
		private bool macroNotch;
		private bool notchAngle;
		private bool notchFlat;
		private bool macroRobot;
		private bool macroAnalysis;
		private bool macroHaunch;
		private bool macroMCut;
		private MacroCopingRadius macroCoping;
		private bool macroSawMachine;
		private MacroSawOneCut macroSawOneCut;
		private bool unpolygonize;
		private bool macroMilling;
		private CutRound cutRound;
		private Leadcut leadcut;
		/// <summary>
		/// Both leadcut and leadcutPrecision are copied on their own, so the transfer does not
		/// enforce any link between them.
		/// </summary>
		private bool backWeb;
		private double leadcutPrecision;
		private bool macroFenlavan;
		private bool macroOxy;
		private bool macroPlasma;

		/// <summary>
		/// Every property is a plain pass-through with no range check, so any double, including
		/// NaN, a negative value or infinity, is carried unchanged and later written into Param.
		/// </summary>
		public double MacroPrecision
		{
			get
			{
				return this.macroPrecision;
			}
			set
			{
				this.macroPrecision = value;
			}
		}
		public double UnpolygonizeCurvePrecision
		{
			get
			{
				return this.unpolygonizeCurvePrecision;
			}
			set
			{
				this.unpolygonizeCurvePrecision = value;
			}
		}
		public double UnpolygonizeArcChordal
		{
			get
			{
				return this.unpolygonizeArcChordal;
			}
			set
			{
				this.unpolygonizeArcChordal = value;
			}
		}
		public double MacroAngle
		{
			get
			{
				return this.macroAngle;
			}
			set
			{
				this.macroAngle = value;
			}
		}
		/// <summary>
		/// CutPriorityRatio and CutPriority are separate values, and this class does not check that
		/// one agrees with the other.
		/// </summary>
		public double CutPriorityRatio
		{
			get
			{
				return this.cutPriorityRatio;
			}
			set
			{
				this.cutPriorityRatio = value;
			}
		}
		public double CutAngleMax
		{
			get
			{
				return this.cutAngleMax;
			}
			set
			{
				this.cutAngleMax = value;
			}
		}
		public double CutAngleMin
		{
			get
			{
				return this.cutAngleMin;
			}
			set
			{
				this.cutAngleMin = value;
			}
		}
		public double MacroNotchAngleMax
		{
			get
			{
				return this.macroNotchAngleMax;
			}
			set
			{
				this.macroNotchAngleMax = value;
			}
		}
		public double MacroSawAngleMax
		{
			get
			{
				return this.macroSawAngleMax;
			}
			set
			{
				this.macroSawAngleMax = value;
			}
		}
		public bool ContourAnalysis
		{
			get
			{
				return this.contourAnalysis;
			}
			set
			{
				this.contourAnalysis = value;
			}
		}
		public bool CutAnalysis
		{
			get
			{
				return this.cutAnalysis;
			}
			set
			{
				this.cutAnalysis = value;
			}
		}
		public bool CutSubstitution
		{
			get
			{
				return this.cutSubstitution;
			}
			set
			{
				this.cutSubstitution = value;
			}
		}
		/// <summary>
		/// No check is made that the value is a defined member of CutSubstitutionPriority, so an
		/// integer cast to the enum passes through as it is.
		/// </summary>
		public CutSubstitutionPriority CutPriority
		{
			get
			{
				return this.cutPriority;
			}
			set
			{
				this.cutPriority = value;
			}
		}
		public bool MacroTelsazo
		{
			get
			{
				return this.macroTelsazo;
			}
			set
			{
				this.macroTelsazo = value;
			}
		}
		public bool MacroNotch
		{
			get
			{
				return this.macroNotch;
			}
			set
			{
				this.macroNotch = value;
			}
		}
		public bool NotchAngle
		{
			get
			{
				return this.notchAngle;
			}
			set
			{
				this.notchAngle = value;
			}
		}
		public bool NotchFlat
		{
			get
			{
				return this.notchFlat;
			}
			set
			{
				this.notchFlat = value;
			}
		}
		public bool MacroRobot
		{
			get
			{
				return this.macroRobot;
			}
			set
			{
				this.macroRobot = value;
			}
		}
		public bool MacroAnalysis
		{
			get
			{
				return this.macroAnalysis;
			}
			set
			{
				this.macroAnalysis = value;
			}
		}
		public bool MacroHaunch
		{
			get
			{
				return this.macroHaunch;
			}
			set
			{
				this.macroHaunch = value;
			}
		}
		public bool MacroMCut
		{
			get
			{
				return this.macroMCut;
			}
			set
			{
				this.macroMCut = value;
			}
		}
		/// <summary>
		/// MacroCoping, MacroSawOneCut, CutRound and Leadcut hold values of other types, and their
		/// settings are copied by assignment in FromParams and UpdateParams.
		/// </summary>
		public MacroCopingRadius MacroCoping
		{
			get
			{
				return this.macroCoping;
			}
			set
			{
				this.macroCoping = value;
			}
		}
		public bool MacroSawMachine
		{
			get
			{
				return this.macroSawMachine;
			}
			set
			{
				this.macroSawMachine = value;
			}
		}
		public MacroSawOneCut MacroSawOneCut
		{
			get
			{
				return this.macroSawOneCut;
			}
			set
			{
				this.macroSawOneCut = value;
			}
		}
		/// <summary>
		/// The Unpolygonize flag and the two Unpolygonize precision doubles are copied on their
		/// own, so a disabled flag still carries whatever precisions were set.
		/// </summary>
		public bool Unpolygonize
		{
			get
			{
				return this.unpolygonize;
			}
			set
			{
				this.unpolygonize = value;
			}
		}
		public bool MacroMilling
		{
			get
			{
				return this.macroMilling;
			}
			set
			{
				this.macroMilling = value;
			}
		}
		public CutRound CutRound
		{
			get
			{
				return this.cutRound;
			}
			set
			{
				this.cutRound = value;
			}
		}
		public Leadcut Leadcut
		{
			get
			{
				return this.leadcut;
			}
			set
			{
				this.leadcut = value;
			}
		}
		public bool BackWeb
		{
			get
			{
				return this.backWeb;
			}
			set
			{
				this.backWeb = value;
			}
		}
		public double LeadcutPrecision
		{
			get
			{
				return this.leadcutPrecision;
			}
			set
			{
				this.leadcutPrecision = value;
			}
		}
		public bool MacroFenlavan
		{
			get
			{
				return this.macroFenlavan;
			}
			set
			{
				this.macroFenlavan = value;
			}
		}
		public bool MacroOxy
		{
			get
			{
				return this.macroOxy;
			}
			set
			{
				this.macroOxy = value;
			}
		}
		public bool MacroPlasma
		{
			get
			{
				return this.macroPlasma;
			}
			set
			{
				this.macroPlasma = value;
			}
		}
		/// <summary>
		/// Parameterless constructor kept for callers that set the properties one by one.
		/// </summary>
		public RemotingDrawingParams()
		{
		}
		/// <summary>
		/// Snapshot of the static Param settings that a remote recalculation needs; the property
		/// list must stay in step with UpdateParams.
		/// </summary>
		public static RemotingDrawingParams FromParams()
		{
			// The object initializer reads each Param property once, at call time, so the result
			// is a snapshot, and later changes to Param are not seen by an instance already built.
			return new RemotingDrawingParams
			{
				MacroPrecision = Param.MacroPrecision,
				UnpolygonizeCurvePrecision = Param.UnpolygonizeCurvePrecision,
				UnpolygonizeArcChordal = Param.UnpolygonizeArcChordal,
				MacroAngle = Param.MacroAngle,
				CutPriorityRatio = Param.CutPriorityRatio,
				CutAngleMax = Param.CutAngleMax,
				CutAngleMin = Param.CutAngleMin,
				MacroNotchAngleMax = Param.MacroNotchAngleMax,
				MacroSawAngleMax = Param.MacroSawAngleMax,
				ContourAnalysis = Param.ContourAnalysis,
				CutAnalysis = Param.CutAnalysis,
				CutSubstitution = Param.CutSubstitution,
				CutPriority = Param.CutPriority,
				MacroTelsazo = Param.MacroTelsazo,
				MacroNotch = Param.MacroNotch,
				NotchAngle = Param.NotchAngle,
				NotchFlat = Param.NotchFlat,
				MacroRobot = Param.MacroRobot,
				MacroAnalysis = Param.MacroAnalysis,
				MacroHaunch = Param.MacroHaunch,
				MacroMCut = Param.MacroMCut,
				MacroCoping = Param.MacroCoping,
				MacroSawMachine = Param.MacroSawMachine,
				MacroSawOneCut = Param.MacroSawOneCut,
				Unpolygonize = Param.Unpolygonize,
				MacroMilling = Param.MacroMilling,
				CutRound = Param.CutRound,
				Leadcut = Param.Leadcut,
				BackWeb = Param.BackWeb,
				LeadcutPrecision = Param.LeadcutPrecision,
				MacroFenlavan = Param.MacroFenlavan,
				MacroOxy = Param.MacroOxy,
				MacroPlasma = Param.MacroPlasma
			};
		}
		/// <summary>
		/// Writes every copied setting back into the static Param, overwriting the values held by
		/// this process; a null argument throws before any setting changes.
		/// </summary>
		public static void UpdateParams(RemotingDrawingParams drawingParams)
		{
			// This check is the only validation UpdateParams makes, and the values inside the
			// object are not inspected.
			if (drawingParams == null)
			{
				throw new ArgumentNullException("drawingParams");
			}
			// Any setting added to FromParams must also be assigned here, or the remote side keeps
			// its own value for it.
			Param.MacroPrecision = drawingParams.MacroPrecision;
			// Assignments run in order with no rollback, so if one Param setter throws, the
			// settings above it stay changed and the ones below keep their old values.
			Param.UnpolygonizeCurvePrecision = drawingParams.UnpolygonizeCurvePrecision;
			Param.UnpolygonizeArcChordal = drawingParams.UnpolygonizeArcChordal;
			Param.MacroAngle = drawingParams.MacroAngle;
			Param.CutPriorityRatio = drawingParams.CutPriorityRatio;
			Param.CutAngleMax = drawingParams.CutAngleMax;
			Param.CutAngleMin = drawingParams.CutAngleMin;
			Param.MacroNotchAngleMax = drawingParams.MacroNotchAngleMax;
			Param.MacroSawAngleMax = drawingParams.MacroSawAngleMax;
			Param.ContourAnalysis = drawingParams.ContourAnalysis;
			Param.CutAnalysis = drawingParams.CutAnalysis;
			Param.CutSubstitution = drawingParams.CutSubstitution;
			Param.CutPriority = drawingParams.CutPriority;
			Param.MacroTelsazo = drawingParams.MacroTelsazo;
			Param.MacroNotch = drawingParams.MacroNotch;
			Param.NotchAngle = drawingParams.NotchAngle;
			Param.NotchFlat = drawingParams.NotchFlat;
			Param.MacroRobot = drawingParams.MacroRobot;
			Param.MacroAnalysis = drawingParams.MacroAnalysis;
			Param.MacroHaunch = drawingParams.MacroHaunch;
			Param.MacroMCut = drawingParams.MacroMCut;
			Param.MacroCoping = drawingParams.MacroCoping;
			Param.MacroSawMachine = drawingParams.MacroSawMachine;
			Param.MacroSawOneCut = drawingParams.MacroSawOneCut;
			Param.Unpolygonize = drawingParams.Unpolygonize;
			Param.MacroMilling = drawingParams.MacroMilling;
			Param.CutRound = drawingParams.CutRound;
			Param.Leadcut = drawingParams.Leadcut;
			Param.BackWeb = drawingParams.BackWeb;
			Param.LeadcutPrecision = drawingParams.LeadcutPrecision;
			Param.MacroFenlavan = drawingParams.MacroFenlavan;
			Param.MacroOxy = drawingParams.MacroOxy;
			// This is the 33rd assignment, matching the 33 properties copied by FromParams, and
			// any new setting needs a line in both methods.
			Param.MacroPlasma = drawingParams.MacroPlasma;
		}
	}
	#endregion


	#region RemotingContext

	/// <summary>
	/// Context parameters transmitted via remoting to the client. 
	/// </summary>
	[Serializable]
	public class RemotingContext
	{
		/// <summary>
		/// Only carries values; nothing here checks them, so the receiver must handle a zero id or
		/// a null folder.
		/// </summary>
		private int companyId;
		/// <summary>
		/// The folder is a plain string that defaults to null, and nothing here checks that it
		/// names an existing folder.
		/// </summary>
		private string baseFolder;
		/// <summary>
		/// Nullable so that no detected version can be told apart from any real enum value.
		/// </summary>
		private ActcutVersion? detectedVersion;

		/// <summary>
		/// CompanyId defaults to 0 when it is not set, so a receiver cannot tell an unset id from
		/// an explicit 0.
		/// </summary>
		public int CompanyId
		{
			get
			{
				return companyId;
			}
			set
			{
				companyId = value;
			}
		}
		public string BaseFolder
		{
			get
			{
				return baseFolder;
			}
			set
			{
				baseFolder = value;
			}
		}
		/// <summary>
		/// When no version was detected, HasValue is false, and reading Value would throw
		/// InvalidOperationException, so receivers should test HasValue or use GetValueOrDefault
		/// first.
		/// </summary>
		public ActcutVersion? DetectedVersion
		{
			get
			{
				return detectedVersion;
			}
			set
			{
				detectedVersion = value;
			}
		}
		/// <summary>
		/// A context built here holds companyId 0, a null baseFolder and a null detectedVersion
		/// until the properties are set.
		/// </summary>
		public RemotingContext()
		{
		}
	}

	#endregion
}
