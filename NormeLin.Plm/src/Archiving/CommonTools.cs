/*
 * Builds SQL command text in StringBuilders for archiving work. The generic methods create a T
 * only to read its TableName, ChampId and column lists, and they use IwsRowMapper to build the
 * shared column list. Those commands either copy rows from TableName into the table named by the
 * prefix plus TableName, or delete rows using a condition the caller writes. The other methods
 * delete FBK_EQUIVALENCE rows tied to @PROJ, or set PROJ or ORG to NULL on FAB_ENTETE rows whose
 * project status is ARC or FIN. Callers run the returned text and bind @PROJ where it appears.
 */
using System.Linq;
using System.Text;
using System.ComponentModel.Design;
using System.Windows.Forms;

using NormeLin;

namespace NormeLin.Plm.Archiving
{
  public static class CommonTools
  {
    /// <summary>
    /// Copies each source row whose key columns match no row already in the prefixed table, for
    /// example arcPref "ARC_" and TableName "X" give "insert ARC_X (". When ChampId is non-empty,
    /// the insert is wrapped in SET IDENTITY_INSERT ON and OFF so explicit identity values are
    /// accepted.
    /// </summary>
    public static StringBuilder GetInsertAllNonExistingCommand<T>(string arcPref) where T : SOLVEVAN_Table, new()
    {
      StringBuilder sb = new StringBuilder("");
      T cols = new T();
      if (cols.ChampId.Length > 0)
      {
        sb.AppendFormat("SET IDENTITY_INSERT {0}{1} ON", arcPref, cols.TableName);
      }
      // This line break is added even when no IDENTITY_INSERT line was written, so the insert
      // always starts on its own line.
      sb.AppendLine();
      sb.AppendFormat("insert {0}{1} (", arcPref, cols.TableName);
      sb.AppendLine();
      string columns = IwsRowMapper((SOLVEVAN_Table)cols);
      sb.AppendFormat("{0}", columns);
      sb.AppendLine();
      sb.AppendFormat(") select {0} from {1} t", columns, cols.TableName);
      sb.AppendLine();
      sb.AppendLine("where not exists (");
      string cnt = "";
      sb.Append("  select ");
      // The separator starts empty and becomes ", " after the first key, so the subquery lists one
      // key per line with no leading comma.
      foreach (string str in cols.BradavanKeyColumns)
      {
        sb.Append(cnt);
        sb.AppendLine();
        sb.Append("    ");
        sb.Append(str);
        cnt = ", ";
      }
      sb.AppendLine();
      sb.AppendFormat("  from {0}{1}", arcPref, cols.TableName);
      sb.AppendLine();
      cnt = "  where ";
      // The first key gets "  where " and every later key gets "    AND ". Each test compares the
      // outer alias t with the unqualified column of the prefixed table.
      foreach (string str2 in cols.BradavanKeyColumns)
      {
        sb.Append(cnt);
        sb.AppendFormat("t.{0} = {0}", str2);
        sb.AppendLine();
        cnt = "    AND ";
      }
      sb.AppendLine(")");
      if (cols.ChampId.Length > 0)
      {
        sb.AppendFormat("SET IDENTITY_INSERT {0}{1} OFF", arcPref, cols.TableName);
      }
      sb.AppendLine();
      return sb;
    }

    /// <summary>
    /// The condition is appended verbatim after "from TableName t", so it must supply its own WHERE
    /// or join text. The select list is prefixed with "t." to match that alias.
    /// </summary>
    public static StringBuilder GetInsertByConditionCommand<T>(string arcPref, string condition, bool distinct = false) where T : SOLVEVAN_Table, new()
    {
      StringBuilder sb = new StringBuilder();
      T cols = new T();
      if (cols.ChampId.Length > 0)
      {
        sb.AppendFormat("SET IDENTITY_INSERT {0}{1} ON", arcPref, cols.TableName);
      }
      sb.AppendLine();
      sb.AppendFormat("insert {0}{1} (", arcPref, cols.TableName);
      sb.AppendLine();
      var columns = IwsRowMapper((SOLVEVAN_Table)cols);
      sb.AppendFormat("{0}", columns);
      sb.AppendLine();
      var selectColumns = IwsRowMapper((SOLVEVAN_Table)cols, "t.");
      sb.AppendFormat(") select {0}{1} from {2} t", distinct ? "distinct " : "", selectColumns, cols.TableName);
      sb.AppendLine();
      sb.AppendLine(condition);
      if (cols.ChampId.Length > 0)
      {
        sb.AppendFormat("SET IDENTITY_INSERT {0}{1} OFF", arcPref, cols.TableName);
      }
      sb.AppendLine();
      return sb;
    }
    /// <summary>
    /// Targets TableName with no prefix; the condition is appended verbatim on the next line.
    /// </summary>
    public static StringBuilder GetDeleteByConditionCommand<T>(string condition) where T : SOLVEVAN_Table, new()
    {
      StringBuilder sb = new StringBuilder();
      T cols = new T();
      sb.AppendFormat("delete {0}", cols.TableName);
      sb.AppendLine();
      sb.AppendLine(condition);
      return sb;
    }

    /// <summary>
    /// The suffix is appended directly to FBK_EQUIVALENCE to choose the target table.
    /// </summary>
    public static StringBuilder GetDeleteFbkEquByProjectCommand(string suffix)
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("delete FBK_EQUIVALENCE{0}", suffix);
      sb.AppendLine();
      sb.AppendLine("WHERE CRE_FIN_NUM in (select N.NUM from NOMENCLATURE N where N.PROJ=@PROJ)");
      return sb;
    }
    public static StringBuilder GetUnlinkFbkProjectCommand(string kind, bool consolidated)
    {
      string consolidatedencode = consolidated ? "F" : "N";
      // Both kind and the encoding must be non-empty or Substring throws. For example, kind "ABC"
      // not consolidated gives "AN", which filters ORG LIKE 'AN%'.
      string kindencode = string.Format("{0}{1}", kind.Substring(0, 1), consolidatedencode.Substring(0, 1));
      StringBuilder sb = new StringBuilder();

      sb.AppendFormat("UPDATE FAB_ENTETE SET PROJ = NULL WHERE GENRE = '{0}' AND CONSOLIDE = '{1}'", kind, consolidatedencode);
      sb.Append(" AND PROJ IS NOT NULL");
      if (!consolidated)
      {
        sb.AppendFormat(" AND ORG LIKE '{0}%'", kindencode);
      }
      sb.AppendLine();
      sb.AppendLine("  AND PROJ IN (SELECT PROJ FROM PROJET WHERE STATUT IN ('ARC','FIN'))");

      return sb;
    }
    public static StringBuilder GetDeleteFbkEquByFabjobCommand(string suffix)
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("delete FBK_EQUIVALENCE{0}", suffix);
      sb.AppendLine();
      sb.AppendLine("WHERE CRE_FIN_NUM in (select NUM from FAB_ARCHIVE where FABJOB_PROJ=@PROJ)");
      return sb;
    }
    /// <summary>
    /// GENRE is compared with kindencode, which here is only "F" or "N", the same value used for
    /// CONSOLIDE. Consolidated rows match PAN details and other rows match non-PAN details.
    /// </summary>
    public static StringBuilder GetUnlinkFbkFabjobCommand(bool consolidated)
    {
      string consolidatedencode = consolidated ? "F" : "N";
      string kindencode = string.Format("{0}", consolidatedencode.Substring(0, 1));
      StringBuilder sb = new StringBuilder();

      sb.AppendLine("UPDATE F SET ORG=NULL FROM dbo.FAB_ENTETE F INNER JOIN dbo.FBK_CDE_DET CDE ON F.ORG = CDE.FBK_CDE_DET_ORG");
      if (consolidated)
      {
        sb.AppendFormat(" WHERE F.GENRE = '{0}' AND CDE.FBK_CDE_DET_GENRE='PAN'", kindencode);
      }
      else
      {
        sb.AppendFormat(" WHERE F.GENRE = '{0}' AND CDE.FBK_CDE_DET_GENRE<>'PAN'", kindencode);
      }
      // AppendFormat adds no line break, so the PROTO test on the next call continues the same
      // line.
      sb.AppendFormat(" AND F.CONSOLIDE = '{0}'", consolidatedencode);
      sb.AppendLine(" AND CDE.FBK_CDE_DET_PROTO=0");
      sb.AppendLine("  AND F.PROJ IN (SELECT P.PROJ FROM dbo.PROJET P");
      sb.AppendLine("  WHERE P.STATUT IN ('ARC','FIN')");
      sb.AppendLine("  )");
      return sb;
    }

    /// <summary>
    /// Joins key, then regular, then std column names, skipping empty names and adding each with
    /// the arc prefix. For example, keys ["A"], columns ["", "B"] and arc "t." give "t.A, t.B", and
    /// the result is empty when every name is empty.
    /// </summary>
    static string IwsRowMapper(SOLVEVAN_Table table, string arc = "")
    {
      StringBuilder list = new StringBuilder();
      string coma = "";
      foreach (string str in table.BradavanKeyColumns)
      {
        if (str.Length > 0)
        {
          list.Append(coma);
          list.Append(arc);
          list.Append(str);
          coma = ", ";
        }
      }
      foreach (string str2 in table.BradavanColumns)
      {
        if (str2.Length > 0)
        {
          list.Append(coma);
          list.Append(arc);
          list.Append(str2);
          coma = ", ";
        }
      }
      foreach (string str3 in table.BradavanStdColumns)
      {
        if (str3.Length > 0)
        {
          list.Append(coma);
          list.Append(arc);
          list.Append(str3);
          coma = ", ";
        }
      }
      return list.ToString();
    }
  }
}
