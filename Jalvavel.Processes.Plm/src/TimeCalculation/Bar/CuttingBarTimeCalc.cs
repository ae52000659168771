namespace Jalvavel.Processes.Plm.TimeCalculation.Bar
{
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using Math = System.Math;
    using ValvoNia.Base.WorkstationType;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using NormeLin.Plm.OptimizeCuttingView;
    using NormeLin.Plm.WSPARAM;
    using NormeLin.Plm.WsCutParamset;
    using Jalvavel.Processes.Plm.TimeCalculation.Part;
    using System;

    /// <summary>
    /// Calcul le temps de coupe d'une barre pour un poste d'usinage de coupe
    /// </summary>
    public sealed class CuttingBarTimeCalc : BarTimeCalc
    {
        #region Var

        /// <summary>
        /// Vitesse de coupe le poste de coupe
        /// </summary>
        private double _cuttMachineCuttingSpeed = 50;

        /// <summary>
        /// Angle de coupe du sabot en degré
        /// </summary>
        private double _cuttAngle = 5;

        #endregion

        #region Method

        /// <summary>
        /// Calcule la vitesse de coupe en fonction de l'épaisseur à couper et de
        /// la vitesse de coupe du poste de coupe
        /// </summary>
        private void CalculateCuttMachineCuttingSpeed(double thickness)
        {
            // Default speed from the workstation constant, 50 if missing. It is replaced only when
            // a cut parameter row covers the thickness.
            _cuttMachineCuttingSpeed = Parameters.GetParameterValue(WsId, "TGCOACCUT", WsParamType.ConstCharact).ToDouble(50);

            // recuperation des paramètres de la WS cut
            WsCutParamset_Table wsCutParams = Parameters.GetWsCutParamset(WsId);
            if (wsCutParams != null)
            {
                // récupération de la ligne correspondante a l'épaisseur du profil
                WsCutParamset_Row wsCutRowMatch;
                // Picks the row whose range WSC_EP1..WSC_EPAIS_TOPT contains the thickness,
                // formatted with two decimals. The filter is left set on the shared table
                // afterwards.
                string thicknessFilter = string.Format("WSC_EP1 <=  {0} AND WSC_EPAIS_TOPT >= {0}", ConversionFunctions.DoubleToString(thickness, 2));
                wsCutParams.Filter = thicknessFilter;

                wsCutRowMatch = wsCutParams.GetFirst();
                if (wsCutRowMatch != null)
                {
                    _cuttMachineCuttingSpeed = Parameters.GetSpeedValue(wsCutRowMatch.WSC_VIT.ToDouble(50));
                }

            }
           

        }

        /// <summary>
        /// Calcule le temps totale de coupe
        /// </summary>
        private double CalculateWebFlageCutTime()
        {
            double firstCutTime = 0;
            double secondCutTime = 0;
            double thirdCutTime = 0;

            Profile profile = GetProfile();
            if (profile == null)
                return 0;

            // Depth covered by the angled cut across the profile height: height 300 with a 5°
            // angle gives about 300 × 0.0875 = 26.2.
            double cuttDepth = profile.GetHeight() * Math.Tan(Utility.DegreesToRadians(_cuttAngle));

            double topDistance = profile.GetTopFlangeThickness(true);

            // nous pouvons déterminer une table de correspondance en fonction de l'épaisseur de la matière à couper
            this.CalculateCuttMachineCuttingSpeed(topDistance);

            // calcul du temps de coupe
            firstCutTime = CalcTime(2 * cuttDepth, _cuttMachineCuttingSpeed);

            // Half of the flange width outside the web, less the part already taken by the angled
            // cut. Width 150, web 7 and depth 26.2 give (150−7)/2−26.2 = 45.3.
            double bottomDistance = (profile.GetBottomWidth() - profile.GetWebThickness(false)) / 2 - cuttDepth;

            // 2 fois la distance en haut et en bas
            topDistance *= 2;

            // Recomputed for double the top flange thickness, so the second cut may use a
            // different speed row.
            this.CalculateCuttMachineCuttingSpeed(topDistance);
            secondCutTime = CalcTime(2 * bottomDistance, _cuttMachineCuttingSpeed);

            // epaisseur de l'aile haute plus l'épaisseur de l'âme
            topDistance += profile.GetWebThickness(false) / Math.Sin(Utility.DegreesToRadians(_cuttAngle));

            // The web is crossed at the cut angle, so its effective thickness is web/sin(angle). A
            // web of 7 at 5° gives about 80.3.
            this.CalculateCuttMachineCuttingSpeed(topDistance);
            thirdCutTime = CalcTime(cuttDepth, _cuttMachineCuttingSpeed);

            return firstCutTime + secondCutTime + thirdCutTime;
        }

        #endregion


        public override double Calculate() 
        {
            double calcTime = base.Calculate();

            // This value is overwritten by CalculateCuttMachineCuttingSpeed before any use, so it
            // has no effect on the result.
            _cuttMachineCuttingSpeed = Parameters.GetParameterValue(WsId, "TEMP_ATELIER_FIXE", WsParamType.ConstCharact).ToDouble(50);

            // The workstation row must exist; the cast assumes WS_TYPint matches a WsType value.
            WsType wsType = (WsType) Parameters.GetWsRow(WsId).WS_TYPint;

            switch (wsType)
            {
                case WsType.CloseContour:
                case WsType.ConstructionLine:
                    
                    // Closed contour and construction line stations add only a fixed waiting time,
                    // 8 by default.
                    calcTime += Parameters.GetParameterValue(WsId, "FILI_ATTENTE_POTEAU_CAIS", WsParamType.ConstCharact).ToDouble(8);
                    break;

                case WsType.EndChamfer:    
                    calcTime += CalculateWebFlageCutTime();
                    break;

                // Coping adds nothing here; part coping time is added by CopingBarTimeCalc.
                case WsType.Coping:
                    break;

                case WsType.Default:
                {
                    Nullable<WksCuttingTechno> type = null;
                    // BAR_PRC is optional; when it is null, the coping calculation gets no cutting
                    // technology.
                    if (!OptimizeCutting.BAR_PRC.IsNullOrDbNull())
                    {
                        type = (WksCuttingTechno)(ushort)OptimizeCutting.BAR_PRC.ToInt32();
                    }

                    CopingPartTimeCalc copingCalc = new CopingPartTimeCalc();
                    copingCalc.Configure(null, TolId, WsId, MatId, Parameters);
                    // Without a part row, coping time is worked out from the bar length, the
                    // constant 10 and the largest cut thickness.
                    calcTime += copingCalc.Calculate(GetProfileLength(), 10, GetMaxCutThickness(), type);
                    break;
                }                	
            }

            // The whole time, base time included, is multiplied by the number of cuts from linear
            // nesting, so a cut count of zero gives zero.
            return calcTime * OptimizeCutting.LinearNestingManager.CutCount;
        }
    }
}
