/*
 * Loads stored settings into the static ValvoNia.Base.Param properties. Each value is read with
 * Param_Factory.ValeurParam, using a fallback given per key, and converted to a bool, number or
 * enum. Ten default-profile IDs are gathered, and their positive values are fetched in one
 * Profile_Factory.GetByIds call. That one table is then reused to work out every profile prefix.
 * After that, the drawing settings can be pushed to the remoting manager and the values saved to
 * ini files. InitParam_Nesting separately reads three nesting flags.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Remoting;
using NormeLin.Base.Profile;
using System;
using System.Collections.Generic;

namespace NormeLin.Base.Param
{
  public static partial class Param_Factory
  {
    /// <summary>
    /// Order matters. The prefix lines need the profile IDs and byIds set above them, and the
    /// remoting step reads the Param values assigned before it. loadManager gates the remoting step
    /// and updateIniFiles gates the final save.
    /// </summary>
    public static void InitParam_Winsteel(bool loadManager = true, bool updateIniFiles = true)
    {
      // A flag is true only when the stored value converts to exactly 1, so 0, 2 or -1 all give
      // false. If Convert.ToInt32 throws on a stored value, none of the later settings are
      // assigned.
      ValvoNia.Base.Param.BackWeb = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(129414), (object) 0)) == 1;
      ValvoNia.Base.Param.GaugeLine = Convert.ToDouble(Param_Factory.ValeurParam(ed.azm(129350), (object) 0));
      ValvoNia.Base.Param.DefaultMarkingHeight = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(129357), (object) 15));
      ValvoNia.Base.Param.PreviewEyeshot2D = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(129316), (object) 1)) == 1;
      ValvoNia.Base.Param.MarkingProportionalFont = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(129339), (object) 15)) == 1;
      ValvoNia.Base.Param.ToolingEdgeGap = Convert.ToDouble(Param_Factory.ValeurParam(ed.azm(129297), (object) 1));
      ValvoNia.Base.Param.MacroRobot = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67302), (object) 1)) == 1;
      ValvoNia.Base.Param.MacroTelsazo = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67314), (object) 1)) == 1;
      // Fenlavan, oxy and plasma macros depend on the robot macro: when MacroRobot is off they stay
      // false whatever their stored value, so MacroRobot must be assigned before these lines.
      ValvoNia.Base.Param.MacroFenlavan = ValvoNia.Base.Param.MacroRobot && Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67326), (object) 0)) == 1;
      ValvoNia.Base.Param.MacroOxy = ValvoNia.Base.Param.MacroRobot && Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67198), (object) 1)) == 1;
      ValvoNia.Base.Param.MacroPlasma = ValvoNia.Base.Param.MacroRobot && Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67140), (object) 1)) == 1;
      ValvoNia.Base.Param.MacroNotchWidth = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67133), (object) 100));
      ValvoNia.Base.Param.MacroNotchThickness = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67551), (object) 10));
      ValvoNia.Base.Param.NextTab = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67153), (object) 0)) == 1;
      ValvoNia.Base.Param.NotchFlat = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67081), (object) 0)) == 1;
      // The cast does not check that the integer names a member of PartMasterAuto, so any stored
      // number is kept as is.
      ValvoNia.Base.Param.MasterAuto = (PartMasterAuto) Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67092), (object) 1));
      ValvoNia.Base.Param.NotchAngle = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67400), (object) 0)) == 1;
      ValvoNia.Base.Param.MacroNotch = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67412), (object) 0)) == 1;
      ValvoNia.Base.Param.MacroMilling = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67454), (object) 1)) == 1;
      ValvoNia.Base.Param.bVideSelectionAction = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67467), (object) 0)) == 1;
      ValvoNia.Base.Param.Lancement = (ParamLancement) Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67360), (object) 1));
      ValvoNia.Base.Param.PrintBeforeShopDrawing = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67523), (object) 0)) == 1;
      ValvoNia.Base.Param.DisplayToolingCod = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67535), (object) 0)) == 1;
      // Profile IDs use the ToInt32 extension with -1 as its argument, while ValeurParam falls
      // back to 0. Both non-positive values are discarded when the ID set is built below.
      ValvoNia.Base.Param.DefaultPrfAutoFlatStdId = Param_Factory.ValeurParam(ed.azm(67335), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoPlateMetricId = Param_Factory.ValeurParam(ed.azm(67485), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoPlateImperialId = Param_Factory.ValeurParam(ed.azm(66768), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoSquarTubeId = Param_Factory.ValeurParam(ed.azm(67359), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoRectTubeId = Param_Factory.ValeurParam(ed.azm(67374), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoRoundTubeId = Param_Factory.ValeurParam(ed.azm(66810), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateMetricId = Param_Factory.ValeurParam(ed.azm(66739), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateImperialId = Param_Factory.ValeurParam(ed.azm(67105), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoGratingMetricId = Param_Factory.ValeurParam(ed.azm(67552), (object) 0).ToInt32(-1);
      ValvoNia.Base.Param.DefaultPrfAutoGratingImperialId = Param_Factory.ValeurParam(ed.azm(67503), (object) 0).ToInt32(-1);
      // The HashSet removes duplicates, so categories that share one profile ID cause a single
      // lookup.
      HashSet<int> idSet = new HashSet<int>()
      {
        ValvoNia.Base.Param.DefaultPrfAutoFlatStdId,
        ValvoNia.Base.Param.DefaultPrfAutoPlateMetricId,
        ValvoNia.Base.Param.DefaultPrfAutoPlateImperialId,
        ValvoNia.Base.Param.DefaultPrfAutoSquarTubeId,
        ValvoNia.Base.Param.DefaultPrfAutoRectTubeId,
        ValvoNia.Base.Param.DefaultPrfAutoRoundTubeId,
        ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateMetricId,
        ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateImperialId,
        ValvoNia.Base.Param.DefaultPrfAutoGratingMetricId,
        ValvoNia.Base.Param.DefaultPrfAutoGratingImperialId
      };
      // Zero and negative IDs are dropped so unset categories are never queried. For example, if
      // only the flat and round tube IDs are 12 and 40, the set becomes {12, 40}.
      idSet.RemoveWhere(match => match <= 0);
      // This table is the only profile lookup in the method. Every GetProfileAutoPrefix call below
      // reads from it, so those calls must stay after this line.
      Profile_Table byIds = Profile_Factory.GetByIds(idSet, null);
      // The unfiltered ID is passed even when it is 0 or -1, together with the table that left it
      // out.
      ValvoNia.Base.Param.StandardFlatsPrefix = Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoFlatStdId, byIds);
      ValvoNia.Base.Param.GratingPrefixMetric = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoGratingMetricId, byIds));
      // The imperial variant passes Unite.uS to ProfilePrefix.GetFromString, while the metric line
      // above calls the one-argument form.
      ValvoNia.Base.Param.GratingPrefixImperial = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoGratingImperialId, byIds), Unite.uS);
      // The value is turned into a string and trimmed, so surrounding whitespace in the stored
      // entry is dropped.
      ValvoNia.Base.Param.AlveolarBeam = Param_Factory.ValeurParam(ed.azm(66644), (object) "").ToString().Trim();
      ValvoNia.Base.Param.LargePlatTotal = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(66601), (object) 0)) == 1;
      ValvoNia.Base.Param.LargePlatTolerance = Convert.ToDouble(Param_Factory.ValeurParam(ed.azm(66611), (object) 0));
      ValvoNia.Base.Param.LargePlatAllRectangle = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(66617), (object) 0)) == 1;
      ValvoNia.Base.Param.SquareTubesPrefix = Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoSquarTubeId, byIds);
      ValvoNia.Base.Param.LargePlatLargeurMax = Convert.ToDouble(Param_Factory.ValeurParam(ed.azm(67013), (object) 0));
      ValvoNia.Base.Param.LargePlatRectangle = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(66706), (object) 0)) == 1;
      ValvoNia.Base.Param.LargePlatEpaisseurMax = Convert.ToDouble(Param_Factory.ValeurParam(ed.azm(66587), (object) 0));
      ValvoNia.Base.Param.GussetPrefixMetric = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoPlateMetricId, byIds));
      ValvoNia.Base.Param.GussetPrefixImperial = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoPlateImperialId, byIds), Unite.uS);
      ValvoNia.Base.Param.CheckerPlatePrefixMetric = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateMetricId, byIds));
      ValvoNia.Base.Param.CheckerPlatePrefixImperial = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoCheckerPlateImperialId, byIds), Unite.uS);
      ValvoNia.Base.Param.LargePlatRotation = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(66570), (object) 0)) == 1;
      ValvoNia.Base.Param.RectangularTubesPrefix = Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoRectTubeId, byIds);
      ValvoNia.Base.Param.RoundTubesPrefix = Profile_Factory.GetProfileAutoPrefix(ValvoNia.Base.Param.DefaultPrfAutoRoundTubeId, byIds);
      ValvoNia.Base.Param.LargePlatPreference = (FlatStdWidthPreference) Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(66712), (object) 0));
      // The non-short-circuit & evaluates both operands, which are plain booleans. Remoting is
      // touched only in a 64-bit process and only when loadManager is true.
      if (Environment.Is64BitProcess & loadManager)
      {
        RemotingManager.Load(false);
        // The push is attempted only if the load left the manager loaded. Otherwise the method
        // goes straight to the ini step.
        if (RemotingManager.IsLoaded)
        {
          try
          {
            // FromParams runs after every assignment above, so it reads the values just loaded.
            // Only this call is inside the try, so an exception from Load itself is not caught
            // here.
            RemotingManager.RemotingControl.SetDrawingParams(RemotingDrawingParams.FromParams());
          }
          catch (Exception ex)
          {
            // A failed push is logged and swallowed, so the ini save below still runs.
            Log.WriteLog(ex, ed.azm(66959), "", false);
          }
        }
      }
      // With updateIniFiles false, the static Param values stay updated but nothing is written
      // back to the ini files.
      if (!updateIniFiles)
        return;
      Param_Factory.SaveDataBaseParamInIniFile();
    }

    /// <summary>
    /// Reads three nesting flags, each defaulting to 0 and therefore false. It does no profile
    /// lookup, remoting or ini writing, and it does not depend on InitParam_Winsteel having run.
    /// </summary>
    public static void InitParam_Nesting()
    {
      ValvoNia.Base.Param.UpdateDorrevikNestingLink = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67650), (object) 0)) == 1;
      ValvoNia.Base.Param.AutoForcedSymetrie = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67679), (object) 0)) == 1;
      ValvoNia.Base.Param.MebAutoManual = Convert.ToInt32(Param_Factory.ValeurParam(ed.azm(67639), (object) 0)) == 1;
    }
  }
}
