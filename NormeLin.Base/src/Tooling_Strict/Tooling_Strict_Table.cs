/*
 * Holds a cutting-tool table whose name and columns are set in SetDescription, and the factory
 * that fills and saves it through ConnexionManager.PlmMain. GetByNam and GetAll each load rows and
 * store the data adapter they used in one static field. Save writes changes back through that same
 * adapter, so a table must be loaded before it is saved, and the save goes through whichever load
 * ran last.
 */
using NormeLin;
using System;
using System.Data; // For System.Data.DataRow
using System.Data.Common; // For DbCommand, DbDataAdapter

#nullable disable
namespace NormeLin.Base.Tooling_Strict
{
  public class Tooling_Strict_Table : Table<Tooling_Strict_Row>
  {
    public Tooling_Strict_Table(SP_DataTable dt) : base(dt) { }
    public Tooling_Strict_Table() : base() { }

    public int TOS_NAM_LENGTH => 31;

    protected override void SetDescription()
    {
      this.nomTable = ed.azm(48625);
      this.sChampId = "";
      this.CreateColumn(ed.azm(48550));
      this.CreateKey(ed.azm(48576));
      this.CreateStandardColumn(ed.azm(48584), ed.azm(48592), ed.azm(48600), ed.azm(48605));
    }

    protected override void GoFactorySave() => Tooling_Strict_Factory.Save(this);
  }

public static class Tooling_Strict_Factory
{
    /// <summary>
    /// Shared by every call, and overwritten by each GetByNam or GetAll. It stays null until one of
    /// them has run.
    /// </summary>
    private static DbDataAdapter da;  // Changed SqlDataAdapter to DbDataAdapter

    public static Tooling_Strict_Table GetByNam(string TOS_NAM)
    {
      DbCommand cmd = default;  // Changed SqlCommand to DbCommand
      Tooling_Strict_Table tableau;
      SP_DataTable spRequestTable = null;
      try
      {
        string str = ed.azm(48553) + Environment.NewLine;
        str = str + ed.azm(48567) + Environment.NewLine;
        str = str + ed.azm(48424) + Environment.NewLine;
        cmd = ConnexionManager.PlmMain.GetCommand(str);
        // The name is passed as a typed string parameter rather than being joined into the command
        // text.
        ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(48419), DbType.String, (object) TOS_NAM);
        da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref spRequestTable);
        tableau = new Tooling_Strict_Table(spRequestTable);
      }
      catch
      {
        // Any failure while building or running the query ends here, so callers must check for a
        // null table.
        tableau = (Tooling_Strict_Table) null;
      }
      return tableau;
    }

    /// <summary>
    /// The ref argument replaces the shared adapter with the one used for this full load.
    /// </summary>
    public static Tooling_Strict_Table GetAll() => new Tooling_Strict_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(47867), ref da));

    /// <summary>Sauvegarder tous les équipement de découpe</summary>
    /// <param name="tblTooling_Strict">Table contenant les equipements de découpe</param>
    public static void Save(Tooling_Strict_Table tblTooling_Strict)
    {
      ConnexionManager.PlmMain.SaveTable(da, (SOLVEVAN_Table) tblTooling_Strict);
    }
  }

  public class Tooling_Strict_Row : Row
  {
    public object TOS_NAM
    {
      get => this[ed.azm(48520)];
      set => this[ed.azm(48534)] = value;
    }

    public object TOL_ID
    {
      get => this[ed.azm(47856)];
      set => this[ed.azm(47825)] = value;
    }

    public Tooling_Strict_Row(DataRow dtRow) : base(dtRow) { }
    public Tooling_Strict_Row(DataTable dt) : base(dt) { }

    public override void SetDefaultValue()
    {
    }
  }
}
