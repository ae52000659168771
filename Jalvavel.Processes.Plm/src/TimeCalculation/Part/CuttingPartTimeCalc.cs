/*
 * Estimates the time to cut a profile part, choosing the method from the workstation type.
 * Calculate starts from the base time and adds a service time per cut for coupling and coping
 * stations, a saw-angle geometry estimate for saws, or a CopingPartTimeCalc result for notching,
 * then multiplies the total by an operation count. CalculatedCuttingHeight calls
 * ConfigParamByThickness before each of its three segments, and each call overwrites the shared
 * CuttingSpeed, so the order of those calls decides which speed each segment uses.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Math = System.Math;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsCutParamset;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
  #region usings

  #endregion
  /// <summary>
  /// Calculation of the time needed to cut profile.
  /// </summary>
  public sealed class CuttingPartTimeCalc : PartTimeCalc
  {
    #region fields
    /// <summary>
    /// The default cutting speed.
    /// </summary>
    public const double DefaultCuttingSpeed = 50.0;
    /// <summary>
    /// Default cutting time
    /// </summary>
    public const double DefaultCuttingTime = 8.0;
    /// <summary>
    /// Default saw angle
    /// </summary>
    public const double DefaultSawAngle = 5.0;
    #endregion

    #region properties/indexers

    /// <summary>
    /// Gets or sets the cutting speed.
    /// </summary>
    private double CuttingSpeed { get; set; } = DefaultCuttingSpeed;
    /// <summary>
    /// Gets or sets the saw angle.
    /// </summary>
    private double SawAngle { get; set; } = DefaultSawAngle;
    #endregion

    #region c'tor/d'tor

    #endregion

    #region methods

    /// <summary>
    /// Find all params according to the thickness
    /// </summary>
    /// <param name="thickness">The profile thickness</param>
    private void ConfigParamByThickness(double thickness)
    {
      WsCutParamset_Row? selectedThickness = null;
      WsCutParamset_Table? thicknesses = Parameters.GetWsCutParamset(WsId);
      if (thicknesses != null)
      {
        // Keeps rows whose WSC_EP is at most the thickness, written with two decimals in the
        // project's number format, and takes the first remaining row. If no row matches or no
        // table exists, CuttingSpeed keeps its previous value.
        var filter = $"WSC_EP <= {thickness.ToString("N2", ConversionFunctions.NumberFormatInfo())}";
        thicknesses.Filter = filter;
        selectedThickness = thicknesses.GetFirst();
        if (selectedThickness != null)
        {
          CuttingSpeed = Parameters.GetSpeedValue(selectedThickness.WSC_VIT.ToDouble(DefaultCuttingSpeed));
        }
      }
    }

    /// <summary>
    /// Calculated Cutting height
    /// </summary>
    /// <returns></returns>
    private double CalculatedCuttingHeight()
    {
      double result = 0;
      double angleCutTime = 0;
      double widthCutTime = 0;
      double webCutTime = 0;
      Profile? profile = GetProfile();
      if (profile != null)
      {
        // Example: height 200 at the default 5 degrees gives 200 * tan(5°) ≈ 17.5.
        var heightForCut = profile.GetHeight() * Math.Tan(Utility.DegreesToRadians(SawAngle));
        var thickness = profile.GetTopFlangeThickness();
        ConfigParamByThickness(thickness);
        // The speed is scaled by 100 before CalcTime in all three segments.
        angleCutTime += CalcTime(2.0 * heightForCut, CuttingSpeed * 100.0);
        // The bottom width minus the web leaves the width on both sides; halving it and
        // subtracting the angled part gives the straight part on one side.
        var widthForCut = (profile.GetBottomWidth() - profile.GetWebThickness()) / 2.0 - heightForCut;
        // The width segment looks up its speed at twice the top-flange thickness.
        thickness *= 2;

        ConfigParamByThickness(thickness);
        widthCutTime += CalcTime(2.0 * widthForCut, CuttingSpeed * 100.0);
        // Dividing by sin of the saw angle enlarges the web thickness: a 10 mm web at 5° adds
        // about 115.
        thickness += profile.GetWebThickness() / Math.Sin(Utility.DegreesToRadians(SawAngle));

        ConfigParamByThickness(thickness);
        webCutTime += CalcTime(heightForCut, CuttingSpeed * 100.0);
        result += angleCutTime + widthCutTime + webCutTime;
      }
      return result;
    }

    /// <summary>
    /// Calculate
    /// </summary>
    public override double Calculate()
    {
      double result = base.Calculate();
      // Starts at 2 and grows by QT1 - 1 and QT2 - 1 when these are positive; QT1 = 3 and QT2 = 0
      // give 4.
      int numberForOp = 2;
      // Reset on every call, before the Saw branch changes it through ConfigParamByThickness.
      CuttingSpeed = Parameters.GetParameterValue(WsId, "WKS_SERV_CUTSPEED", WsParamType.FncParam).ToDouble(DefaultCuttingSpeed);
      ValvoNia.Base.WorkstationType.WsType wsType = (ValvoNia.Base.WorkstationType.WsType)Parameters.GetWsRow(WsId).WS_TYPint;
      switch (wsType)
      {
        case ValvoNia.Base.WorkstationType.WsType.CouplingDevice:
        case ValvoNia.Base.WorkstationType.WsType.Coping:
          result += Parameters.GetParameterValue(WsId, "WKS_SERV_MER", WsParamType.FncParam).ToDouble(DefaultCuttingTime);
          if(PartToolRow != null)
          {
            if (PartToolRow.PTO_QT1.ToInt32() > 0)
              numberForOp += PartToolRow.PTO_QT1.ToInt32() - 1;
            if (PartToolRow.PTO_QT2.ToInt32() > 0)
              numberForOp += PartToolRow.PTO_QT2.ToInt32() - 1;
          }
          break;
        case ValvoNia.Base.WorkstationType.WsType.Saw:
          result += CalculatedCuttingHeight();
          if (PartToolRow != null)
          {
            if (PartToolRow.PTO_QT1.ToInt32() > 0)
              numberForOp += PartToolRow.PTO_QT1.ToInt32() - 1;
            if (PartToolRow.PTO_QT2.ToInt32() > 0)
              numberForOp += PartToolRow.PTO_QT2.ToInt32() - 1;
          }
          break;
        // Adds nothing, so the result is the base time times 2.
        case ValvoNia.Base.WorkstationType.WsType.SawWithDisk:
          break;
        case ValvoNia.Base.WorkstationType.WsType.Notch:
          // Uses the whole profile length with 10 probings; numberForOp stays 2 here, so this time
          // is doubled.
          CopingPartTimeCalc calc = new CopingPartTimeCalc();
          calc.Configure(NestdetRow, PartToolRow, WsId, Parameters);
          result += calc.Calculate(GetProfileLength(), 10);
          break;
      }
      return result * numberForOp;
    }
    #endregion
  }
}
