/*
 * Holds an editable copy of the analysis settings kept in the static ValvoNia.Base.Param store, so
 * they can be changed without touching the live values. LoadFromParams copies every setting in.
 * SaveIntoParams writes them all back, calls Param_Factory to save the store and to update each
 * setting except the unit as a parameter of the company in CurrentCompany.ID, and in a 32-bit
 * process pushes drawing parameters through RemotingManager. Read-only flags combine the master
 * switches (contour, macro, cut, leadcut), so a dependent option reads as off whenever a switch
 * above it is off. Int properties wrap the enum settings so they can be read and set as numbers.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using NormeLin.Base.Param;

namespace ElnoRa.Data.Cad
{
	/// <summary>
	/// Until LoadFromParams runs, every field keeps its language default: false, 0.0, or the enum
	/// value whose number is zero. Setters only store the value, with no range checks and no change
	/// notification, so nothing reaches the shared store before SaveIntoParams.
	/// </summary>
	public class AnalysisParamsOptions
	{
		/// <summary>
		/// Copied to and from Param.Unite, but it is the only setting that SaveIntoParams does not
		/// pass to Param_Factory.UpdateParam.
		/// </summary>
		private Unite unit;

		private bool contourAnalysis;

		private bool macroAnalysis;

		private double macroPrecision;

		private double macroAngle;

		/// <summary>
		/// Enum choice for coping, kept apart from macroCopingRadius, which holds the numeric
		/// radius.
		/// </summary>
		private MacroCopingRadius macroCoping;

		private MacroCopingType macroCopingType;

		private double macroCopingRadius;

		private double macroMillingMaxLength;

		private double macroNotchAngleMax;

		private bool macroSawMachine;

		private double macroSawAngleMax;

		private bool macroSawProfileI;

		private bool macroSawProfileU;

		private bool macroSawProfileL;

		private bool macroSawProfileTube;

		private bool macroSawProfileFlat;

		/// <summary>
		/// Enum setting for one-cut sawing, exposed as a number through MacroSawOneCutTypeValue.
		/// </summary>
		private MacroSawOneCut macroSawOneCut;

		private bool macroHaunch;

		private bool macroMCut;

		private bool cutAnalysis;

		private double cutAngleMin;

		private double cutAngleMax;

		private bool cutSubstitution;

		private CutSubstitutionPriority cutPriority;

		private double cutPriorityRatio;

		private CutRound cutRound;

		private Leadcut leadcut;

		private double leadcutPrecision;

		private bool leadcutAnalysis;

		private double leadcutAngleMin;

		/// <summary>
		/// Typed as double although it is named like the boolean analysis switches, and it is
		/// copied as a double in both directions.
		/// </summary>
		private double faceAnalysis;

		private bool convertHolesCutting;

		private double cuttingMinDiameter;

		private double cuttingMinLength;

		private bool unpolygonize;

		private double unpolygonizeArcChordal;

		private double unpolygonizeCurvePrecision;

		private CounterboreProcess counterboreProcess;

		private bool flatStdAnalysis;

		private bool complexPartManagement;

		public Unite Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		public bool ContourAnalysis
		{
			get
			{
				return contourAnalysis;
			}
			set
			{
				contourAnalysis = value;
			}
		}

		/// <summary>
		/// The analysis panel's measure boxes are read-only while contour analysis is off.
		/// </summary>
		public bool ReadOnlyContour
		{
			get
			{
				return !ContourAnalysis;
			}
		}

		public bool MacroAnalysis
		{
			get
			{
				return macroAnalysis;
			}
			set
			{
				macroAnalysis = value;
			}
		}

		/// <summary>
		/// True only when both the contour and macro switches are on: contour on with macro off
		/// gives false, and so does contour off with macro on.
		/// </summary>
		public bool MacroAnalysisEnabled
		{
			get
			{
				return ContourAnalysis && MacroAnalysis;
			}
		}

		public double MacroPrecision
		{
			get
			{
				return macroPrecision;
			}
			set
			{
				macroPrecision = value;
			}
		}

		public double MacroAngle
		{
			get
			{
				return macroAngle;
			}
			set
			{
				macroAngle = value;
			}
		}

		public MacroCopingRadius MacroCoping
		{
			get
			{
				return macroCoping;
			}
			set
			{
				macroCoping = value;
			}
		}

		/// <summary>
		/// Numeric view of MacroCoping. Enum.ToObject does not check that the number names a
		/// member, so setting 99 stores (MacroCopingRadius)99 without an exception.
		/// </summary>
		public int MacroCopingValue
		{
			get
			{
				return (int)MacroCoping;
			}
			set
			{
				MacroCoping = (MacroCopingRadius)Enum.ToObject(typeof(MacroCopingRadius), value);
			}
		}

		/// <summary>
		/// True only when contour and macro analysis are both on and a coping choice other than
		/// Aucun is set. With both switches on and Aucun chosen, the result is false.
		/// </summary>
		public bool MacroCopingEnabled
		{
			get
			{
				if (ContourAnalysis && MacroAnalysis)
				{
					// In expression position, the simple name MacroCopingRadius resolves to the
					// double property declared below, so the enum member is written with its full
					// namespace here. Casts and typeof still resolve the name as the enum type.
					return MacroCoping != ValvoNia.Base.Enums.MacroCopingRadius.Aucun;
				}
				return false;
			}
		}

		public MacroCopingType MacroCopingType
		{
			get
			{
				return macroCopingType;
			}
			set
			{
				macroCopingType = value;
			}
		}

		/// <summary>
		/// Numeric view of MacroCopingType, converted with Enum.ToObject the same way as
		/// MacroCopingValue, so out-of-range numbers are stored as they are.
		/// </summary>
		public int MacroCopingTypeValue
		{
			get
			{
				return (int)MacroCopingType;
			}
			set
			{
				MacroCopingType = (MacroCopingType)Enum.ToObject(typeof(MacroCopingType), value);
			}
		}

		/// <summary>
		/// This double property shares its name with the enum type used by MacroCoping, which is
		/// why enum members must be written with their full namespace inside this class.
		/// </summary>
		public double MacroCopingRadius
		{
			get
			{
				return macroCopingRadius;
			}
			set
			{
				macroCopingRadius = value;
			}
		}

		public double MacroMillingMaxLength
		{
			get
			{
				return macroMillingMaxLength;
			}
			set
			{
				macroMillingMaxLength = value;
			}
		}

		public double MacroNotchAngleMax
		{
			get
			{
				return macroNotchAngleMax;
			}
			set
			{
				macroNotchAngleMax = value;
			}
		}

		public bool MacroSawMachine
		{
			get
			{
				return macroSawMachine;
			}
			set
			{
				macroSawMachine = value;
			}
		}

		/// <summary>
		/// Applies the same contour-and-macro gate as MacroAnalysisEnabled to the stored
		/// MacroSawMachine value. A true MacroSawMachine still reads false here while macro
		/// analysis is off.
		/// </summary>
		public bool MacroSawMachineEnabled
		{
			get
			{
				if (ContourAnalysis && MacroAnalysis)
				{
					return MacroSawMachine;
				}
				return false;
			}
		}

		public double MacroSawAngleMax
		{
			get
			{
				return macroSawAngleMax;
			}
			set
			{
				macroSawAngleMax = value;
			}
		}

		public bool MacroSawProfileI
		{
			get
			{
				return macroSawProfileI;
			}
			set
			{
				macroSawProfileI = value;
			}
		}

		public bool MacroSawProfileU
		{
			get
			{
				return macroSawProfileU;
			}
			set
			{
				macroSawProfileU = value;
			}
		}

		public bool MacroSawProfileL
		{
			get
			{
				return macroSawProfileL;
			}
			set
			{
				macroSawProfileL = value;
			}
		}

		public bool MacroSawProfileTube
		{
			get
			{
				return macroSawProfileTube;
			}
			set
			{
				macroSawProfileTube = value;
			}
		}

		public bool MacroSawProfileFlat
		{
			get
			{
				return macroSawProfileFlat;
			}
			set
			{
				macroSawProfileFlat = value;
			}
		}

		public MacroSawOneCut MacroSawOneCut
		{
			get
			{
				return macroSawOneCut;
			}
			set
			{
				macroSawOneCut = value;
			}
		}

		/// <summary>
		/// Numeric view of MacroSawOneCut. Its name adds "Type", unlike the other Value wrappers,
		/// and bindings must use it as written.
		/// </summary>
		public int MacroSawOneCutTypeValue
		{
			get
			{
				return (int)MacroSawOneCut;
			}
			set
			{
				MacroSawOneCut = (MacroSawOneCut)Enum.ToObject(typeof(MacroSawOneCut), value);
			}
		}

		public bool MacroHaunch
		{
			get
			{
				return macroHaunch;
			}
			set
			{
				macroHaunch = value;
			}
		}

		public bool MacroMCut
		{
			get
			{
				return macroMCut;
			}
			set
			{
				macroMCut = value;
			}
		}

		public bool CutAnalysis
		{
			get
			{
				return cutAnalysis;
			}
			set
			{
				cutAnalysis = value;
			}
		}

		/// <summary>
		/// Cut options depend on both the contour and cut switches. The macro switch plays no part
		/// here.
		/// </summary>
		public bool CutAnalysisEnabled
		{
			get
			{
				return ContourAnalysis && CutAnalysis;
			}
		}

		public double CutAngleMin
		{
			get
			{
				return cutAngleMin;
			}
			set
			{
				cutAngleMin = value;
			}
		}

		public double CutAngleMax
		{
			get
			{
				return cutAngleMax;
			}
			set
			{
				cutAngleMax = value;
			}
		}

		public bool CutSubstitution
		{
			get
			{
				return cutSubstitution;
			}
			set
			{
				cutSubstitution = value;
			}
		}

		/// <summary>
		/// Three-level gate: contour on, cut analysis on, and substitution on. Turning off either
		/// switch above it makes this false without changing the stored CutSubstitution.
		/// </summary>
		public bool CutSubstitutionEnabled
		{
			get
			{
				if (ContourAnalysis && CutAnalysis)
				{
					return CutSubstitution;
				}
				return false;
			}
		}

		public CutSubstitutionPriority CutPriority
		{
			get
			{
				return cutPriority;
			}
			set
			{
				cutPriority = value;
			}
		}

		/// <summary>
		/// Numeric view of CutPriority via Enum.ToObject. It is compared with DecoupesFusionnees in
		/// CutPriorityRatioEnabled.
		/// </summary>
		public int CutPriorityValue
		{
			get
			{
				return (int)CutPriority;
			}
			set
			{
				CutPriority = (CutSubstitutionPriority)Enum.ToObject(typeof(CutSubstitutionPriority), value);
			}
		}

		public double CutPriorityRatio
		{
			get
			{
				return cutPriorityRatio;
			}
			set
			{
				cutPriorityRatio = value;
			}
		}

		/// <summary>
		/// The ratio applies only when substitution is fully enabled and the priority is
		/// DecoupesFusionnees. With contour, cut and substitution all on but a different priority,
		/// the result is false.
		/// </summary>
		public bool CutPriorityRatioEnabled
		{
			get
			{
				return CutSubstitutionEnabled && CutPriority == CutSubstitutionPriority.DecoupesFusionnees;
			}
		}

		public CutRound CutRound
		{
			get
			{
				return cutRound;
			}
			set
			{
				cutRound = value;
			}
		}

		/// <summary>
		/// Numeric view of CutRound, converted with Enum.ToObject with no range check.
		/// </summary>
		public int CutRoundValue
		{
			get
			{
				return (int)CutRound;
			}
			set
			{
				CutRound = (CutRound)Enum.ToObject(typeof(CutRound), value);
			}
		}

		public Leadcut Leadcut
		{
			get
			{
				return leadcut;
			}
			set
			{
				leadcut = value;
			}
		}

		/// <summary>
		/// Numeric view of Leadcut. Setting the number of Reglables is what turns on LeadcutEnabled
		/// when contour analysis is on.
		/// </summary>
		public int LeadcutValue
		{
			get
			{
				return (int)Leadcut;
			}
			set
			{
				Leadcut = (Leadcut)Enum.ToObject(typeof(Leadcut), value);
			}
		}

		/// <summary>
		/// Unlike the macro and cut gates, this one depends on the enum choice rather than on a
		/// boolean switch. Contour on with any Leadcut value other than Reglables gives false.
		/// </summary>
		public bool LeadcutEnabled
		{
			get
			{
				return ContourAnalysis && Leadcut == Leadcut.Reglables;
			}
		}

		public double LeadcutPrecision
		{
			get
			{
				return leadcutPrecision;
			}
			set
			{
				leadcutPrecision = value;
			}
		}

		public bool LeadcutAnalysis
		{
			get
			{
				return leadcutAnalysis;
			}
			set
			{
				leadcutAnalysis = value;
			}
		}

		/// <summary>
		/// Builds on LeadcutEnabled. For example, contour on, Leadcut set to Reglables and
		/// LeadcutAnalysis off gives false, and turning LeadcutAnalysis on gives true.
		/// </summary>
		public bool LeadcutAnalyzed
		{
			get
			{
				return LeadcutEnabled && LeadcutAnalysis;
			}
		}

		public double LeadcutAngleMin
		{
			get
			{
				return leadcutAngleMin;
			}
			set
			{
				leadcutAngleMin = value;
			}
		}

		public double FaceAnalysis
		{
			get
			{
				return faceAnalysis;
			}
			set
			{
				faceAnalysis = value;
			}
		}

		public bool ConvertHolesCutting
		{
			get
			{
				return convertHolesCutting;
			}
			set
			{
				convertHolesCutting = value;
			}
		}

		public double CuttingMinDiameter
		{
			get
			{
				return cuttingMinDiameter;
			}
			set
			{
				cuttingMinDiameter = value;
			}
		}

		public double CuttingMinLength
		{
			get
			{
				return cuttingMinLength;
			}
			set
			{
				cuttingMinLength = value;
			}
		}

		public bool Unpolygonize
		{
			get
			{
				return unpolygonize;
			}
			set
			{
				unpolygonize = value;
			}
		}

		public double UnpolygonizeArcChordal
		{
			get
			{
				return unpolygonizeArcChordal;
			}
			set
			{
				unpolygonizeArcChordal = value;
			}
		}

		public double UnpolygonizeCurvePrecision
		{
			get
			{
				return unpolygonizeCurvePrecision;
			}
			set
			{
				unpolygonizeCurvePrecision = value;
			}
		}

		public CounterboreProcess CounterboreProcess
		{
			get
			{
				return counterboreProcess;
			}
			set
			{
				counterboreProcess = value;
			}
		}

		/// <summary>
		/// Numeric view of CounterboreProcess, converted with Enum.ToObject with no range check.
		/// </summary>
		public int CounterboreProcessValue
		{
			get
			{
				return (int)CounterboreProcess;
			}
			set
			{
				CounterboreProcess = (CounterboreProcess)Enum.ToObject(typeof(CounterboreProcess), value);
			}
		}

		public bool FlatStdAnalysis
		{
			get
			{
				return flatStdAnalysis;
			}
			set
			{
				flatStdAnalysis = value;
			}
		}

		public bool ComplexPartManagement
		{
			get
			{
				return complexPartManagement;
			}
			set
			{
				complexPartManagement = value;
			}
		}

		/// <summary>
		/// Overwrites every field of this object with the current store values, discarding any
		/// edits not yet saved. Call it before showing the values so the derived flags reflect the
		/// stored switches.
		/// </summary>
		public void LoadFromParams()
		{
			// The store names this setting Unite, while this class exposes it as Unit.
			Unit = ValvoNia.Base.Param.Unite;
			ContourAnalysis = ValvoNia.Base.Param.ContourAnalysis;
			MacroAnalysis = ValvoNia.Base.Param.MacroAnalysis;
			MacroPrecision = ValvoNia.Base.Param.MacroPrecision;
			MacroAngle = ValvoNia.Base.Param.MacroAngle;
			MacroCoping = ValvoNia.Base.Param.MacroCoping;
			MacroCopingType = ValvoNia.Base.Param.MacroCopingType;
			MacroCopingRadius = ValvoNia.Base.Param.MacroCopingRadius;
			MacroMillingMaxLength = ValvoNia.Base.Param.MacroMillingMaxLength;
			MacroNotchAngleMax = ValvoNia.Base.Param.MacroNotchAngleMax;
			MacroSawMachine = ValvoNia.Base.Param.MacroSawMachine;
			MacroSawAngleMax = ValvoNia.Base.Param.MacroSawAngleMax;
			MacroSawOneCut = ValvoNia.Base.Param.MacroSawOneCut;
			MacroSawProfileI = ValvoNia.Base.Param.MacroSawProfileI;
			MacroSawProfileU = ValvoNia.Base.Param.MacroSawProfileU;
			MacroSawProfileL = ValvoNia.Base.Param.MacroSawProfileL;
			MacroSawProfileTube = ValvoNia.Base.Param.MacroSawProfileTube;
			MacroSawProfileFlat = ValvoNia.Base.Param.MacroSawProfileFlat;
			MacroHaunch = ValvoNia.Base.Param.MacroHaunch;
			MacroMCut = ValvoNia.Base.Param.MacroMCut;
			CutAnalysis = ValvoNia.Base.Param.CutAnalysis;
			CutAngleMin = ValvoNia.Base.Param.CutAngleMin;
			CutAngleMax = ValvoNia.Base.Param.CutAngleMax;
			CutSubstitution = ValvoNia.Base.Param.CutSubstitution;
			CutPriority = ValvoNia.Base.Param.CutPriority;
			CutPriorityRatio = ValvoNia.Base.Param.CutPriorityRatio;
			CutRound = ValvoNia.Base.Param.CutRound;
			Leadcut = ValvoNia.Base.Param.Leadcut;
			LeadcutPrecision = ValvoNia.Base.Param.LeadcutPrecision;
			LeadcutAnalysis = ValvoNia.Base.Param.LeadcutAnalysis;
			LeadcutAngleMin = ValvoNia.Base.Param.LeadcutAngleMin;
			FaceAnalysis = ValvoNia.Base.Param.FaceAnalysis;
			ConvertHolesCutting = ValvoNia.Base.Param.ConvertHolesCutting;
			CuttingMinDiameter = ValvoNia.Base.Param.CuttingMinDiameter;
			CuttingMinLength = ValvoNia.Base.Param.CuttingMinLength;
			Unpolygonize = ValvoNia.Base.Param.Unpolygonize;
			UnpolygonizeArcChordal = ValvoNia.Base.Param.UnpolygonizeArcChordal;
			UnpolygonizeCurvePrecision = ValvoNia.Base.Param.UnpolygonizeCurvePrecision;
			CounterboreProcess = ValvoNia.Base.Param.CounterboreProcess;
			FlatStdAnalysis = ValvoNia.Base.Param.FlatStdAnalysis;
			ComplexPartManagement = ValvoNia.Base.Param.ComplexPartManagement;
		}

		/// <summary>
		/// The order matters. The store is updated first because the UpdateParam calls below read
		/// their values back from ValvoNia.Base.Param rather than from this object. Saving the
		/// store and updating the company parameters come after every value has been assigned.
		/// </summary>
		public void SaveIntoParams()
		{
			ValvoNia.Base.Param.Unite = Unit;
			ValvoNia.Base.Param.ContourAnalysis = ContourAnalysis;
			ValvoNia.Base.Param.MacroAnalysis = MacroAnalysis;
			ValvoNia.Base.Param.MacroPrecision = MacroPrecision;
			ValvoNia.Base.Param.MacroAngle = MacroAngle;
			ValvoNia.Base.Param.MacroCoping = MacroCoping;
			ValvoNia.Base.Param.MacroCopingType = MacroCopingType;
			ValvoNia.Base.Param.MacroCopingRadius = MacroCopingRadius;
			ValvoNia.Base.Param.MacroMillingMaxLength = MacroMillingMaxLength;
			ValvoNia.Base.Param.MacroNotchAngleMax = MacroNotchAngleMax;
			ValvoNia.Base.Param.MacroSawMachine = MacroSawMachine;
			ValvoNia.Base.Param.MacroSawAngleMax = MacroSawAngleMax;
			ValvoNia.Base.Param.MacroSawOneCut = MacroSawOneCut;
			ValvoNia.Base.Param.MacroSawProfileI = MacroSawProfileI;
			ValvoNia.Base.Param.MacroSawProfileU = MacroSawProfileU;
			ValvoNia.Base.Param.MacroSawProfileL = MacroSawProfileL;
			ValvoNia.Base.Param.MacroSawProfileTube = MacroSawProfileTube;
			ValvoNia.Base.Param.MacroSawProfileFlat = MacroSawProfileFlat;
			ValvoNia.Base.Param.MacroHaunch = MacroHaunch;
			ValvoNia.Base.Param.MacroMCut = MacroMCut;
			ValvoNia.Base.Param.CutAnalysis = CutAnalysis;
			ValvoNia.Base.Param.CutAngleMin = CutAngleMin;
			ValvoNia.Base.Param.CutAngleMax = CutAngleMax;
			ValvoNia.Base.Param.CutSubstitution = CutSubstitution;
			ValvoNia.Base.Param.CutPriority = CutPriority;
			ValvoNia.Base.Param.CutPriorityRatio = CutPriorityRatio;
			ValvoNia.Base.Param.CutRound = CutRound;
			ValvoNia.Base.Param.Leadcut = Leadcut;
			ValvoNia.Base.Param.LeadcutPrecision = LeadcutPrecision;
			ValvoNia.Base.Param.LeadcutAnalysis = LeadcutAnalysis;
			ValvoNia.Base.Param.LeadcutAngleMin = LeadcutAngleMin;
			ValvoNia.Base.Param.FaceAnalysis = FaceAnalysis;
			ValvoNia.Base.Param.ConvertHolesCutting = ConvertHolesCutting;
			ValvoNia.Base.Param.CuttingMinDiameter = CuttingMinDiameter;
			ValvoNia.Base.Param.CuttingMinLength = CuttingMinLength;
			ValvoNia.Base.Param.Unpolygonize = Unpolygonize;
			ValvoNia.Base.Param.UnpolygonizeArcChordal = UnpolygonizeArcChordal;
			ValvoNia.Base.Param.UnpolygonizeCurvePrecision = UnpolygonizeCurvePrecision;
			ValvoNia.Base.Param.CounterboreProcess = CounterboreProcess;
			ValvoNia.Base.Param.FlatStdAnalysis = FlatStdAnalysis;
			ValvoNia.Base.Param.ComplexPartManagement = ComplexPartManagement;
			// Runs once all 41 values have been assigned, so the save sees the complete new set.
			Param_Factory.SaveDataBaseParamInIniFile();
			// Each call sends one setting under its string key for the current company. The keys
			// must match the names used where these parameters are read back, so renaming a
			// property here does not rename its key.
			Param_Factory.UpdateParam(CurrentCompany.ID, "ContourAnalysis", ValvoNia.Base.Param.ContourAnalysis);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroAnalysis", ValvoNia.Base.Param.MacroAnalysis);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroPrecision", ValvoNia.Base.Param.MacroPrecision);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroAngle", ValvoNia.Base.Param.MacroAngle);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroCoping", ValvoNia.Base.Param.MacroCoping);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroCopingType", ValvoNia.Base.Param.MacroCopingType);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroCopingRadius", ValvoNia.Base.Param.MacroCopingRadius);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroMillingMaxLength", ValvoNia.Base.Param.MacroMillingMaxLength);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroNotchAngleMax", ValvoNia.Base.Param.MacroNotchAngleMax);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawMachine", ValvoNia.Base.Param.MacroSawMachine);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawAngleMax", ValvoNia.Base.Param.MacroSawAngleMax);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawOneCut", ValvoNia.Base.Param.MacroSawOneCut);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroHaunch", ValvoNia.Base.Param.MacroHaunch);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroMCut", ValvoNia.Base.Param.MacroMCut);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawProfileI", ValvoNia.Base.Param.MacroSawProfileI);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawProfileU", ValvoNia.Base.Param.MacroSawProfileU);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawProfileL", ValvoNia.Base.Param.MacroSawProfileL);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawProfileTube", ValvoNia.Base.Param.MacroSawProfileTube);
			Param_Factory.UpdateParam(CurrentCompany.ID, "MacroSawProfileFlat", ValvoNia.Base.Param.MacroSawProfileFlat);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutAnalysis", ValvoNia.Base.Param.CutAnalysis);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutAngleMin", ValvoNia.Base.Param.CutAngleMin);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutAngleMax", ValvoNia.Base.Param.CutAngleMax);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutSubstitution", ValvoNia.Base.Param.CutSubstitution);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutPriority", ValvoNia.Base.Param.CutPriority);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutPriorityRatio", ValvoNia.Base.Param.CutPriorityRatio);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CutRound", ValvoNia.Base.Param.CutRound);
			Param_Factory.UpdateParam(CurrentCompany.ID, "Leadcut", ValvoNia.Base.Param.Leadcut);
			Param_Factory.UpdateParam(CurrentCompany.ID, "LeadcutPrecision", ValvoNia.Base.Param.LeadcutPrecision);
			// The keys are not sent in the same order as the assignments above (LeadcutAngleMin
			// comes before LeadcutAnalysis). Each call is independent, so the order has no effect
			// on the result.
			Param_Factory.UpdateParam(CurrentCompany.ID, "LeadcutAngleMin", ValvoNia.Base.Param.LeadcutAngleMin);
			Param_Factory.UpdateParam(CurrentCompany.ID, "LeadcutAnalysis", ValvoNia.Base.Param.LeadcutAnalysis);
			Param_Factory.UpdateParam(CurrentCompany.ID, "FaceAnalysis", ValvoNia.Base.Param.FaceAnalysis);
			Param_Factory.UpdateParam(CurrentCompany.ID, "ConvertHolesCutting", ValvoNia.Base.Param.ConvertHolesCutting);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CuttingMinDiameter", ValvoNia.Base.Param.CuttingMinDiameter);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CuttingMinLength", ValvoNia.Base.Param.CuttingMinLength);
			Param_Factory.UpdateParam(CurrentCompany.ID, "Unpolygonize", ValvoNia.Base.Param.Unpolygonize);
			Param_Factory.UpdateParam(CurrentCompany.ID, "UnpolygonizeArcChordal", ValvoNia.Base.Param.UnpolygonizeArcChordal);
			Param_Factory.UpdateParam(CurrentCompany.ID, "UnpolygonizeCurvePrecision", ValvoNia.Base.Param.UnpolygonizeCurvePrecision);
			Param_Factory.UpdateParam(CurrentCompany.ID, "CounterboreProcess", ValvoNia.Base.Param.CounterboreProcess);
			Param_Factory.UpdateParam(CurrentCompany.ID, "FlatStdAnalysis", ValvoNia.Base.Param.FlatStdAnalysis);
			// This is the last of 40 UpdateParam calls. Every setting except the unit has one.
			Param_Factory.UpdateParam(CurrentCompany.ID, "ComplexPartManagement", ValvoNia.Base.Param.ComplexPartManagement);
			// Drawing parameters are pushed only when running as a 32-bit process. A 64-bit
			// process skips this step entirely after the company parameters have been updated.
			if (!Environment.Is64BitProcess)
			{
				// throwException: false lets a failed load return without an exception. IsLoaded
				// is then checked so the push is skipped when remoting could not be loaded.
				RemotingManager.Load(throwException: false);
				if (RemotingManager.IsLoaded)
				{
					// Runs last, after the store holds the new values, so the parameters built by
					// FromParams come from the saved settings.
					RemotingManager.RemotingControl.SetDrawingParams(RemotingDrawingParams.FromParams());
				}
			}
		}
	}
}
