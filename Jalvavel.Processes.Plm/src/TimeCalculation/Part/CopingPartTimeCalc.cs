using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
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
  /// Calculation of the time needed to cut notches, including probing.
  /// </summary>
  public sealed class CopingPartTimeCalc : PartTimeCalc
  {
    #region fields

    /// <summary>
    /// The default time needed to initially probe the profile.
    /// </summary>
    public const double DefaultInitialProbingTime = 20.0;
    /// <summary>
    /// The default time needed to re-probe the profile after a cut.
    /// </summary>
    public const double DefaultPrimingProbingTime = 10.0;
    /// <summary>
    /// The default cutting speed.
    /// </summary>
    public const double DefaultCuttingSpeed = 500.0;

    #endregion

    #region properties/indexers

    #endregion

    #region c'tor/d'tor

    #endregion

    #region methods

    /// <summary>
    /// Calculated Cutting height
    /// </summary>
    /// <returns></returns>
    private double CalculatedCuttingHeight()
    {
      double result = 0;
      Profile? profile = GetProfile();
      if (profile != null)
      {
        double thickness = profile.GetFlangeThickness(false);
        double webThickness = profile.GetWebThickness();
        // max(FlangeThickness, WebThickness)
        double thicknessToUse = thickness > webThickness ? thickness : webThickness;
        // The cut thickness comes from the thicker of flange and web, so the slowest parameters
        // apply to the whole part.
        result = CamHelper.GetMaxCutThickness(GetCam(), thicknessToUse);
      }
      return result;
    }

    /// <summary>
    /// Calculate
    /// </summary>
    public override double Calculate()
    {
      double result = base.Calculate();
      // Only these workstation types add notching time; any other type returns just the base time.
      var wsType = (ValvoNia.Base.WorkstationType.WsType)Parameters.GetWsRow(WsId).WS_TYPint;
      if (wsType == ValvoNia.Base.WorkstationType.WsType.None || wsType == ValvoNia.Base.WorkstationType.WsType.Saw || wsType == ValvoNia.Base.WorkstationType.WsType.Notch)
      {
        if (PartToolRow != null)
        {
          result += Calculate(PartToolRow.PTO_QT1.ToDouble(),
            PartToolRow.PTO_QT2.ToDouble(),
            PartToolRow.PTO_QT3.ToInt32(),
            PartToolRow.PTO_QT4.ToInt32());
        }
      }
      return result;
    }

    /// <summary>
    /// Calculate the time needed to cut and probe
    /// </summary>
    /// <param name="webLength">The length of the web cut</param>
    /// <param name="flangeLength">The length of the flange cut</param>
    /// <param name="nbWebProbing">The number of web cuts</param>
    /// <param name="nbFlangeProbing">The number of flange cuts</param>
    public double Calculate(double webLength, double flangeLength, int nbWebProbing, int nbFlangeProbing)
    {
      // Web and flange lengths and probe counts are summed, so time depends only on the totals,
      // not on how they split between web and flange.
      return Calculate(webLength + flangeLength, nbWebProbing + nbFlangeProbing, CalculatedCuttingHeight());
    }

    /// <summary>
    /// Calculate the time needed to cut and probe
    /// </summary>
    /// <param name="totalLength">Total length on which cutting</param>
    /// <param name="totalProbing">The number of cuts</param>
    public double Calculate(double totalLength, int totalProbing)
    {
      return Calculate(totalLength, totalProbing, CalculatedCuttingHeight());
    }

    /// <summary>
    /// Calculate the time needed to cut and probe
    /// </summary>
    /// <param name="totalLength">Total length on which cutting</param>
    /// <param name="totalProbing">The number of cuts</param>
    /// <param name="maxCutThickness">The maximum thickness to find the corresponding cutting params</param>
    /// <param name="cuttingTechno">Type of cutting method</param>
    public double Calculate(double totalLength, int totalProbing, double maxCutThickness, WksCuttingTechno? cuttingTechno = null)
    {
      double result = 0;
      // Each workstation parameter falls back to its default constant when it is missing or not
      // convertible.
      double initialProbingTime = Parameters.GetParameterValue(WsId, "WKS_SERV_INPROB", WsParamType.FncParam).ToDouble(DefaultInitialProbingTime);
      double primingProbingTime = Parameters.GetParameterValue(WsId, "WKS_SERV_PROB", WsParamType.FncParam).ToDouble(DefaultPrimingProbingTime);
      double cuttingSpeed = Parameters.GetParameterValue(WsId, "WKS_SERV_CUTSPEED", WsParamType.FncParam).ToDouble(DefaultCuttingSpeed);
      List<WsCutParamset_Row> thicknesses = Parameters.GetWsCutParamset(WsId, cuttingTechno).FindByThickness(WsId, MatId, maxCutThickness);
      // Initial probing is added once, whatever the number of cuts, including zero.
      result += initialProbingTime;

      // With several matching rows the largest candidate time wins, so the estimate is
      // conservative. For example, rows giving 40 and 55 yield 55.
      double totalTime = 0.0;
      if (thicknesses.Count > 0)
      {
        foreach (WsCutParamset_Row thicknessRow in thicknesses)
        {
          cuttingSpeed = Parameters.GetSpeedValue(thicknessRow.WSC_VIT.ToDouble(DefaultCuttingSpeed));
          // A row without a re-probing time counts as zero here, not as the workstation default.
          primingProbingTime = thicknessRow.WSC_AMO.ToDouble(0);
          var denumerator = (totalProbing * primingProbingTime) + CalcTime(totalLength, cuttingSpeed);
          if (denumerator > totalTime)
            totalTime = denumerator;
        }
        result += totalTime;
      }
      else
      {
        // Without matching rows the workstation-level probing time and cutting speed are used
        // instead.
        result += (totalProbing * primingProbingTime);
        result += CalcTime(totalLength, cuttingSpeed);
      }
      return result;
    }
    #endregion
  }
}
