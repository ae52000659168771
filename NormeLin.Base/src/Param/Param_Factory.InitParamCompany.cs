/*
 * Reads company-scoped settings for CurrentCompany through ValeurParam, converts each result to an
 * int, double, bool, string or enum, and writes it into a static field of ValvoNia.Base.Param.
 * When no connection is passed, ConnexionManager.PlmMain is used. Six production and GUID settings
 * are loaded only in debug mode or when the PartManager feature module is absent; all later
 * assignments run on each call. Several fields pass their own current value as the fallback, so a
 * missing setting leaves them as they were before the call.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ed;

namespace NormeLin.Base.Param
{
	public static partial class Param_Factory
	{
		/// <summary>
		/// Loads company-level settings for CurrentCompany into the static ValvoNia.Base.Param fields.
		/// Every value goes through ValeurParam with a fallback, so a missing setting yields that
		/// fallback rather than leaving the field untouched.
		/// </summary>
		public static void InitParamCompany(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null)
			{
				// Substituting the main connection here means later calls that pass cnxObject
				// never receive null from this method.
				cnxObject = ConnexionManager.PlmMain;
			}
			// When PartManager is present outside debug mode, this block is skipped and these six
			// fields keep whatever values they already held.
			if (Variables.IsModeDebug || !ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.PartManager))
			{
				// The integer is cast to the enum without validation, so a stored number with no
				// matching member still becomes a ProdPriorityMode value.
				ValvoNia.Base.Param.ProdPriorityMode = (ProdPriorityMode)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(67842), 0, null, cnxObject));
				ValvoNia.Base.Param.MefDefaultPriority = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71416), 0, null, cnxObject));
				// This line and the next pass null as the connection, and the two after them omit
				// that argument, so unlike their neighbours they do not use cnxObject. The flag is
				// true only for exactly 1; a stored 2 yields false.
				ValvoNia.Base.Param.bPreAssemblage = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(67869), 0, null, null)) == 1;
				ValvoNia.Base.Param.GestionGuid = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71407), 0, null, null)) == 1;
				ValvoNia.Base.Param.GuidType = (GuidType)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71373), 0, null));
				// Here the fallback is itself a key built by azm, and the result is always turned
				// into a string.
				ValvoNia.Base.Param.PartGuidSeparator = ValeurParam(CurrentCompany.ID, azm(70786), azm(70806)).ToString();
			}
			ValvoNia.Base.Param.PackageComponentsView = (PackageComponentsView)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70815), 0, null, cnxObject));
			ValvoNia.Base.Param.PackageAutoNumMode = (PackageAutoNumMode)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(74386), 0, null, cnxObject));
			ValvoNia.Base.Param.PackageMaxLength = Convert.ToDouble(ValeurParam(CurrentCompany.ID, azm(74336), 0, null, cnxObject));
			// Convert.ToBoolean treats any nonzero number as true, but if the value comes back as
			// a string, only "True" or "False" parse and a string such as "1" throws
			// FormatException.
			ValvoNia.Base.Param.PackageManagement = Convert.ToBoolean(ValeurParam(CurrentCompany.ID, azm(74355), 0, null, cnxObject));
			ValvoNia.Base.Param.GestionNormeEN1090 = Convert.ToBoolean(ValeurParam(CurrentCompany.ID, azm(70661), 0, null, cnxObject));
			// The fallback is -1 rather than 0, so a missing setting yields -1 here, as it does
			// for CodePage and DefaultMatCodId below.
			ValvoNia.Base.Param.DefaultExecutionClassId = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70687), -1, null, cnxObject));
			ValvoNia.Base.Param.DefaultCodePage = Convert.ToBoolean(ValeurParam(CurrentCompany.ID, azm(71147), 0, null, cnxObject));
			ValvoNia.Base.Param.CodePage = (CodePage)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70245), -1, null, cnxObject));
			ValvoNia.Base.Param.DefaultMatCodId = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70259), -1, null, cnxObject));
			ValvoNia.Base.Param.NewProdMod = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(73551), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.CheckGrugeagePlasmaOxy = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(73086), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.CheckGrugeagePlasmaOxyAuto = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(73009), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.CheckGrugeageToolCode = ValeurParam(CurrentCompany.ID, azm(72357), azm(71739), null, cnxObject).ToString();
			// A missing tool diameter falls back to 20, not 0.
			ValvoNia.Base.Param.CheckGrugeageToolDiameter = Convert.ToDouble(ValeurParam(CurrentCompany.ID, azm(74434), 20, null, cnxObject));
			ValvoNia.Base.Param.Welds = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(74416), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.CheckingProduction = Convert.ToBoolean(ValeurParam(CurrentCompany.ID, azm(74426), 0, null, cnxObject));
			ValvoNia.Base.Param.IntenalFaceManagement = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71741), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.CarriageAutoNum = Convert.ToBoolean(ValeurParam(CurrentCompany.ID, azm(71699), 0, null, cnxObject));
			// Convert.ToString on the integer fallback 0 gives "0", so a missing prefix becomes
			// the text "0" rather than an empty string.
			ValvoNia.Base.Param.CarriageAutoPrefix = Convert.ToString(ValeurParam(CurrentCompany.ID, azm(71708), 0, null, cnxObject));
			// Passing the field as its own fallback makes a missing setting a no-op: if
			// ShpWeightCoef is 3 before the call and the key is absent, it stays 3. The same holds
			// for the next three lines and for MarkingTechnology and ScribingTechnology.
			ValvoNia.Base.Param.ShpWeightCoef = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71018), ValvoNia.Base.Param.ShpWeightCoef, null, cnxObject));
			ValvoNia.Base.Param.ShpAreaCoef = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71034), ValvoNia.Base.Param.ShpAreaCoef, null, cnxObject));
			ValvoNia.Base.Param.ShpWeightType = (WeightType)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70980), (int)ValvoNia.Base.Param.ShpWeightType, null, cnxObject));
			ValvoNia.Base.Param.CpyWeightType = (WeightType)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70926), (int)ValvoNia.Base.Param.CpyWeightType, null, cnxObject));
			ValvoNia.Base.Param.EmployeeAttendanceAnalysis = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70942), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.AnalysisProjectDowntime = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70379), 0, null, cnxObject));
			ValvoNia.Base.Param.AnalysisEmployeeDowntime = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71087), 0, null, cnxObject));
			ValvoNia.Base.Param.AnalysisWorkstationDowntime = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71040), 0, null, cnxObject));
			ValvoNia.Base.Param.AnalysisAutorefreshDelay = ValeurParam(CurrentCompany.ID, azm(71056), 0).ToInt32(0);
			// The fallback 1 maps to DayOfWeek.Monday, since Sunday is 0. Enum.ToObject does not
			// reject numbers outside 0 to 6.
			ValvoNia.Base.Param.AnalysisFirstDayOfWeek = (DayOfWeek)Enum.ToObject(typeof(DayOfWeek), ValeurParam(CurrentCompany.ID, azm(74306), 1).ToInt32(0));
			ValvoNia.Base.Param.PreparationDegreeManagement = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(74255), 0)) == 1;
			ValvoNia.Base.Param.Display3DUseBReps = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(74335), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.AnalyseRptTraceabilityId = ValeurParam(CurrentCompany.ID, azm(70396), -1, null, cnxObject).ToInt32(-1);
			// Trimming means a value made only of spaces ends up as an empty folder string, the
			// same as the string.Empty fallback.
			ValvoNia.Base.Param.AnalysExporteFolderTraceability = ValeurParam(CurrentCompany.ID, azm(70347), string.Empty, null, cnxObject).ToString().Trim();
			ValvoNia.Base.Param.AnalyseRptSectionNestingId = ValeurParam(CurrentCompany.ID, azm(70358), -1, null, cnxObject).ToInt32(-1);
			ValvoNia.Base.Param.AnalyseRptPlateNestingId = ValeurParam(CurrentCompany.ID, azm(73561), -1, null, cnxObject).ToInt32(-1);
			ValvoNia.Base.Param.AnalyseExportRptShopDrawing = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(73138), 0, null, cnxObject)) == 1;
			ValvoNia.Base.Param.StockPniInterface = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(73066), 0, null, cnxObject)) == 1;
			// This is the only flag here with fallback 1, so a missing setting turns it on.
			ValvoNia.Base.Param.StockFeedbackAuto = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71160), 1, null, cnxObject)) == 1;
			ValvoNia.Base.Param.MarkingTechnology = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71116), ValvoNia.Base.Param.MarkingTechnology, null, cnxObject));
			ValvoNia.Base.Param.ScribingTechnology = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(71135), ValvoNia.Base.Param.ScribingTechnology, null, cnxObject));
			ValvoNia.Base.Param.SubContractingReportExport = ValeurParam(CurrentCompany.ID, azm(70317), -1, null, cnxObject).ToInt32(-1);
			ValvoNia.Base.Param.PlanProjectType = (PlanProjectType)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70328), 0, null, cnxObject));
			ValvoNia.Base.Param.PlanTimeEntryFormatMode = (PlanTimeEntryFormatModeValues)Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70281), 0, null, cnxObject));
			// From here to the end, no connection argument is passed, so cnxObject is not
			// forwarded for these settings.
			ValvoNia.Base.Param.PlanSubcontractorTimeInput = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70996), 0)) == 1;
			ValvoNia.Base.Param.MetAutoPartGen = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70959), 0)) == 1;
			ValvoNia.Base.Param.ShipementDrawingInfo = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(70973), 0)) == 1;
			ValvoNia.Base.Param.NstScrapOptionsManagement = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(72187), 0)) == 1;
			ValvoNia.Base.Param.OperationsAccordingPresence = Convert.ToInt32(ValeurParam(CurrentCompany.ID, azm(72108), 0)) == 1;
			// The result is trimmed, so surrounding spaces in the stored postfix are dropped
			// before use.
			ValvoNia.Base.Param.MefQtyAddPostFix = ValeurParam(CurrentCompany.ID, azm(72093), string.Empty).ToString().Trim();
		}
	}
}
