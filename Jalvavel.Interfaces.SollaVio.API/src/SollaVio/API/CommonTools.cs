/*
 * Helpers that read and write small XML documents kept in the external-ID columns of fab job, nest
 * bar and feedback rows, plus profile matching and minor formatting utilities. Fab job IDs hold a
 * single CutListID or WorkOrderID element, while bar IDs are normalised by ParseBarExtID under a
 * "root" element so that CutListItemID, CutListSerialNumber and RemnantConnection children can sit
 * side by side. The readers return negative codes or null instead of throwing, and the writers
 * build the matching XML that those readers accept.
 */
namespace Jalvavel.Interfaces.SollaVio.API
{
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
 
    using ValvoNia.UI;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Profile_StrictView;
    using NormeLin.Plm;
    using Jalvavel.Interfaces.SollaVio.API;
    using Jalvavel.Interfaces.SollaVio.API.FabJob.Import;
    using Jalvavel.Interfaces.SollaVio.API.Resp;
    using Jalvavel.Interfaces.SollaVio.Tools;
    using Jalvavel.Interfaces.Plm;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Plm;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Fabjob = NormeLin.Plm.Fabjob;
    using NestBar = NormeLin.Plm.NestBar;

    /// <summary>
    /// Class CommonTools.
    /// </summary>
    public static class CommonTools
	{
		#region Internal functions

		/// <summary>
		/// Tables are passed by ref and loaded only when null, so a caller can keep them across
		/// calls. Candidate names are the trimmed shape joined to each dimension variant. A direct
		/// PRF_NAM match is tried first, then a PRS_NAM match in the equivalence table that is
		/// mapped back through PRF_ID. profileName stays empty when nothing matches.
		/// </summary>
		internal static Profile_Row MatchProfile(ref Profile_StrictView_Table prfEquTable, ref Profile_Table prfTable, string shape, string dim, bool metric, out string profileName)
		{
            Profile_Row profile = null;
            profileName = string.Empty;
            if (prfEquTable == null) prfEquTable = Profile_StrictView_Factory.GetAll();
            if (prfTable == null) prfTable = Profile_Factory.GetAll();
            var Dims = Standardize.DimensionVariants(dim, metric);
            if (Dims != null && Dims.Count > 0)
            {
                // Trim removes only leading and trailing whitespace, so spaces inside the shape
                // are kept in the candidate names.
                var shapeWithoutSpaces = shape.Trim();
                var shapeAndDims = Dims.Select(dv => shapeWithoutSpaces + dv).ToList();
                // First match search the prf name from profiles table
                profile = prfTable.Join(shapeAndDims, p => p.PRF_NAM.ToString().Trim(), pv => pv, (p, pv) => p).FirstOrDefault();
                // Second match search the name using the equivalent table.
                if (profile == null)
                {
                    // Join yields results in the order of the table rows, so the first table entry
                    // matching any variant wins, not the first variant. FirstOrDefault gives 0
                    // when there is no match, which the check below treats as no equivalent.
                    var eqv = prfEquTable.Join(shapeAndDims, pe => pe.PRS_NAM.ToString().Trim(), pv => pv, (pe, pv) => pe.PRF_ID.ToInt32()).FirstOrDefault();
                    if (eqv > 0) profile = prfTable.FirstOrDefault(p => p.PRF_ID.ToInt32() == eqv);
                }
            }
            if (profile != null) profileName = profile.PRF_NAM.ToString().Trim();
            return profile;
		}

        /// <summary>
        /// Error codes: -1 when the row or MEF_XID is null or DBNull, -2 when the XML does not
        /// parse, and -3 when the root element is not CutListID. -4 is given to ToInt32 as its
        /// default.
        /// </summary>
        public static int GetCutListID(this Fabjob.Fabjob_Row row)
        {
            if (row != null && !row.MEF_XID.IsNullOrDbNull()) try
                {
                    // XDocument.Element matches only the root, so the XID must be exactly the
                    // single element written by FabJobExtIdFromCutListId.
                    XElement oe = XDocument.Parse(row.MEF_XID.ToString()).Element("CutListID");
                    if (oe != null) return oe.Value.ToInt32(-4);
                    return -3;
                }
                catch
                {
                    return -2;
                }
            return -1;
        }

        /// <summary>
        /// Mirrors GetCutListID, but every failure yields null.
        /// </summary>
        public static string GetWorkOrderID(this Fabjob.Fabjob_Row row)
        {
            if (row != null && !row.MEF_XID.IsNullOrDbNull()) try
                {
                    XElement oe = XDocument.Parse(row.MEF_XID.ToString()).Element("WorkOrderID");
                    if (oe != null) return oe.Value;
                    return null;
                }
                catch
                {
                    return null;
                }
            return null;
        }

        public static void SetCutListID(this Fabjob.Fabjob_Row row, int clid)
        {
            // Overwrites the whole MEF_XID, which drops any WorkOrderID stored there.
            row.MEF_XID = FabJobExtIdFromCutListId(clid);
        }

        public static string FabJobExtIdFromCutListId(int clid)
        {
            return new XElement("CutListID", clid).ToString();
        }

        public static string FabJobExtIdFromWorkOrderID(string woId)
        {
            return new XElement("WorkOrderID", woId).ToString();
        }

        /// <summary>
        /// A document whose root is not "root" is wrapped in a new root element, so
        /// "&lt;CutListItemID&gt;5&lt;/CutListItemID&gt;" becomes
        /// "&lt;root&gt;&lt;CutListItemID&gt;5&lt;/CutListItemID&gt;&lt;/root&gt;". Blank input or
        /// a parse error gives null.
        /// </summary>
        private static XDocument ParseBarExtID(string source)
        {
            if (!string.IsNullOrWhiteSpace(source)) try
                {
                    XDocument po = XDocument.Parse(source);
                    if (po != null)
                    {
                        if (po.Root.Name != "root")
                        {
                            var npo = new XDocument(new XElement("root"));
                            npo.Root.Add(po.Root);
                            return npo;
                        }
                        else return po;
                    }
                }
                catch
                {
                }
            return null;
        }

        internal static List<DprOffcutInfo> PlateOffcuts(string barGuid)
        {
            string[] dpr = SolrozoHelper.GetDprOffcutsFiles(barGuid);
            // A null file list is passed on as null rather than as an empty list.
            if (dpr == null) return null;
            return dpr.Select(f => SolrozoHelper.GetOffcutInfo(f, false, false)).ToList();
        }

        internal static List<DprOffcutInfo> PlateOffcuts(NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row ffcRow)
        {
            // Only rows whose NES_TYP is 2 are looked up by BAR_GUID, and all others give null.
            if (ffcRow != null && ffcRow.NES_TYP.ToInt32() == 2)
            {
                if (ffcRow["BAR_GUID"] != null) return PlateOffcuts(ffcRow["BAR_GUID"].ToString());
            }
            return null;
        }

        /// <summary>
        /// Looks for CutListItemID under the root first, then accepts a root that is itself
        /// CutListItemID. The codes are -1 for no document, -2 for an exception and -3 when the
        /// element is absent.
        /// </summary>
        private static int GetCutListItemID(XDocument xdoc)
        {
            if (xdoc == null) return -1;
            try
            {
                XElement oe = xdoc.Root.Element("CutListItemID");
                if (oe != null) return oe.Value.ToInt32(-4);
                XElement xe = xdoc.Element("CutListItemID");
                if (xe != null) return xe.Value.ToInt32(-4);
                return -3;
            }
            catch
            {
                return -2;
            }
        }

        private static XDocument GetExtId(this NestBar.NestBar_Base_Row a)
        {
            if (a != null && a.ContainProperty("BAR_XID"))
            {
                var bar_xid = a["BAR_XID"].ToString().Trim();
                if (!string.IsNullOrEmpty(bar_xid))
                {
                    return ParseBarExtID(bar_xid);
                }
            }
            return null;
        }

        public static int GetCutListItemID(this NestBar.NestBar_Base_Row row)
        {
            return GetCutListItemID(row.GetExtId());
        }

        public static int GetCutListItemID(this NestBar.NestBar_Row row)
        {
            return GetCutListItemID((NestBar.NestBar_Base_Row)row);
        }

        /// <summary>
        /// A missing or unparsable ext ID gives an empty list and an exception gives null. Only
        /// pairs with both attributes non-blank are kept. Distinct on the anonymous type removes
        /// pairs whose two strings are exactly equal, without trimming.
        /// </summary>
        public static List<RemnantConnection> GetRemnantsConnections(this NestBar.NestBar_Base_Row row)
        {
            try
            {
                XDocument xdoc = row == null ? null : row.GetExtId();
                IEnumerable<XElement> elements;
                if (xdoc == null) return new List<RemnantConnection>();
                if ((elements = xdoc.Root.Elements(nameof(RemnantConnection))) == null) return null;
                return elements.Select(a => new { FsRemnantID = a.Attribute("FsRemnantID")?.Value, SpRemnantID = a.Attribute("SpRemnantID")?.Value })
                    .Where(a => !string.IsNullOrWhiteSpace(a.FsRemnantID) && !string.IsNullOrWhiteSpace(a.SpRemnantID)).Distinct()
                    .Select(a => new RemnantConnection() { FsRemnantID = a.FsRemnantID, SpRemnantID = a.SpRemnantID }).ToList();
            }
            catch { return null; }
        }

        public static List<RemnantConnection> GetRemnantsConnections(this NestBar.NestBar_Row row)
        {
            return GetRemnantsConnections((NestBar.NestBar_Base_Row)row);
        }

        /// <summary>
        /// Replaces every RemnantConnection child and keeps the other children such as
        /// CutListItemID. It returns the new XML and does not change the row. A null row gives
        /// null.
        /// </summary>
        public static string SetRemnantsConnections(this NestBar.NestBar_Row row, List<RemnantConnection> connections)
        {
            if (row != null)
            {
                XDocument xdoc = row.GetExtId();
                if (xdoc == null) xdoc = new XDocument(new XElement("root"));
                xdoc.Root.Elements(nameof(RemnantConnection)).Remove();
                var a = connections.Select(c => c.ToXml());
                xdoc.Root.Add(a);
                return xdoc.ToString();
            }
            return null;
        }

        private static XDocument GetExtId(this NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row a)
        {
            if (a.ContainProperty("BAR_XID"))
            {
                var bar_xid = a["BAR_XID"].ToString().Trim();
                if (!string.IsNullOrEmpty(bar_xid))
                {
                    return ParseBarExtID(bar_xid);
                }
            }
            return null;
        }

        public static int GetCutListItemID(this NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row row)
        {
            return GetCutListItemID(row.GetExtId());
        }

        /// <summary>
        /// Only positive IDs become strings, so 0 and every negative error code give null.
        /// </summary>
        public static string GetCutListItemIDString(this NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Row row)
        {
            int clitId = GetCutListItemID(row);
            return clitId > 0 ? clitId.ToString() : null;
        }

        /// <summary>
        /// Writes the root-wrapped form that ParseBarExtID returns unchanged, with 0 given to
        /// ToInt32 as the default for both values.
        /// </summary>
        public static string BarExtIdFromCutListItem(fsresGetCutList_CutListItem fsBar)
        {
            int CutListItemID = fsBar.CutListItemID.ToInt32(0);
            int CutListSerialNumber = fsBar.CutListSerialNumber.ToInt32(0);
            var doc = new XDocument(new XElement("root"));
            doc.Root.Add(new XElement("CutListItemID", CutListItemID));
            doc.Root.Add(new XElement("CutListSerialNumber", CutListSerialNumber));
            return doc.ToString();
        }

        internal static string EncodeBonBar(int nesBon, int barId)
        {
            // Each number is zero-padded to eight digits, so 12 and 345 give "00000012_00000345".
            return string.Format("{0:D8}_{1:D8}", nesBon, barId);
        }

        internal static bool FSToBoolean(this object instance)
        {
            if (instance == null) return false;
            var bStr = instance.ToString().Trim().ToLower();
            if (string.IsNullOrWhiteSpace(bStr)) return false;
            // Any integer string is true only when positive: "2" is true, while "0" and "-1" are
            // false.
            if (int.TryParse(bStr, out int bInt)) return bInt > 0;
            if (bStr == "true" || bStr == "t" || bStr == "oui" || bStr == "o" || bStr == "yes" || bStr == "y") return true;
            return false;
        }

        /// <summary>
        /// Whitespace-only entries are skipped, and null is returned when all are blank or none are
        /// given.
        /// </summary>
        internal static string FirtsNonEmpty(params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                if (!string.IsNullOrWhiteSpace(values[i])) return values[i];
            }
            return null;
        }

        internal static string Truncate(string source, int len)
        {
            if (string.IsNullOrWhiteSpace(source)) return source;
            // The result is len characters long including the ellipsis: a 10-character source with
            // len 8 keeps 5 characters plus "...".
            if (source.Length > len) return source.Substring(0, len - 3) + "...";
            return source;
        }
		#endregion Internal functions
	}
}
