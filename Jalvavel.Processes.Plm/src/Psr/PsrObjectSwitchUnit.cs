/*
 * Rewrites a production status report in place so that its lengths and weights use the unit system
 * chosen by Param.Unite, and swaps profile names for their equivalents in that system. Execute
 * first loads the profile equality table into _tbl, then walks bars with their parts, produced
 * parts, and bundles with their bars. Null or zero values, and values already in the target
 * system, are left untouched. A profile name is replaced only when the table has a matching row;
 * otherwise it is kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.ProfileEquality;
using Math = System.Math;

namespace Jalvavel.Processes.Plm.Psr
{
    /*
     * PSR come oggetto è memorizzato in UOM ed UOW presenti IN INPUT: non c'è innaturale conversione a monte
     */
    public class PsrObjectSwitchUnit
    {
        /// <summary>
        /// Mutated directly: callers see the converted values through the same object they passed
        /// in.
        /// </summary>
        private Jalvavel.Psr.ProductionStatusReport _psrObj;

        /// <summary>
        /// Filled only by LoadProfileConverter, so profile lookups depend on Execute having loaded
        /// it first.
        /// </summary>
        private DataTable _tbl;

        public PsrObjectSwitchUnit(Jalvavel.Psr.ProductionStatusReport psrObj)
        {
            _psrObj = psrObj;
        }

        /// <summary>
        /// Returns false without touching the report when the object or the equality table is
        /// missing.
        /// </summary>
        public bool Execute()
        {
            if (_psrObj == null || !LoadProfileConverter())
                return false;
            ConvertBar(_psrObj.Bars);
            ConvertParts(_psrObj.Parts);
            ConvertBundle(_psrObj.Bundles);
            return true;
        }

        private void ConvertBar(List<Jalvavel.Psr.BarInfo> bradavanBars)
        {
            if (bradavanBars == null)
                return;
            foreach (Jalvavel.Psr.BarInfo bar in bradavanBars)
            {
                bar.Width = ConvertMeasure(bar.Width);
                bar.Length = ConvertMeasure(bar.Length);
                bar.Profile = ConvertProfileNameIfNeeded(bar.Profile);
                bar.ScrapWidth = ConvertMeasure(bar.ScrapWidth);
                bar.ScrapWeight = ConvertWeight(bar.ScrapWeight);
                bar.ScrapLength = ConvertMeasure(bar.ScrapLength);
                bar.Weight = ConvertWeight(bar.Weight);
                if (bar.Parts == null)
                    continue;
                // Parts inside a bar get sizes and weight converted but keep their profile name.
                foreach (Jalvavel.Psr.BarPartInfo barsPart in bar.Parts)
                {
                    barsPart.Width = ConvertMeasure(barsPart.Width);
                    barsPart.Length = ConvertMeasure(barsPart.Length);
                    barsPart.Weight = ConvertWeight(barsPart.Weight);
                }
            }
        }

        private void ConvertBundle(List<Jalvavel.Psr.PsrBundleInfo> bradavanBundles)
        {
            if (bradavanBundles == null)
                return;
            foreach (Jalvavel.Psr.PsrBundleInfo bradavanBundle in bradavanBundles)
            {
                bradavanBundle.Width = ConvertMeasure(bradavanBundle.Width);
                bradavanBundle.Height = ConvertMeasure(bradavanBundle.Height);
                // Bundle bars go through the same bar conversion, profile renaming included.
                ConvertBar(bradavanBundle.Bars);
            }
        }

        private void ConvertParts(List<Jalvavel.Psr.PartsProduction> bradavanParts)
        {
            if (bradavanParts == null)
                return;
            foreach (var p in bradavanParts)
            {
                p.Width = ConvertMeasure(p.Width);
                p.Length = ConvertMeasure(p.Length);
                p.Weight = ConvertWeight(p.Weight);
                p.Profile = ConvertProfileNameIfNeeded(p.Profile);
            }
        }

        private Measurement ConvertMeasure(Measurement msr)
        {
            // A null or zero measure is returned as is and keeps its original UOM.
            if (msr == null || msr.Value == 0)
                return msr;
            if (!IsConvertible(msr.UOM))
                return msr;
            // The value is normalised to metric first, so a cm or ft input goes through the same
            // path as mm or in.
            double metricValue = msr.ToMetric(msr.UOM);
            if (Param.Unite == Unite.Imperial)
            {
                msr.UOM = UOM.@in;
                msr.Value = ConversionFunctions.MmToInches(metricValue);
            }
            else
            {
                msr.UOM = UOM.mm;
                msr.Value = metricValue;
            }

            return msr;
        }

        private Weight ConvertWeight(Weight wgt)
        {
            if (wgt == null || wgt.Value == 0)
                return wgt;
            if (!IsConvertible(wgt.UOW))
                return wgt;
            double metricValue = wgt.ToMetric();
            if (Param.Unite == Unite.Imperial)
            {
                wgt.UOW = UOW.lb;
                // Only the imperial result is rounded: a metric value of 10 becomes 10 × 2.20462 =
                // 22.0462, stored as 22.05 lb.
                wgt.Value = Math.Round(metricValue * 2.20462, 2);
            }
            else
            {
                wgt.UOW = UOW.kg;
                wgt.Value = metricValue;
            }

            return wgt;
        }

        private string ConvertProfileNameIfNeeded(string profilName)
        {
            DataRow row = null;
            try
            {
                // A null name makes Trim throw; the catch then returns the null name unchanged.
                string _filter = GetFilterString(profilName);
                DataRow[] rows = _tbl.Select(_filter);
                // With no matching row the name is kept; with several, the first row wins.
                if (rows == null || rows.Length == 0)
                    return profilName;
                row = rows[0];
            }

            catch
            {
                return profilName;
            }

            // Reads the column for the current unit system; this read is outside the try, so its
            // exceptions are not caught here.
            return row[GetFieldString()].ToTrim();
        }

        private string GetFilterString(string profilName) =>
            Param.Unite == Unite.Metric
                ? string.Format(ProfileEquality_Factory.GetClauseWhereString(), profilName.Trim())
                : string.Format(ProfileEquality_Factory.GetClauseWhereStringInch(), profilName.Trim());

        private string GetFieldString() => Param.Unite == Unite.Metric
            ? ProfileEquality_Necessary.fldProfileMetricString
            : ProfileEquality_Necessary.fldProfileImperialString;

        /// <summary>
        /// True only when the unit belongs to the other system. For example, mm under Metric
        /// returns false and the measure is left as is; units not listed are never converted.
        /// </summary>
        private bool IsConvertible(UOM uomValue)
        {
            switch (uomValue)
            {
                case UOM.mm when Param.Unite == Unite.Imperial:
                case UOM.cm when Param.Unite == Unite.Imperial:
                    return true;
                case UOM.@in when Param.Unite == Unite.Metric:
                case UOM.ft when Param.Unite == Unite.Metric:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Same rule as for lengths: only kg and g under Imperial, or lb and oz under Metric, are
        /// converted.
        /// </summary>
        private bool IsConvertible(UOW uowValue)
        {
            switch (uowValue)
            {
                case UOW.kg when Param.Unite == Unite.Imperial:
                case UOW.g when Param.Unite == Unite.Imperial:
                    return true;
                case UOW.lb when Param.Unite == Unite.Metric:
                case UOW.oz when Param.Unite == Unite.Metric:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// A null table makes Execute return false before any conversion.
        /// </summary>
        private bool LoadProfileConverter()
        {
            _tbl = ProfileEquality_Factory.GetProfileEqualityTableWithImperialMeasures();
            return _tbl != null;
        }
    }
}
