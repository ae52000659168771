/*
 * Decides whether a trim cut is enabled from bar, CNC and secondary CNC settings. It tests three
 * cases in a fixed order and returns the first match; when none applies, it disables without
 * GoToWsSec.
 */
namespace NormeLin.Plm.TrimCut
{
    public class TrimCutManager
    {
        public static ITrimCutResult CheckTrimCutState(
            double? minErrorLength, bool onDemand, global::NormeLin.Plm.TrimCut.TrimCutBarParam barParam, global::NormeLin.Plm.TrimCut.TrimCutCncParam cncParam, global::NormeLin.Plm.TrimCut.CncParam cncSecParam)
        {
            if (barParam.NeedFlangeCut && !cncParam.DoFlangeCut && cncSecParam.DoFlangeCut)
            {
                // A MinScrapLength of exactly 99999.0 skips the scrap test; otherwise the scrap
                // must be strictly greater, so Min 20 with scrap 20 disables.
                if (cncParam.MinScrapLength == 99999.0 || barParam.ScrapLength > cncParam.MinScrapLength)
                    return new TrimCutEnable();
                return new TrimCutDisable(true);
            }

            if (minErrorLength.HasValue)
            {
                // With minErrorLength 50 and LengthAcc 40, this disables at once, before the scrap
                // is checked.
                if (barParam.LengthAcc < minErrorLength.Value)
                    return new TrimCutDisable(true);
                if (cncParam.MinScrapLength == 99999.0 || barParam.ScrapLength > cncParam.MinScrapLength)
                    return new TrimCutEnable();
                return new TrimCutDisable(true);
            }

            if (onDemand && cncParam.NeedCheckToolings() && cncParam.CheckToolings(barParam.Toolings))
            {
                // A single part never enables; GoToWsSec is set only when the scrap is below the
                // minimum.
                if (barParam.PartCount == 1)
                    return new TrimCutDisable(barParam.ScrapLength < cncParam.MinScrapLength);
                return barParam.ScrapLength > cncParam.MinScrapLength ? (ITrimCutResult)new TrimCutEnable() : new TrimCutDisable(true);
            }

            return new TrimCutDisable(false);
        }
    }
}
