/*
 * Assembles query text for parts, drawings, projects and locks by joining fragments fetched from
 * lm.iwe by numeric key, usually separated by Environment.NewLine, with ids and other values
 * spliced in as text. Nothing here runs the text; each method only returns a string. Some methods
 * read shared state at call time, namely CurrentCompany.ID and Param.DrawingStatus, so their
 * output changes when that state changes. The first two methods finish with string.Format, so
 * their assembled text acts as a composite format string that is filled with a column name, a key
 * value and an optional prefix.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Project;
using System.Collections.Generic;

namespace NormeLin.Plm.Part
{

    public static partial class Part_Factory
    {
        public static string sRequeteIdNamForDrawing(int iDwgId, string prefix, string resultColumnName)
        {
            string sRequete = "";
            sRequete += lm.iwe(1213878) + System.Environment.NewLine;
            sRequete += lm.iwe(1213812) + System.Environment.NewLine;
            sRequete += lm.iwe(1213858) + System.Environment.NewLine;
            sRequete += lm.iwe(1213767) + System.Environment.NewLine;
            sRequete += lm.iwe(1212986) + System.Environment.NewLine;
            sRequete += lm.iwe(1213904) + System.Environment.NewLine;
            sRequete += lm.iwe(1213001) + System.Environment.NewLine;
            sRequete += lm.iwe(1212941) + System.Environment.NewLine;
            sRequete += lm.iwe(1212959) + System.Environment.NewLine;
            sRequete += lm.iwe(1212981) + System.Environment.NewLine;
            // The drawing id is concatenated here directly and is also passed below as format
            // argument 1, so it can appear in the text twice.
            sRequete += lm.iwe(1213898) + iDwgId.ToString();
            sRequete += lm.iwe(1213840) + System.Environment.NewLine;
            sRequete += lm.iwe(1213794) + System.Environment.NewLine;
            // The format arguments are {0} resultColumnName, {1} iDwgId and {2} prefix, the last
            // only when prefix has non-whitespace text. If the text holds {2} and prefix is blank,
            // string.Format throws FormatException, and any literal brace inside a fragment must
            // be doubled.
            if (!string.IsNullOrWhiteSpace(prefix))
                return string.Format(sRequete, resultColumnName, iDwgId, prefix);
            else
                return string.Format(sRequete, resultColumnName, iDwgId);

        }
        public static string sRequeteNamForProject(string iComNam,
            string prefix, string resultColumnName) 
        {
            string sRequete;
            int iProId;
            // The project id is looked up from the current company and the given name. It is
            // spliced into the text directly, whereas the name itself goes in later through format
            // argument 1.
            iProId = Project_Factory.GetProjectId(CurrentCompany.ID, iComNam);

            sRequete = "";
            sRequete += lm.iwe(1214821) + System.Environment.NewLine;
            // When Param.DrawingStatus is set, one extra fragment is added with no newline after
            // it, so it runs straight into the next fragment.
            if (Param.DrawingStatus) 
            {
                sRequete += lm.iwe(1214846);
            }
            sRequete += lm.iwe(1214793) + System.Environment.NewLine;
            sRequete += lm.iwe(1214727) + System.Environment.NewLine;
            sRequete += lm.iwe(1214730) + System.Environment.NewLine;
            sRequete += lm.iwe(1214770) + System.Environment.NewLine;
            sRequete += lm.iwe(1214766) + iProId.ToString();

            // With a prefix, fragment 1214770 is appended a second time and followed by another
            // fragment. The same test picks the three-argument Format call below, which keeps the
            // added text and the {2} argument in step.
            if (!string.IsNullOrWhiteSpace(prefix))
            {
                sRequete += lm.iwe(1214770) + System.Environment.NewLine;
                sRequete += lm.iwe(1215751) + System.Environment.NewLine;
            }
                
            sRequete += lm.iwe(1215595)+ System.Environment.NewLine;
            sRequete += lm.iwe(1215590)+ System.Environment.NewLine;

            // Doubling single quotes lets the name sit inside a single-quoted literal, so O'Neil
            // becomes O''Neil. A null name stays null, and string.Format puts an empty string in
            // its place.
            string sComNam = iComNam?.Replace("'", "''");

            if (!string.IsNullOrWhiteSpace(prefix))
                return string.Format(sRequete, resultColumnName, sComNam, prefix);
            else
                return string.Format(sRequete, resultColumnName, sComNam);
        
        }
        public static string sRequetePartNoForceForCompanyCourante() 
        {
            string sRequete;
            sRequete = string.Empty;

            // Param.DrawingStatus is read by both tests. When it is false, the first fragment has
            // no trailing newline and one fragment follows it. When it is true, three lines are
            // written and then four more.
            if (Param.DrawingStatus)
            {
                sRequete = lm.iwe(1216435) + System.Environment.NewLine;
                sRequete += lm.iwe(1221675) + System.Environment.NewLine;
                sRequete += lm.iwe(1221803) + System.Environment.NewLine;
            }
            else
            {
                sRequete = lm.iwe(1216435);
            }

            if (!Param.DrawingStatus)
            {
                sRequete += lm.iwe(1221667) + System.Environment.NewLine;
            }
            else
            {
                sRequete += lm.iwe(1222624) + System.Environment.NewLine;
                sRequete += lm.iwe(1222550) + System.Environment.NewLine;
                sRequete += lm.iwe(1222560) + System.Environment.NewLine;
                sRequete += lm.iwe(1222376) + System.Environment.NewLine;
            }

            // CurrentCompany.ID is appended without a newline, so any following text continues on
            // the same line.
            sRequete += lm.iwe(1222279) + CurrentCompany.ID;

            if (Param.DrawingStatus)
            {
                // Integer literals are concatenated as their decimal text, so 20 becomes "20".
                // These pieces are appended only when DrawingStatus is true, and the line is then
                // closed with a newline.
                sRequete += lm.iwe(1222211) + 20;
                sRequete += lm.iwe(1224686);
                sRequete += 20;
                sRequete += lm.iwe(1224643);
                sRequete += 60;
                sRequete += lm.iwe(1224617);
                sRequete += System.Environment.NewLine;
            }

            return sRequete;
        
        }
        public static string sRequeteGetNbAssemblyForSubAssembly(List<int> Bradavan) 
        {
           
            string inSql = "";
            string sRequete = "";
            int isub;

            // This builds an optional list from Bradavan. The first id follows one fragment, each
            // later id follows a separator fragment, and a closing fragment ends the list. For
            // example, [5, 8, 13] gives f1+"5"+f2+"8"+f2+"13"+f3. A null or empty list leaves
            // inSql empty.
            if (Bradavan != null && Bradavan.Count > 0)
            {

                inSql = lm.iwe(1224563) + Bradavan[0];
                for (isub = 1; isub < Bradavan.Count; isub++)
                {
                    inSql += lm.iwe(1224488) + Bradavan[isub];
                }
                inSql += lm.iwe(1224490);

            }

            sRequete = "";
            sRequete += lm.iwe(1224493) + System.Environment.NewLine;
            sRequete += lm.iwe(1224425) + System.Environment.NewLine;
            sRequete += lm.iwe(1224443) + System.Environment.NewLine;
            sRequete += lm.iwe(1224264) + System.Environment.NewLine;
            sRequete += lm.iwe(1224318) + System.Environment.NewLine;
            sRequete += lm.iwe(1224402) + System.Environment.NewLine;
            sRequete += lm.iwe(1224271) + System.Environment.NewLine;
            sRequete += lm.iwe(1224348) + System.Environment.NewLine;
            // This is the same test as above, so the list fragments appear only together with
            // inSql. A null or empty Bradavan yields the base text without them.
            if (Bradavan != null && Bradavan.Count > 0)
            {
                sRequete += lm.iwe(1224225) + System.Environment.NewLine;
                sRequete += lm.iwe(1224231) + inSql + System.Environment.NewLine;
            }
            sRequete += lm.iwe(1224204) + System.Environment.NewLine;
            sRequete += lm.iwe(1224199) + System.Environment.NewLine;

            return sRequete;
        
        }
        public static string sRequetePartForGrpId(int iIdGrp) 
        {
            string sRequete = "";
            sRequete = "";
            sRequete += lm.iwe(1224815) + System.Environment.NewLine;
            sRequete += lm.iwe(1225640);
            // The group id ends the result with no trailing newline, so it is the last text the
            // caller receives.
            sRequete += iIdGrp;

            return sRequete;

        }
        public static string sRequetePartRefreshGeometry3D(int lastId)
        {
            string sRequete = string.Empty;

            // This assignment replaces the empty initial value, and the company id then ends the
            // second line.
            sRequete = lm.iwe(1225536);

            sRequete += lm.iwe(1225610) + System.Environment.NewLine;
            sRequete += lm.iwe(1225506) + CurrentCompany.ID;

            // A lastId of 0 or more adds a filter on it; for example, 42 appends a fragment, then
            // "42", then a closing fragment and a newline. A value of -1 or lower leaves only the
            // company part.
            if (lastId > -1)
            {
                sRequete += lm.iwe(1225480) + lastId;
                sRequete += lm.iwe(1225282) + System.Environment.NewLine;
            }

            return sRequete;
        }
        public static string sRequetePartImportedRefreshGeometry3D(int bridadorId)
        {
            string sRequete = string.Empty;

            sRequete += lm.iwe(1226000) + System.Environment.NewLine;
            sRequete += lm.iwe(1225851) + System.Environment.NewLine;
            sRequete += lm.iwe(1226139) + System.Environment.NewLine;
            sRequete += lm.iwe(1226234) + System.Environment.NewLine;
            // bridadorId sits between two fragments on one line, and the last fragment below has
            // no trailing newline.
            sRequete += lm.iwe(1226049) + bridadorId.ToString();
            sRequete += lm.iwe(1226026) + System.Environment.NewLine;
            sRequete += lm.iwe(1226028);
            return sRequete;
        }
        public static string GetLockRequestFromImportId(int bridadorId)
        {
            string sRequete = string.Empty;

            sRequete += lm.iwe(1227672) + System.Environment.NewLine;
            sRequete += lm.iwe(1226707) + System.Environment.NewLine;
            sRequete += lm.iwe(1227767) + System.Environment.NewLine;
            sRequete += lm.iwe(1227146) + System.Environment.NewLine;

            // The import id is inserted between two fragments on the same line, and the closing
            // fragment ends the text without a newline.
            sRequete += lm.iwe(1227709) + bridadorId.ToString();
            sRequete += lm.iwe(1227654) + System.Environment.NewLine;
            sRequete += lm.iwe(1226809);
           
            return sRequete;
        }
        public static string GetLockRequestFromProjectId(int comId, CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            string sRequete = string.Empty;

            sRequete += lm.iwe(1227620)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227638)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227608)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227615)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227549)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227970);

            // comId directly follows the preceding fragment on the same line and is then closed
            // with a newline. Fragment 1227638 is used both earlier and again below.
            sRequete += comId.ToString()
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227945)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227638)
                        + System.Environment.NewLine;

            return sRequete;
        }
        public static string GetLockRequestFromDrawingId(int dwgId, CheckPartFilter filter = CheckPartFilter.AllParts)
        {
            string sRequete = string.Empty;
            sRequete += lm.iwe(1228753)
                + System.Environment.NewLine;
            sRequete += lm.iwe(1227919)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227902)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227788)
                        + System.Environment.NewLine;
            sRequete += lm.iwe(1227893) + System.Environment.NewLine;
            sRequete += lm.iwe(1228714) + System.Environment.NewLine;
            sRequete += lm.iwe(1227783) + System.Environment.NewLine;
            sRequete += lm.iwe(1228748) + System.Environment.NewLine;
            // The drawing id ends this line. The optional filter fragment and the closing lines
            // are appended after it.
            sRequete += lm.iwe(1227814) + dwgId.ToString() + System.Environment.NewLine;

            // Only CheckPartFilter.Selection adds this fragment. AllParts, which is the default,
            // and any other value leave it out.
            if (filter == CheckPartFilter.Selection)
                sRequete += lm.iwe(1228661) + System.Environment.NewLine;

            sRequete += lm.iwe(1228635) + System.Environment.NewLine;
            sRequete += lm.iwe(1227919) + System.Environment.NewLine;
            return sRequete;
        }

    }
}
