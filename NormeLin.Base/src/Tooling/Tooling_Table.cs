using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin;
using System.Collections.Generic; // For List<T>
using System.Data; // For System.Data.DataRow

#nullable disable
namespace NormeLin.Base.Tooling
{
  /// <summary>Classe contenant les equipements de découpe</summary>
  public class Tooling_Table : Table<Tooling_Row>
  {
    // The id column name that NormeLin.Plm's archive script (ComArcGenerator) writes: this table's own key.
    public static readonly string COL_I_ID = ed.azm(47580);
    public Tooling_Table(SP_DataTable dt) : base(dt)
    {
    }

    public Tooling_Table() : base() { }

    /// <summary>
    /// Maximum length of a TOL_NAM value.
    /// </summary>
    public int TOL_NAM_LENGTH => 15;

    /// <summary>
    /// static List de ids de tolling correspondants à la découpe
    /// </summary>
    public static List<int> CutToolingList = new List<int>() { 1, 131073, 65537, 262145, 7, 196615, 65543, 262151, 131079 };

    /// <summary>Chercher des rows par nom</summary>
    /// <param name="TOL_NAM">Le Nom</param>
    /// <returns>la première row trouvée, ou null</returns>
    public Tooling_Row Find(string TOL_NAM)
    {
      // The name is escaped through StringToRowFilter before it goes into the row filter, so
      // quotes in it do not break the expression.
      DataRow[] dataRowArray = this.SelectDataRows(ed.azm(47776) + StringFunctions.StringToRowFilter(TOL_NAM) + ed.azm(47806));
      // When several rows match, only the first is returned, in SelectDataRows order.
      return dataRowArray.Length != 0 ? (object) dataRowArray[0].ToSpRow() as Tooling_Row : (Tooling_Row) null;
    }

    /// <summary>Chercher des rows par correspondance</summary>
    /// <param name="TOL_COR">La correspondance</param>
    /// <returns>la première row trouvée, ou null</returns>
    public Tooling_Row FindByCor(int TOL_COR)
    {
      // The int is appended as it is, so it needs no escaping.
      DataRow[] dataRowArray = this.SelectDataRows(ed.azm(47804) + TOL_COR.ToString());
      return dataRowArray.Length != 0 ? (object) dataRowArray[0].ToSpRow() as Tooling_Row : (Tooling_Row) null;
    }

    /// <summary>
    /// Retrouver la liste d ela table des paramètres possibles en sous usinage
    /// pour un usinage 
    /// </summary>
    /// <param name="usinageMaitre">L'usinage maître</param>
    public List<Usinage> GetSousUsinageNotDefinedForUsinageMaitre(Usinage_Maitre usinageMaitre)
    {
      List<Usinage> usinageList = new List<Usinage>();
      // The first entry is always added, even when this table already has a row for it.
      usinageList.Add((Usinage) ValvoNia.Base.Usinage.lib_soususi[(int) usinageMaitre][0].Correspondance);
      int index = 1;
      // Each later entry is added only when no row matches its Correspondance; an empty table
      // returns every entry.
      while (index < ValvoNia.Base.Usinage.lib_soususi[(int) usinageMaitre].Length)
      {
        int correspondance = ValvoNia.Base.Usinage.lib_soususi[(int) usinageMaitre][index].Correspondance;
        if (this.SelectDataRows(ed.azm(47756) + correspondance.ToString()).Length == 0)
          usinageList.Add((Usinage) correspondance);
        ++index;
      }
      return usinageList;
    }

    protected override void SetDescription()
    {
      this.nomTable = ed.azm(47570);
      this.sChampId = ed.azm(47580);
      this.CreateColumn(ed.azm(47527), ed.azm(50535), ed.azm(50468), ed.azm(50476), ed.azm(50484), ed.azm(50492));
      // The key is the same column as sChampId.
      this.CreateKey(ed.azm(47580));
      this.CreateAllStandardColumn();
    }

    protected override void GoFactorySave() => Tooling_Factory.Save(this);

    public static class Description
    {
      public const string Name = "TOOLING";

      public static class Fields
      {
        public const string TOL_ID = "TOL_ID";
        public const string CPY_ID = "CPY_ID";
        public const string TOL_NAM = "TOL_NAM";
        public const string TOL_DES = "TOL_DES";
        public const string TOL_COR = "TOL_COR";
        public const string TOL_STD = "TOL_STD";
        public const string TOL_COD = "TOL_COD";
      }
    }
  }
}
