/*
 * Turns SAP characteristic and operation records back into profile classes, materials, treatments,
 * dimensions and toolings, and releases the mapper's resources on disposal. ReverseMapProfileClass
 * picks a class by matching a profile value against constant sets, then lets the suffix of a
 * profile code override it. MapMaterial and MapTreatment read the class name from the first
 * record's Matnr and send the whole collection to a per-class mapper. Map1DTreatment and
 * MapDimensions walk the records by their Atnam name. MapEToolings reads a row of partTable, and
 * Dispose clears the shared fields, the part table manager and every project's parts.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm;
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        /// <summary>
        /// Returns Unknown when both inputs are empty or match nothing; a recognised code suffix
        /// takes precedence over the class derived from the value.
        /// </summary>
        static internal SapProfileClass ReverseMapProfileClass(string? msProfiloValue, string? msProfiloCode)
        {
            SapProfileClass SpProfileClass = SapProfileClass.Unknown;
            if (!string.IsNullOrEmpty(msProfiloValue))
            {
                // Trimming first lets values padded with spaces still match the constant sets.
                msProfiloValue = msProfiloValue.Trim();
                // MSTR sets are tested first, so a value present both here and in an MSTU or MSPC
                // set resolves to MSTR.
                if (Constants.SapMSTRi1Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSTRi2Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSTRi3Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSTRu1Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSTRu2Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSTRt1Shaped.Contains(msProfiloValue)) SpProfileClass = SapProfileClass.MSTR;
                else if (Constants.SapMSTUrShaped.Except(Constants.SapMSPCruShaped).Contains(msProfiloValue) ||
                    Constants.SapMSTUsShaped.Except(Constants.SapMSPCbShaped).Contains(msProfiloValue) ||
                    Constants.SapMSTUoShaped.Contains(msProfiloValue)) SpProfileClass = SapProfileClass.MSTU;
                else if (Constants.SapMSPCruShaped.Except(Constants.SapMSTUrShaped).Contains(msProfiloValue) ||
                    Constants.SapMSPCbShaped.Except(Constants.SapMSTUsShaped).Contains(msProfiloValue) ||
                    Constants.SapMSPCl1Shaped.Contains(msProfiloValue) ||
                    Constants.SapMSPCt1Shaped.Contains(msProfiloValue)) SpProfileClass = SapProfileClass.MSPC;
            }
            // The code's last underscore-separated segment, prefixed with MS, is parsed as an enum
            // name: for example "X_TU" gives "MSTU", while a segment that names no member leaves
            // the value-derived class unchanged.
            SapProfileClass c = SapProfileClass.Unknown;
            if (!string.IsNullOrWhiteSpace(msProfiloCode))
            {
                string[] parts = msProfiloCode.Split('_');
                if (parts != null && parts.Length != 0)
                {
                    string lastPart = parts[parts.Length - 1];
                    if (Enum.TryParse("MS" + lastPart, out c))
                    {
                        if (c != SapProfileClass.Unknown && c != SpProfileClass) SpProfileClass = c;
                    }
                }
            }
            return SpProfileClass;
        }

        /// <summary>
        /// Treats the first record's Matnr as the class of the whole collection; an empty
        /// collection, a blank Matnr or an unparsed or unlisted class yields null.
        /// </summary>
        static private SpMaterial? MapMaterial(DataServiceCollection<Jalvavel.Interfaces.Garvevan.Sap.Char> cs)
        {
            string? csClass = cs.Select(c => c.Matnr).FirstOrDefault();
            SapProfileClass cSpProfileClass = SapProfileClass.Unknown;
            if (!string.IsNullOrWhiteSpace(csClass) && Enum.TryParse(csClass, out cSpProfileClass))
            {
                switch (cSpProfileClass)
                {
                    case SapProfileClass.MSTR:
                        return MapMSTRGrade(cs);
                    case SapProfileClass.MSTU:
                        return MapMSTUGrade(cs);
                    case SapProfileClass.MSPC:
                        return MapMSPCGrade(cs);
                    // These seven classes share one mapper, which receives the parsed class to
                    // tell them apart.
                    case SapProfileClass.MSLA:
                    case SapProfileClass.MSW1:
                    case SapProfileClass.MSW2:
                    case SapProfileClass.MSF1:
                    case SapProfileClass.MSF2:
                    case SapProfileClass.MSR1:
                    case SapProfileClass.MSR2:
                        return MapMSLAGrade(cs, cSpProfileClass);
                    case SapProfileClass.MSPF:
                        return MapMSPFGrade(cs);
                    case SapProfileClass.MSRO:
                        return MapMSROGrade(cs);
                    case SapProfileClass.MSPS:
                        return MapMSPSGrade(cs);
                    default:
                        break;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns null for MSTR, MSPC and MSRO, for any class not listed, and when the first Matnr
        /// is blank or unparsed; other classes go to the 1D or MSLA treatment mapper.
        /// </summary>
        static private SpTreatment? MapTreatment(DataServiceCollection<Jalvavel.Interfaces.Garvevan.Sap.Char> cs)
        {
            string? csClass = cs.Select(c => c.Matnr).FirstOrDefault();
            SapProfileClass cSpProfileClass = SapProfileClass.Unknown;
            if (!string.IsNullOrWhiteSpace(csClass) && Enum.TryParse(csClass, out cSpProfileClass))
            {
                switch (cSpProfileClass)
                {
                    case SapProfileClass.MSTR:
                    case SapProfileClass.MSPC:
                    case SapProfileClass.MSRO:
                        break;
                    case SapProfileClass.MSTU:
                    case SapProfileClass.MSPF:
                    case SapProfileClass.MSPS:
                        return Map1DTreatment(cs, cSpProfileClass);
                    case SapProfileClass.MSLA:
                    case SapProfileClass.MSW1:
                    case SapProfileClass.MSW2:
                    case SapProfileClass.MSF1:
                    case SapProfileClass.MSF2:
                    case SapProfileClass.MSR1:
                    case SapProfileClass.MSR2:
                        return MapMSLATreatment(cs, cSpProfileClass);
                }
            }
            return null;
        }
        /// <summary>
        /// Collects every record whose name starts with MS_FORNIT_ and derives the treatment name
        /// from its value; if several match, the last recognised code sets Name, and an
        /// unrecognised code leaves Name unchanged.
        /// </summary>
        static private SpTreatment Map1DTreatment(DataServiceCollection<Jalvavel.Interfaces.Garvevan.Sap.Char> cs, SapProfileClass c)
        {
            SpTreatment st = new SpTreatment();
            st.ProfileClass = c;
            foreach (var ch in cs)
            {
                if (ch.Atnam.StartsWith(SapSharedMaterialCharacteristicsName.MS_FORNIT_.ToString()))
                {
                    string? fornit = ch.StringValue;
                    // Single-letter codes map directly to one of four descriptions.
                    if (fornit != null && fornit.Length == 1)
                    {
                        switch (fornit)
                        {
                            case "M":
                                st.Name = Constants.SapMSFornituraNoFornitureLongDescription;
                                break;
                            case "C":
                                st.Name = Constants.SapMSFornituraFrontCompleteLatheLongDescription;
                                break;
                            case "N":
                                st.Name = Constants.SapMSFornituraCaratCompleteStructuraLongDescription;
                                break;
                            case "U":
                                st.Name = Constants.SapMSFornituraStrutturaUPLatheLongDescription;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (fornit != null && fornit.Length == 2)
                    {
                        switch (fornit[0])
                        {
                            case 'M':
                                switch (fornit)
                                {
                                    case "MI":
                                    case "MU":
                                        st.Name = Constants.SapMSFornituraNoFornitureLongDescription;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 'C':
                                switch (fornit[1])
                                {
                                    case 'F':
                                    case 'I':
                                    case 'M':
                                        st.Name = Constants.SapMSFornituraFrontCompleteLatheLongDescription;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 'N':
                                switch (fornit[1])
                                {
                                    case 'O':
                                    case 'I':
                                    case 'M':
                                        st.Name = Constants.SapMSFornituraCaratCompleteStructuraLongDescription;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 'U':
                                switch (fornit)
                                {
                                    case "UL":
                                    case "UO":
                                    case "UI":
                                    case "UM":
                                    case "UA":
                                        st.Name = Constants.SapMSFornituraStrutturaUPLatheLongDescription;
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                    }

                    // Renames the input record to the bare prefix before wrapping it, so suffixed
                    // variants are stored under one name; this changes the caller's collection
                    // too.
                    ch.Atnam = SapSharedMaterialCharacteristicsName.MS_FORNIT_.ToString();
                    st.Characteristics.Add(new SpCharacteristic(ch));
                }
            }
            return st;
        }
        /// <summary>
        /// The MSLA family is handed over entirely to its own mapper; every other class gets
        /// length, two angles and a cut type read from the records.
        /// </summary>
        static private SpDimensions? MapDimensions(SpProfile p, DataServiceCollection<Jalvavel.Interfaces.Garvevan.Sap.Char> cs)
        {
            #region MSLA
            if (p.ProfileClass == SapProfileClass.MSLA ||
                p.ProfileClass == SapProfileClass.MSW2 ||
                p.ProfileClass == SapProfileClass.MSF2 ||
                p.ProfileClass == SapProfileClass.MSR1 ||
                p.ProfileClass == SapProfileClass.MSW1 ||
                p.ProfileClass == SapProfileClass.MSF1 ||
                p.ProfileClass == SapProfileClass.MSR2)
            {
                return MapMSLADimensions(cs);
            }
            #endregion

            SpDimensions spDimensions = new SpDimensions();
            spDimensions.Profile = p;
            foreach (var ch in cs)
            {
                SapCommonProfileCharacteristic characteristic = SapCommonProfileCharacteristic.Unknown;
                // Names that parse as a common characteristic are handled here and skip the cut
                // check through continue, so they can never set CutType.
                if (Enum.TryParse(ch.Atnam, out characteristic))
                {
                    switch (characteristic)
                    {
                        case SapCommonProfileCharacteristic.MS_LUNGH:
                            spDimensions.Lenght = ch.DoublelValue;
                            break;
                        case SapCommonProfileCharacteristic.MS_INCL1:
                            spDimensions.FirstAngle = ch.DoublelValue;
                            break;
                        case SapCommonProfileCharacteristic.MS_INCL2:
                            spDimensions.SecondAngle = ch.DoublelValue;
                            break;
                        default:
                            break;
                    }
                    continue;
                }
                // Any record named with the MS_TAGLIO_ prefix can supply the cut type; the last
                // one whose value parses wins, and a null or unmatched value leaves CutType
                // unchanged.
                if (ch.Atnam.StartsWith("MS_TAGLIO_"))
                {
                    SapCommonCutTypes characteristicValue = SapCommonCutTypes.Unknown;
                    if (Enum.TryParse(ch.StringValue, out characteristicValue))
                    {
                        spDimensions.CutType = characteristicValue;
                    }
                }
            }
            return spDimensions;
        }
        /// <summary>
        /// Returns null rather than an empty list when there are no operations, because the list is
        /// only created on the first item.
        /// </summary>
        static private List<SpTooling>? MapUToolings(DataServiceCollection<Ope> ou)
        {
            List<SpTooling>? SpToolings = null;
            foreach (var o in ou)
            {
                if (SpToolings == null) SpToolings = new List<SpTooling>();
                // Ltxa1 becomes the name and Vornr the description, both trimmed and upper-cased
                // so later comparisons do not depend on case or padding.
                SpToolings.Add(new SpTooling()
                {
                    Name = o.Ltxa1.Trim().ToUpper(),
                    Description = o.Vornr.Trim().ToUpper(),
                    Quantity = o.Bmsch
                });
            }
            return SpToolings;
        }
        /// <summary>
        /// Returns the toolings of the part row whose PCE_NAM text equals partMark, along with its
        /// length and width; with no matching row the result is an empty list and two zeros.
        /// </summary>
        private (List<PartTooling>, double, double) MapEToolings(int projectId, string partMark)
        {
            var length = 0.0;
            var width = 0.0;
            var toolings = new List<PartTooling>();
            // Only the first matching row is used if several share the same mark.
            var partRow = this.partTable.Where(row => row.PCE_NAM.ToString() == partMark).FirstOrDefault();
            if (partRow != null)
            {
                // Length and width are converted with 0.0 passed as the default value.
                length = partRow.PCE_LEN.ToDouble(0.0);
                width = partRow.PCE_WDT.ToDouble(0.0);
                // Toolings come from the first part of the row's Cam3D project structure and are
                // cloned, so the copies do not depend on the manager released below.
                foreach (PartTooling tooling in ((Cam3DRowManager)partRow.GetManager(false)).Cam3D.ProjectStructure.Parts.GetFirst().GetToolings())
                {
                    toolings.Add(tooling.Clone() as PartTooling);
                }
                // The manager is released only after every tooling has been cloned.
                partRow.DisposeManager();
            }
            return (toolings, length, width);
        }

        /// <summary>
        /// The disposedValue guard makes later calls do nothing; with disposing true it drops the
        /// wt, wv and wu references, clears the part table manager and disposes it unless it is
        /// already disposed, then disposes and clears every project's parts.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    wt = null;
                    wv = null;
                    cam3DPartTableManager.Clear();
                    if (!cam3DPartTableManager.Disposed)
                        cam3DPartTableManager.Dispose();
                    wu = null;
                    foreach (SpProject spProject in projects)
                    {
                        foreach (var item in spProject.Parts)
                        {
                            item.Dispose();
                        }
                        spProject.Parts.Clear();
                    }
                }
                disposedValue = true;
            }
        }
        /// <summary>
        /// Public entry point that runs the managed cleanup path.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }

}
