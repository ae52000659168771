/*
 * Converts values read on the Fnc side into the enums of the HMI gateway model: face flags, side
 * strings, tool-code suffixes, numeric codes, probe word lists and mark modes. Each extension maps
 * one input on its own, and most return a default enum value when nothing matches. The tool-type
 * lookup reads the shared PegasoHmiTsDictionary table at the end of the class. Both probe methods
 * reverse the list they are given.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base.WA.Extensions;
using Jalvavel.Fnc;
using Jalvavel.Hmi.Gateway.Api.Model;

namespace Jalvavel.Hmi.Models
{
  public static class HMIModelExtension
  {
    /// <summary>
    /// Treats exactly zero, including negative zero, as no value and returns NaN; every other input
    /// passes through unchanged, NaN included.
    /// </summary>
    public static Double DefaultToNaN(this Double input)
    {
      if(input == 0) return Double.NaN;
      return input;
    }

    /// <summary>
    /// The checks run in order, so DA wins over DB and DC: DA|DC gives A, DA|DB gives AB, DB|DC
    /// gives B, and CD needs DC|DD with neither DA nor DB.
    /// </summary>
    public static OperationSide FncToHmiSide(this FncFace input)
    {
			if(input == FncFace.Unknow) return OperationSide.Undefined;
			if(input.HasFlag(FncFace.DA)) return input.HasFlag(FncFace.DB) ? OperationSide.AB : OperationSide.A;
			if(input.HasFlag(FncFace.DB))  return OperationSide.B;
			if(input.HasFlag(FncFace.DC)) return input.HasFlag(FncFace.DD) ? OperationSide.CD : OperationSide.C;
			if(input.HasFlag(FncFace.DD))  return OperationSide.D;
			return OperationSide.Undefined;
		}

		/// <summary>
		/// Null or blank input stays SingleHead. ".1" sets LeftHead; ".2" then upgrades that to
		/// BothHead or, on its own, gives RightHead. For example "X.1.2" gives BothHead, and "1.2"
		/// gives RightHead because it contains ".2" but not ".1".
		/// </summary>
		public static HeadCycle FncSideToHmiHeadCycle(this string input)
    {
      var headCycle = HeadCycle.SingleHead;
      if(!String.IsNullOrWhiteSpace(input))
      {
	      if(input.Contains(".1")) headCycle = HeadCycle.LeftHead;
	      if(input.Contains(".2")) headCycle = headCycle == HeadCycle.LeftHead ? HeadCycle.BothHead : HeadCycle.RightHead;
			}
      return headCycle;
    }

    public static ToolType FncToHmiToolType(this string input)
    {
      // Null input throws here on Length; input shorter than two characters yields NOTDEFINED.
      if(input.Length < 2) return ToolType.NOTDEFINED;
      // Only the last two characters are looked up, so "T101" becomes "01" and maps to PUNCH; an
      // unknown suffix gives NOTDEFINED.
      input = input.Substring(input.Length - 2, 2);
      return PegasoHmiTsDictionary.ContainsKey(input) ? PegasoHmiTsDictionary[input] : ToolType.NOTDEFINED;
    }

    public static CompensationType FncToHmiCompensation(this Int32 input)
    {
      var retVal = CompensationType.None;
      // Only the exact codes 41 and 42 are recognised; any other value gives None.
      if(input == 41) retVal = CompensationType.Left;
      if(input == 42) retVal = CompensationType.Right;
      return retVal;
    }

    public static ProbeCode FncToHmiProbe(this List<String> input, Boolean isPlate = true)
    {
      var retVal = ProbeCode.None;
      // With isPlate false nothing is read and None is returned.
      if(isPlate)
      {
        // List.Reverse works in place, so the caller's list stays reversed afterwards. Walking it
        // backwards with a break on the first success makes the last parseable entry of the
        // original order win.
        input.Reverse();
        foreach(var item in input)
        {
          if(Enum.TryParse(item, out retVal)) break;
        }
			}
      return retVal;
    }

    public static ProbeReference FncToHmiProbeReference(this List<String> input, Boolean isPlate = false)
    {
      var retVal = ProbeReference.None;
      // Runs only when isPlate is false, which is the opposite of FncToHmiProbe's default.
      if(!isPlate)
      {
        // Reverses the caller's list in place. The loop never breaks, so each later match
        // overwrites the one before. If entries read as 810 and then 830 in the original order,
        // they are walked as 830 then 810 and yield Bottom, so the first matching entry of the
        // original order wins.
        input.Reverse();
        foreach(var item in input)
        {
          // Convert.ToInt32 throws on text it cannot read as a number, so every entry must give a
          // numeric code after Mid(1). Codes other than 810, 820 and 830 leave the result
          // unchanged.
          var code = Convert.ToInt32(item.Mid(1));
          if(code == 810) retVal = ProbeReference.Bottom;
          if(code == 820) retVal = ProbeReference.Center;
          if(code == 830) retVal = ProbeReference.Top;
        }
      }
      return retVal;
    }

    public static UnloadingType FncToHmiUnload(this Int32 input)
    {
      var retVal = UnloadingType.None;
      // 15 maps to Automatic and 16 to Manual; every other value gives None.
      switch(input)
      {
        case 15: retVal = UnloadingType.Automatic; break;
        case 16: retVal = UnloadingType.Manual; break;
      }
      return retVal;
    }

    public static ToolType FncMarkModeToHmiToolType(this FncMark input)
    {
      switch(input)
      {
        case FncMark.Standard: return ToolType.MARK_88;
        case FncMark.Drawer: return ToolType.MARK_87;
        case FncMark.Milling: return ToolType.POCKET;
        case FncMark.Plasma: return ToolType.PLA_MK;
        case FncMark.Scribing: return ToolType.POCKET_68;
        case FncMark.Inkjet: return ToolType.MARK_JET;
        // Both inkjet modes share the MARK_JET tool.
        case FncMark.InkjetBarCode: return ToolType.MARK_JET;
        case FncMark.Laser: return ToolType.LASER;
        case FncMark.Pneumatic: return ToolType.MARK_86;
        // Any unlisted mode falls back to MARK_88, the same tool as Standard.
        default: return ToolType.MARK_88;
      }
    }

    /// <summary>
    /// A static, mutable table shared by every caller. Keys are tool-code suffixes, and some tools
    /// appear under more than one key, such as POINT under "26" and "28".
    /// </summary>
    public static Dictionary<String, ToolType> PegasoHmiTsDictionary = new Dictionary<String, ToolType>()
    {
      {"01", ToolType.PUNCH},
      {"12", ToolType.PUNCH_12},
      {"13", ToolType.PUNCH_13},
      {"14", ToolType.PUNCH_14},
      {"15", ToolType.PUNCH_15},
      {"16", ToolType.PUNCH_MK},
      {"17", ToolType.PUNCH_NOTCH},
      {"18", ToolType.PUNCH_18},
      {"19", ToolType.PUNCH_19},
      {"20", ToolType.PUNCH_POINT},
      {"21", ToolType.DRILL_32},
      {"22", ToolType.DRILL_33},
      {"23", ToolType.DEBURR},
      {"24", ToolType.FLARE},
      {"25", ToolType.DEBURR_36},
      {"26", ToolType.POINT},
      {"27", ToolType.BORE},
      {"28", ToolType.POINT},
      {"60", ToolType.TAP},
      {"70", ToolType.SHEAR},
      {"71", ToolType.PLA},
      {"72", ToolType.OXY},
      {"73", ToolType.PLA_MK},
      {"74", ToolType.OXY_BEV},
      {"80", ToolType.OXY_TB},
      {"93", ToolType.LASER},
      {"90", ToolType.MILL},
      {"1.1", ToolType.POCKET},
      {"2.1", ToolType.POCKET},
      {"1.2", ToolType.POCKET_68},
      {"2.2", ToolType.POCKET_69},
      {"2.3", ToolType.SENSE_70},
      {"2.4", ToolType.TAP_71},
      {"2.5", ToolType.DFLARE},
      {"2.6", ToolType.DDEBURR},
      {"2.7", ToolType.POCKET_75},
      {"2.8", ToolType.POCKET_76},
      {"2.9", ToolType.PENCIL_77},
      {"3.0", ToolType.PENCIL_78},
      {"3.1", ToolType.POCKET_79},
      {"3.2", ToolType.SENSE_80},
      {"3.3", ToolType.MARK_86},
      {"3.4", ToolType.MARK_87},
      {"3.5", ToolType.MARK_88},
      // A key holds one tool (a second one stopped the class from starting): "3.3" MARK_JET and
      // "3.5" MARK_LAS give way to MARK_86 and MARK_88 above.
    };
  }
}
