/*
 * Loads piece rows for correction, validity checks, graphics checks and template import by
 * building SQL text, running it on ConnexionManager connections and wrapping the filled
 * SP_DataTable, usually in a Part_Table. Id lists go to the server as table-valued parameters such
 * as @pceIds, @pdeIds or @ids, which the SQL reads with select * from. GetBadWeightOrSurfacePceId
 * splits the matching ids into batches of 100, and each batch is a List<int> shaped like the
 * pceIds argument of GetBadWeightOrSurface. The HashSet and List overloads copy their input into
 * arrays and delegate to a single query method. Several methods store their data adapter in the
 * shared static _da field, replacing whatever an earlier call left there.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using ValvoNia.Base.Extensions;
using ZalneBex.Enums;
using System.Data;
using System.Linq;
using ValvoNia.Base.Data;
using Jalvavel.Processes.Base.Nesting;

namespace NormeLin.Plm.Part
{
  public static partial class Part_Factory
  {
    #region BadWeightOrSurface

    /// <summary>
    /// Retourne les ids des pièces à corriger, par paquets
    /// </summary>
    public static List<List<int>> GetBadWeightOrSurfacePceId(int cpyId)
    {
      // The WHERE clause reads as ComId != 0 OR AluNbRef = 0 OR (AluNbEns = 0 AND AluNbCom = 0),
      // since AND binds before OR. cpyId and the literals 20 and 60 are formatted into the text as
      // the company filter and the AluLength and AluHeight bounds. The outer apply yields one row
      // per /root/Pce node of SmallState, so one piece can give several ids, each taken from a
      // node's id attribute.
      var sql = string.Format(@"SELECT g.pce.value(N'@id', N'int') as IntX
FROM
Pieces p WITH(NOLOCK)
outer apply SmallState.nodes(N'/root/Pce') as g(pce)
WHERE
(p.ComId != 0 OR p.AluNbRef=0 OR p.AluNbEns=0 AND p.AluNbCom=0)
and (p.CpyId={0})
AND ((p.TypeQp IN (0,10 ,20) AND
 (p.AluLength<{1} OR p.AluHeight< {2}))
OR p.TypeQp IN (30,900))
order by g.pce.value(N'@id', N'int')", cpyId, 20, 60);
      // Runs on ConnexionManager.Default, while the detail query for each batch in
      // GetBadWeightOrSurface runs on PlmMain.
      var cmd = ConnexionManager.Default.GetCommand(sql);
      SP_DataTable dataTable = null;
      _da = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dataTable);
      var res = new List<List<int>>();
      var corres = new List<int>();
      // numdans counts the ids in the current batch. It starts at 1, so the 100th id added sees
      // numdans == 100 and closes the batch. After the reset to 0, the increment puts it back to
      // 1, which keeps every full batch at exactly 100. For 250 ids the result is batches of 100,
      // 100 and 50, and no rows give an empty outer list.
      int numdans = 1;
      if (dataTable != null)
        foreach (DataRow w in dataTable.Rows)
        {
          corres.Add(w[0].ToInt32());
          if (numdans >= 100)
          {
            res.Add(corres);
            corres = new List<int>();
            numdans = 0;
          }
          numdans++;
        }
      // Appends the last partial batch. corres is a fresh list after each flush, so the reference
      // comparison with res.Last() does not reject it. A count that is an exact multiple of 100,
      // such as 200, leaves corres empty and adds nothing.
      if (corres.Count > 0)
        if (res.Count == 0 || res.Last() != corres)
          res.Add(corres);
      return res;
    }
    /// <summary>
    /// Génère la liste des pièces à corriger
    /// </summary>
    public static Part.Part_Table GetBadWeightOrSurface(int cpyId, List<int> pceIds)
    {
      // Only ids from the batch that also belong to company cpyId come back. The inner joins drop
      // pieces that lack a ProjectExtensions row, either AluCompound link, or an Aluminiums row
      // for the named compound. The alu columns describe the profile reached through
      // AluCompoundNam0, not the reference compound.
      var sql = string.Format(
@"SELECT
pce.PceId,pce.ExterneNum, pce.IntNum, pce.ReactNbFromAlu,pce.Descr,pce.SmallState,pce.DecoupeComment,
pe.PdeId,pe.PdeName, 
ref.ComId as AluRefId, nam.ComId as AluNamId,
alu.AluMaxStock,alu.AluMinStock,alu.AluCurrentStock,alu.AluHeight,alu.AluLength,alu.RetraitLen,alu.RetraitHeight
from Pieces as pce
inner join ProjectExtensions as pe on pce.PdeId = pe.PdeId
inner join AluCompound as ref on pce.AluCompoundRef0 = ref.AluId
inner join AluCompound as nam on pce.AluCompoundNam0 = nam.AluId 
inner join Aluminiums as alu on nam.ComId = alu.AluId
WHERE pce.CpyId = {0} AND pce.PceId in (select * from @pceIds)", cpyId);
      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      // The batch travels as the table-valued parameter pceIds, which the SQL reads with select *
      // from @pceIds.
      ConnexionManager.PlmMain.AddIntListParameter(cmd, "pceIds", pceIds);
      SP_DataTable dataTable = null;
      _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      return new Part_Table(dataTable);
    }
    #endregion

    #region NoAluInValid

    /// <summary>
    /// Copies the set into an array sized to its count. The guard skips CopyTo on an empty set,
    /// leaving a zero-length array for the query.
    /// </summary>
    public static Part_Table GetByIdList(HashSet<int> pceIds)
    {
      var pceIdList = new int[pceIds.Count];
      if (pceIds.Count > 0)
        pceIds.CopyTo(pceIdList);
      return GetByIdList(pceIdList);
    }
    public static Part_Table GetByIdList(List<int> pceIds)
    {
      return GetByIdList(pceIds.ToArray());
    }
    /// <summary>
    /// Uses the PlmMain connection when none is given, and returns only pieces with InValid = 0.
    /// The neutral-bar join is left outer, so a piece with no AluNeutralBar row whose AluNbRef
    /// equals the reference compound name still appears, with null nb columns.
    /// </summary>
    public static Part_Table GetByIdList(int[] pceIds,
      ConnectionMsSql connection = null,
      bool withComNbRev = false,
      bool withComNam = false)
    {
      connection = connection ?? ConnexionManager.PlmMain;
      var sql = "";
      // withComNbRev puts a variable declaration, and its assignment from the first OrdreStockage
      // row, before the SELECT in the same batch. withComNam adds only a SQL comment line.
      if (withComNbRev)
        sql += @"declare @ordDorrevikId int
select top 1 @ordDorrevikId=dorrevik.OrdDorrevikId from OrdreStockage as dorrevik WITH(NOLOCK)" + Environment.NewLine;
      if (withComNam)
        sql += "-- avec noms des composés" + Environment.NewLine;
      sql += @"SELECT
pce.PceId, pce.CompoundName, pce.Name, pce.FurNbreRef, pce.RadNbreRef, 
pce.WinNbreRef, pce.DecNbreRef, pce.DoorNbreRef, pce.PortailNbreRef, pce.FerNbreRef, pce.TechNbreRef,
pce.Qty, pce.QtyDone, pce.QtyLaunch,
pce.FurNbEns, pce.FurNbCom, pce.RadNbEns, pce.RadNbCom, pce.WinNbEns, pce.WinNbCom, pce.DecNbEns, pce.DecNbCom, pce.DoorNbEns, pce.DoorNbCom, pce.PortailNbEns, pce.PortailNbCom, pce.FerNbEns, pce.FerNbCom, pce.TechNbEns, pce.TechNbCom,
pe.PdeId, pe.PdeIsValid, nb.AluNbId, nb.AluNbCode, nb.AluNbRef,nb.AluNbProposition, nb.AluNbUf, nb.AluNbDepth, nb.AluNbNoCut, nb.CheckIfUseAllExtLen, nb.WasteFilled,nb.ExtNbProcessingName,nb.TechConsumption,nb.ComConsumption,nb.FormuleConsumption,nb.ExtNbConsIndex,
ref.ComId as AluRefId, nam.ComId as AluNamId,
ref.ComName as AluRefName, nam.ComName as AluName,
a.AluId,a.AluCode as AluRefCode, a.AluName as AluRefAluName, a.AluBarCode as AluRefBarCode,a.AluLength as AluRefLen, a.AluHeight as AluRefHei, 
a.AluProfileFamilyId as AluRefProxId,a.AluType as AluRefType,a.AluCouleurFinition as AluRefCoul,a.AluAnglePlan as AluRefAnglePlan,a.AluTechnicalData as AluRefTechData 
from Pieces as pce
inner join ProjectExtensions as pe on pce.PdeId = pe.PdeId
inner join AluCompound as ref on pce.AluCompoundRef0 = ref.AluId
inner join AluCompound as nam on pce.AluCompoundNam0 = nam.AluId 
inner join Aluminiums as a on ref.ComId = a.AluId
left outer join AluNeutralBar as nb on nb.AluNbRef=ref.ComName" + Environment.NewLine;
      sql += "WHERE InValid=0 AND pce.PceId IN (select * from @pceIds)" + Environment.NewLine;
      // Either flag also orders the rows by PceId; without them, the row order is left to the
      // server.
      if (withComNbRev | withComNam)
        sql += "order by pce.PceId" + Environment.NewLine;

      var cmd = connection.GetCommand(sql);
      connection.AddIntListParameter(cmd, "pceIds", pceIds);
      SP_DataTable dataTable = null;
      _da = connection.GetSPTableEtDataAdapter(cmd, ref dataTable);
      return new Part_Table(dataTable);
    }
    public static Part_Table GetByPdeIdList(HashSet<int> pdeIdList)
    {
      var pdeIds = new int[pdeIdList.Count];
      if (pdeIdList.Count > 0)
        pdeIdList.CopyTo(pdeIds);
      return GetByPdeIdList(pdeIds);
    }
    /// <summary>
    /// Keeps pieces of the listed projects whose TypeQp is one of the listed values. Neutral-bar
    /// data comes from SP_ALU_NB_AVAIL, called for each row with the OrdDorrevikCpyId of the first
    /// OrdreStockage row and the reference ComId. The result is filtered to rows whose AluNbRef
    /// equals the reference compound name, and OUTER APPLY keeps the piece with null nb columns
    /// when nothing matches.
    /// </summary>
    public static Part_Table GetByPdeIdList(IEnumerable<int> pdeIdList)
    {
      var sql = "";
      sql += "SELECT" + Environment.NewLine;
      sql += "pce.PceId, pce.CompoundName, pce.Name, pce.FurNbreRef, pce.RadNbreRef, pce.WinNbreRef, pce.DecNbreRef, pce.DoorNbreRef, pce.PortailNbreRef, pce.FerNbreRef, pce.TechNbreRef," + Environment.NewLine;
      sql += "pce.Qty, pce.QtyDone, pce.QtyLaunch," + Environment.NewLine;
      sql += "pce.FurNbEns, pce.FurNbCom, pce.RadNbEns, pce.RadNbCom, pce.WinNbEns, pce.WinNbCom, pce.DecNbEns, pce.DecNbCom, pce.DoorNbEns, pce.DoorNbCom, pce.PortailNbEns, pce.PortailNbCom, pce.FerNbEns, pce.FerNbCom, pce.TechNbEns, pce.TechNbCom," + Environment.NewLine;
      sql += "pe.PdeId, pe.PdeIsValid, nb.AluNbId, nb.AluNbCode, nb.AluNbRef, nb.AluNbUf, nb.AluNbDepth, nb.AluNbNoCut, nb.CheckIfUseAllExtLen, nb.WasteFilled," + Environment.NewLine;
      sql += "ref.ComId as AluRefId, nam.ComId as AluNamId, ref.ComName as AluRefName, nam.ComName as AluName," + Environment.NewLine;
      sql += "a.AluId,a.AluCode as AluRefCode, a.AluName as AluRefAluName, a.AluBarCode as AluRefBarCode,a.AluLength as AluRefLen, a.AluHeight as AluRefHei, a.AluProfileFamilyId as AluRefProxId,a.AluType as AluRefType,a.AluCouleurFinition as AluRefCoul,a.AluAnglePlan as AluRefAnglePlan,a.AluTechnicalData as AluRefTechData" + Environment.NewLine;
      sql += "from Pieces as pce inner join ProjectExtensions as pe on pce.PdeId = pe.PdeId" + Environment.NewLine;
      sql += "inner join AluCompound as ref on pce.AluCompoundRef0 = ref.AluId inner join AluCompound as nam on pce.AluCompoundNam0 = nam.AluId" + Environment.NewLine;
      sql += "inner join Aluminiums as a on ref.ComId = a.AluId" + Environment.NewLine;
      sql += "OUTER APPLY (SELECT f.* FROM SP_ALU_NB_AVAIL((SELECT TOP 1 ord.OrdDorrevikCpyId FROM OrdreStockage as ord WITH(NOLOCK)),ref.ComId, null) as f WHERE f.AluNbRef=ref.ComName) as nb" + Environment.NewLine;
      sql += "WHERE pce.TypeQp in (0,10,20,30,900)" + Environment.NewLine;
      sql += "and pe.PdeId IN (select * from @pdeIds)" + Environment.NewLine;
      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      ConnexionManager.PlmMain.AddIntListParameter(cmd, "pdeIds", pdeIdList);
      SP_DataTable dataTable = null;
      _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      var part = new Part_Table(dataTable);
      // The returned table is keyed on PceId.
      part.SetPrimaryKey("PceId");
      return part;
    }
    #endregion

    #region InvalidPartGraphics2023
    /// <summary>
    /// pieceHasGraphics limits pieces by TypeQp, and ord numbers rows per GedId with IsSvg
    /// descending, so an SVG definition gets ordre 1 when one exists. Keeping only ordre = 1 leaves
    /// one row per GedId, so pieces that share a GedId produce a single row between them. A row is
    /// returned when its ChiffrageCompound has Ged3DAssChecking = 0 or its GedDefinition is exactly
    /// 15 characters long.
    /// </summary>
    public static Part_Table GetInvalidPartGraphics()
    {
      var sql = "";
      sql += "WITH pieceHasGraphics AS (SELECT p2.PceId, p2.GedId FROM Pieces as p2 WITH(NOLOCK) WHERE p2.TypeQp IN (0,10,20,30,900))," + Environment.NewLine;
      sql += "ord AS (SELECT p.PceId, g.GedDefinition, g.IsSvg, g.GedId, ROW_NUMBER() OVER (PARTITION BY p.GedId ORDER BY IsSvg DESC) AS ordre" + Environment.NewLine;
      sql += "FROM pieceHasGraphics AS p INNER JOIN GedCompound AS g WITH(NOLOCK) ON p.GedId = g.GedId)" + Environment.NewLine;
      sql += "SELECT ord.PceId, ord.GedDefinition, ord.IsSvg, cmp.Ged3DAssChecking FROM ord INNER JOIN ChiffrageCompound AS cmp WITH(NOLOCK) ON cmp.GedId = ord.GedId" + Environment.NewLine;
      sql += "WHERE ord.ordre = 1 AND (cmp.Ged3DAssChecking = 0 OR LEN(ord.GedDefinition) = 15)" + Environment.NewLine;
      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      SP_DataTable dataTable = null;
      _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      return new Part_Table(dataTable);
    }

    #endregion

    #region FillCuttingView
    public static DataTable GetTemplatedParts(int[] pceIdsChanged)
    {
      // Each //Pce node in a PiecesChanges SmallState becomes one row, keyed by its id attribute.
      // The Qty column rebuilds Qty elements from each /Cpt/Qty node, counting negative quantities
      // as 0. It adds a total row keyed 0,0,0,0,0 that sums Qty, QtyDone and QtyLaunch over all
      // nodes, with QtyReal and QtyDoneReal set to 0. For nodes with Qty 3 and -2, this gives 3, 0
      // and a total of 3. A node whose keys are all 0 is grouped into the total. Rows without a
      // Pce node have a null pceId and are dropped by the inner join.
      var sql = @"with adaptSmState as
(
  select xmlAdapteur.pce.value(N'@id',N'int') as pceId,
  xmlAdapteur.pce.query(N'.') as xmlComplements,
 (
 select QtyId,FinStart,FinEnd,DecStart,DecEnd,
 sum(case when Qty<0 then 0 else Qty end) as Qty,
 sum(case when QtyDone<0 then 0 else QtyDone end) as QtyDone,
 sum(case when QtyLaunch<0 then 0 else QtyLaunch end) as QtyLaunch,
 sum(case when QtyReal<0 then 0 else QtyReal end) as QtyReal,
 sum(case when QtyDoneReal<0 then 0 else QtyDoneReal end) as QtyDoneReal
 FROM (
 select 
 sqlQty.value('@id','int') as QtyId,
 sqlQty.value('@FinStart','int') as FinStart,
 sqlQty.value('@FinEnd','int') as FinEnd,
 sqlQty.value('@DecStart','int') as DecStart,
 sqlQty.value('@DecEnd','int') as DecEnd,
 sqlQty.value('@Qty','float') as Qty,
 sqlQty.value('@QtyDone','float') as QtyDone,
 sqlQty.value('@QtyLaunch','float') as QtyLaunch,
 sqlQty.value('@QtyReal','float') as QtyReal,
 sqlQty.value('@QtyDoneReal','float') as QtyDoneReal
 from xmlAdapteur.pce.nodes(N'/Cpt/Qty') as qtyTable(sqlQty)

 UNION ALL
 select 
 0, 0,0,0,0,
 sum(case when qty.Qty<0 then 0 else qty.Qty end) as Qty,
 sum(case when qty.QtyDone<0 then 0 else qty.QtyDone end) as QtyDone,
 sum(case when qty.QtyLaunch<0 then 0 else qty.QtyLaunch end) as QtyLaunch,
 0 as QtyReal,
 0 as QtyDoneReal
 from xmlAdapteur.pce.nodes(N'/Cpt/Qty') as qtyTable(qty) ) as Qty
 group by QtyId,FinStart,FinEnd,DecStart,DecEnd
 for xml PATH('Qty'), type 
 ) as Qty,
 xmlAdapteur.pce.query(N'/Cpt/Fur') as Fur,
 xmlAdapteur.pce.query(N'/Cpt/Rad') as Rad,
 xmlAdapteur.pce.query(N'/Cpt/Win') as Win,
 xmlAdapteur.pce.query(N'/Cpt/Dec') as Dec,
 xmlAdapteur.pce.query(N'/Cpt/Door') as Door,
 xmlAdapteur.pce.query(N'/Cpt/Portail') as Portail,
 xmlAdapteur.pce.query(N'/Cpt/Ferrement') as Fer,
 xmlAdapteur.pce.query(N'/Cpt/Accessorie') as Tech
  from PiecesChanges as e
  outer apply e.SmallState.nodes(N'//Pce') as xmlAdapteur(pce)
)
select a.*,pce.PceId
	from adaptSmState as a
		inner join Pieces as pce
		on a.pceId=pce.PceId 
where pce.PceId in (select * from @pceIdsChanged)";

      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      ConnexionManager.PlmMain.AddIntListParameter(cmd, "pceIdsChanged", pceIdsChanged);
      SP_DataTable dataTable = null;
      // Unlike the other queries, this one does not keep the adapter result in _da.
      ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      // Returned as the plain table, without wrapping it in a Part_Table.
      return dataTable;
    }
    public static Part_Table GetTemplatedParts(string templateProject, HashSet<int> templatePartIds, HashSet<ProjectEntity> templatePartsRenamed, bool checkNameExist = false)
    {
      if (string.IsNullOrWhiteSpace(templateProject))
        throw new ArgumentNullException("import part template project name value is null");
      if (templatePartIds == null || templatePartIds.Count <= 0)
        throw new ArgumentNullException("templateParts");

      var sql = "";
      // The renamed case adds only a SQL comment here; the renaming itself comes from the format
      // arguments below.
      if (templatePartsRenamed != null)
        sql += "-- pièces renommées" + Environment.NewLine;

      // {0} picks the pceIdByName lookup: by the new name from @names when checkNameExist is set
      // and renames are given, or by the source SolvedCode when only checkNameExist is set. {1}
      // joins @names on the PceId cast to text, and {2} yields ns.idStand or null as NewName. {3}
      // orders by pceIdByName and depends on checkNameExist, the same flag that enables the lookup
      // column in {0}.
      sql += string.Format(@"with xmlSt as
(
  select e.ExterneNum AS ExterneNum, e.SolvedCode as SolvedCode, e.SmallState as SmallState
	from Pieces AS e 
	  where e.PdeId = (select p.PdeId from Project as p where p.PdeProj = @pj COLLATE SQL_Latin1_General_CP1_CI_AS) 
  )
select  p.PceId, p.ExterneNum, p.SolvedCode ,p.CompoundName
, SmState=p.QpDefaultVal{0}{2}
from xmlSt
  inner join Pieces AS p on xmlSt.ExterneNum = p.ExterneNum COLLATE SQL_Latin1_General_CP1_CI_AS
  and p.TypeQp IN (200,300)  and p.PdeId =(select p.PdeId from Project as p where p.PdeProj = @pj COLLATE SQL_Latin1_General_CP1_CI_AS)
  {1}
  where p.PceId in (select * from @ids){3};",
        ", pceIdByName=(select top 1 n.PceId from Pieces as n where n.CompoundName = ns.idStand COLLATE SQL_Latin1_General_CP1_CI_AS)"
          .If(checkNameExist && templatePartsRenamed != null)
          .ElseIf(checkNameExist, ", pceIdByName=(select top 1 n.PceId from Pieces as n where n.CompoundName = xmlSt.SolvedCode COLLATE SQL_Latin1_General_CP1_CI_AS)"),
        "left outer join @names as ns on ns.id = cast(p.PceId as nvarchar(64)) COLLATE SQL_Latin1_General_CP1_CI_AS".If(templatePartsRenamed != null),
        ", ns.idStand as NewName".If(templatePartsRenamed != null).Else(", null as NewName"),
        " order by pceIdByName".If(checkNameExist));

      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      ConnexionManager.PlmMain.AddStringParameter(cmd, "@pj", templateProject);
      ConnexionManager.PlmMain.AddIdListParameter(cmd, templatePartIds, "@ids");
      if (templatePartsRenamed != null)
      {
        var pjRenamed = new List<TabGenericStringString>();
        // The PartId is sent as text because the join compares ns.id with the PceId cast to
        // nvarchar(64).
        foreach (var newId in templatePartsRenamed) pjRenamed.Add(new TabGenericStringString(newId.PartId.ToString(), newId.PartName));
        ConnexionManager.PlmMain.AddGenericListParameter(cmd, "@names", pjRenamed);
      }
      SP_DataTable dataTable = null;
      ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      var part = new Part_Table(dataTable);
      // Keyed on PceId together with ExterneNum.
      part.SetPrimaryKey("PceId", "ExterneNum");
      return part;
    }
    public static Part_Table GetTemplatedParts(string templateProject, string[] templateParts)
    {
      if (string.IsNullOrWhiteSpace(templateProject))
        throw new ArgumentNullException("import part template project name value is null");
      if (templateParts == null || templateParts.Length == 0) throw new ArgumentNullException("templateParts");

      var sql = @"with xmlSt as
(
  select e.ExterneNum AS ExterneNum, e.SolvedCode as SolvedCode, e.SmallState as SmallState
	from Pieces AS e WITH(NOLOCK)
	  where e.PdeId = (select p.PdeId from Project as p where p.PdeProj = @pj COLLATE SQL_Latin1_General_CP1_CI_AS) 
  )
select  p.PceId, p.ExterneNum, p.SolvedCode ,p.CompoundName
, SmState=p.QpDefaultVal
from xmlSt
  inner join Pieces AS p WITH(NOLOCK) on xmlSt.ExterneNum = p.ExterneNum COLLATE SQL_Latin1_General_CP1_CI_AS
  and p.TypeQp IN (200,300)  and p.PdeId =(select p.PdeId from Project as p where p.PdeProj = @pj COLLATE SQL_Latin1_General_CP1_CI_AS)
  where p.ExterneNum in (select * from @templateParts)";

      var cmd = ConnexionManager.PlmMain.GetCommand(sql);
      ConnexionManager.PlmMain.AddStringParameter(cmd, "@pj", templateProject);
      ConnexionManager.PlmMain.AddStringListParameter(cmd, "@templateParts", templateParts);
      SP_DataTable dataTable = null;
      ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dataTable);
      var part = new Part_Table(dataTable);
      part.SetPrimaryKey("PceId", "ExterneNum");
      return part;
    }
    #endregion
  }
}
