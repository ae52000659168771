/*
 * Reads rows of a bar table from the PlmMain connection with parameterized commands and wraps each
 * result in a GarvevanBarData_Table. Each wrapped table is paired with the data adapter that
 * filled it, so Save can later write that table's changes back through the same adapter. Every
 * read also overwrites one static adapter field, and Save falls back on that field when a table
 * has no paired adapter. The two GetOdpWsAndToolings overloads share one query builder and return
 * a plain DataTable with no pairing. GarvevanBarData_Row exposes the columns of one row as untyped
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;

using NormeLin;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
  #region Factory

  /// <summary>
  /// Static, so the shared adapter field is common to every caller and thread: a read on any path
  /// changes what Save falls back on for all others.
  /// </summary>
  public static class GarvevanBarData_Factory
  {
    #region Variables

    /// <summary>
    /// Adapter of the most recent read, used by Save for a table that has no adapter of its own.
    /// </summary>
    private static DbDataAdapter da;

    /// <summary>
    /// Weak keys let a table and its adapter be collected once the table is no longer referenced.
    /// Each read adds a newly built table, so Add never meets a duplicate key.
    /// </summary>
    private static readonly ConditionalWeakTable<GarvevanBarData_Table, DbDataAdapter> tableAdapters =
      new ConditionalWeakTable<GarvevanBarData_Table, DbDataAdapter>();

    #endregion Variables

    #region Functions Public

    /// <summary>
    /// Returns null instead of throwing when building, binding or running the command fails, so
    /// callers must check for null. If the failure comes after the fill, the shared adapter has
    /// already been replaced.
    /// </summary>
    public static GarvevanBarData_Table GetForNesBon(int cpyId, int nesBon)
    {
      GarvevanBarData_Table ret;

      try
      {
        StringBuilder sbCom = new StringBuilder();

        sbCom.AppendLine(fk.aoi(35701));

        sbCom.AppendLine(fk.aoi(35473));

        sbCom.AppendLine(fk.aoi(35515));

        sbCom.AppendLine(fk.aoi(35506));

        sbCom.AppendLine(fk.aoi(35571));

        DbCommand com = ConnexionManager.PlmMain.GetCommand(sbCom.ToString());

        // Both values are bound as Int32 parameters instead of being put into the command text.
        ConnexionManager.PlmMain.AddParameter(com, fk.aoi(35480), DbType.Int32, cpyId);
        ConnexionManager.PlmMain.AddParameter(com, fk.aoi(35546), DbType.Int32, nesBon);

        SP_DataTable dt = null;

        // The adapter is kept with this table so Save can push its changes back.
        da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt);

        ret = new GarvevanBarData_Table(dt);
        // The pair lets Save find this exact adapter even after later reads have replaced the
        // shared one.
        tableAdapters.Add(ret, da);
      }
      catch
      {
        ret = null;
      }

      return ret;
    }

    /// <summary>
    /// Follows the same read pattern as GetForNesBon, but binds the whole id list as a single list
    /// parameter. Any failure yields null.
    /// </summary>
    internal static GarvevanBarData_Table GetForBarIdList(List<int> barIdList)
    {
      GarvevanBarData_Table ret;

      try
      {
        StringBuilder sbCom = new StringBuilder();

        sbCom.AppendLine(fk.aoi(35564));

        sbCom.AppendLine(fk.aoi(35577));

        sbCom.AppendLine(fk.aoi(35347));

        DbCommand com = ConnexionManager.PlmMain.GetCommand(sbCom.ToString());

        ConnexionManager.PlmMain.AddIntListParameter(com, fk.aoi(35358), barIdList);

        SP_DataTable dt = null;

        da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt);

        ret = new GarvevanBarData_Table(dt);
        tableAdapters.Add(ret, da);
      }
      catch
      {
        ret = null;
      }

      return ret;
    }

    /// <summary>
    /// Builds the command text for both GetOdpWsAndToolings overloads. Only the lines near the end
    /// differ: false adds two lines for the single-id overload, true adds one line for the id-list
    /// overload, and the closing line follows in both cases.
    /// </summary>
    private static string BuildOdpWsAndToolingsQuery(bool useWsBis)
    {
      StringBuilder sbCom = new StringBuilder();

      sbCom.AppendLine(fk.aoi(38836));

      sbCom.AppendLine(fk.aoi(34926));

      sbCom.AppendLine(fk.aoi(34818));

      sbCom.AppendLine(fk.aoi(35064));

      sbCom.AppendLine(fk.aoi(34960));

      sbCom.AppendLine(fk.aoi(35083));

      sbCom.AppendLine(fk.aoi(34839));

      sbCom.AppendLine(fk.aoi(35275));

      sbCom.AppendLine(fk.aoi(38815));

      sbCom.AppendLine(fk.aoi(35421));

      sbCom.AppendLine(fk.aoi(34998));

      sbCom.AppendLine(fk.aoi(35448));

      if (useWsBis == false)
      {
        sbCom.AppendLine(fk.aoi(38896));
        sbCom.AppendLine(fk.aoi(38680));
      }
      else
      {
        sbCom.AppendLine(fk.aoi(38851));
      }

      sbCom.AppendLine(fk.aoi(38692));

      return sbCom.ToString();
    }

    /// <summary>
    /// Unlike the other reads, this has no try block, so any failure propagates to the caller
    /// instead of returning null. It also passes false as an extra argument to the
    /// table-and-adapter call.
    /// </summary>
    internal static GarvevanBarData_Table GetByOdpNumList(int[] odpNumList)
    {
      string s;

      s = fk.aoi(38730) + Environment.NewLine;

      s += fk.aoi(38761) + Environment.NewLine;

      s += fk.aoi(38588) + Environment.NewLine;

      s += fk.aoi(38581) + Environment.NewLine;

      s += fk.aoi(38615) + Environment.NewLine;

      DbCommand com = ConnexionManager.PlmMain.GetCommand(s);

      ConnexionManager.PlmMain.AddIntListParameter(com, fk.aoi(38638), odpNumList);

      SP_DataTable dt = null;

      da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt, false);

      GarvevanBarData_Table ret = new GarvevanBarData_Table(dt);
      tableAdapters.Add(ret, da);

      return ret;
    }

    /// <summary>
    /// The adapter is stored only in the shared field and is not paired with the returned table. A
    /// later Save of an unpaired table would therefore use it.
    /// </summary>
    public static DataTable GetOdpWsAndToolings(int mefId)
    {
      DataTable ret;
      try
      {
        string s = BuildOdpWsAndToolingsQuery(false);

        DbCommand com = ConnexionManager.PlmMain.GetCommand(s);

        ConnexionManager.PlmMain.AddParameter(com, fk.aoi(38626), DbType.Int32, mefId);

        SP_DataTable dt = null;

        da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt);

        ret = dt;
      }
      catch
      {
        ret = null;
      }
      return ret;
    }

    /// <summary>
    /// Same as the single-id overload, except the ids are bound as one list parameter.
    /// </summary>
    public static DataTable GetOdpWsAndToolings(IEnumerable<int> nestIds)
    {
      DataTable ret;
      try
      {
        string s = BuildOdpWsAndToolingsQuery(true);

        DbCommand com = ConnexionManager.PlmMain.GetCommand(s);

        ConnexionManager.PlmMain.AddIntListParameter(com, fk.aoi(38404), nestIds);

        SP_DataTable dt = null;

        da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(com, ref dt);

        ret = dt;
      }
      catch
      {
        ret = null;
      }
      return ret;
    }

    /// <summary>
    /// The command is built outside the try block, so a failure while building it throws. A failure
    /// while executing returns false instead, and true means the statement ran without an
    /// exception.
    /// </summary>
    public static bool CreateTable()
    {
      StringBuilder sbCom = new StringBuilder();

      sbCom.AppendLine(fk.aoi(37979));

      sbCom.AppendLine(fk.aoi(38138));

      sbCom.AppendLine(fk.aoi(38042));

      sbCom.AppendLine(fk.aoi(38101));

      sbCom.AppendLine(fk.aoi(38509));

      sbCom.AppendLine(fk.aoi(38132));

      sbCom.AppendLine(fk.aoi(37942));

      sbCom.AppendLine(fk.aoi(38064));

      sbCom.AppendLine(fk.aoi(38478));

      sbCom.AppendLine(fk.aoi(38151));

      sbCom.AppendLine(fk.aoi(38363));

      sbCom.AppendLine(fk.aoi(38266));

      sbCom.AppendLine(fk.aoi(38229));

      sbCom.AppendLine(fk.aoi(38326));

      sbCom.AppendLine(fk.aoi(37913));

      sbCom.AppendLine(fk.aoi(38514));

      sbCom.AppendLine(fk.aoi(38182));

      sbCom.AppendLine(fk.aoi(38233));

      sbCom.AppendLine(fk.aoi(38391));

      sbCom.AppendLine(fk.aoi(38462));

      DbCommand com = ConnexionManager.PlmMain.GetCommand(sbCom.ToString());

      bool ret;

      try
      {
        com.ExecuteNonQuery();

        ret = true;
      }
      catch
      {
        ret = false;
      }
      return ret;
    }

    /// <summary>
    /// Saves through the adapter stored with the table when it was read, or the adapter of the
    /// most recent read for a table that has none.
    /// </summary>
    public static void Save(GarvevanBarData_Table tblCountry)
    {
      DbDataAdapter adapter;
      // Example: GetForNesBon returns table A, then GetForBarIdList returns table B. Save(A) still
      // uses A's own adapter, while null or a table not produced by these reads uses B's adapter,
      // because B's read was the most recent.
      if (tblCountry == null || !tableAdapters.TryGetValue(tblCountry, out adapter))
        adapter = da;
      ConnexionManager.PlmMain.SaveTable(adapter, tblCountry);
    }

    #endregion Functions Public
  }

  #endregion

  #region Rows classes

  /// <summary>
  /// Each property reads and writes one column through the base indexer and returns the raw object,
  /// so callers cast the value themselves.
  /// </summary>
  public class GarvevanBarData_Row : Row
  {
    #region Variables



    #endregion

    #region Properties

    public object CPY_ID
    {
      get { return this[fk.aoi(37843)]; }
      set { this[fk.aoi(37868)] = value; }
    }

    public object NES_BON
    {
      get { return this[fk.aoi(37886)]; }
      set { this[fk.aoi(37522)] = value; }
    }

    public object BAR_IDT
    {
      get { return this[fk.aoi(37422)]; }
      set { this[fk.aoi(36927)] = value; }
    }

    public object BAR_ID
    {
      get { return this[fk.aoi(36958)]; }
      set { this[fk.aoi(36951)] = value; }
    }

    public object NED_ID
    {
      get { return this[fk.aoi(36944)]; }
      set { this[fk.aoi(36969)] = value; }
    }

    public object COM_NAM
    {
      get { return this[fk.aoi(36962)]; }
      set { this[fk.aoi(36986)] = value; }
    }

    public object PCE_NAM
    {
      get { return this[fk.aoi(36978)]; }
      set { this[fk.aoi(40850)] = value; }
    }

    public object MBD_ODP
    {
      get { return this[fk.aoi(40882)]; }
      set { this[fk.aoi(40906)] = value; }
    }

    public object MBD_PODP
    {
      get { return this[fk.aoi(40898)]; }
      set { this[fk.aoi(40715)] = value; }
    }

    public object BAR_QTY
    {
      get { return this[fk.aoi(40706)]; }
      set { this[fk.aoi(40730)] = value; }
    }

    public object MBD_QTE
    {
      get { return this[fk.aoi(40722)]; }
      set { this[fk.aoi(40746)] = value; }
    }

    public object MBD_COM_POS
    {
      get { return this[fk.aoi(40738)]; }
      set { this[fk.aoi(40758)] = value; }
    }

    #endregion

    #region Constructors

    public GarvevanBarData_Row(DataRow dr)
      : base(dr)
    {
    }

    public GarvevanBarData_Row(DataTable dt)
      : base(dt)
    {
    }

    #endregion

    #region Functions

    /// <summary>
    /// Overridden with an empty body, so this class sets no column defaults on its rows.
    /// </summary>
    public override void SetDefaultValue()
    {
    }

    #endregion
  }

  #endregion
}
