/*
 * Reads and writes MATERIAL_TYP rows. Each fetch method wraps the returned SP_DataTable in a
 * Material_Typ_Table and stores the data adapter it produced in the static adapter field, which
 * Save later hands to SaveTable. Call order therefore matters, because Save uses the adapter from
 * the most recent fetch of any kind. Most methods default to ConnexionManager.Default, while
 * GetByMatId, GetFromParts, DeleteAll, NbEnregistrement and Save always use
 * ConnexionManager.PlmMain. Id-set lookups and deletes need an MS SQL connection.
 */
#region 

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;

using Microsoft.SqlServer.Server;

using NormeLin.Base.Messagerie;
using NormeLin.Base.Properties;

#endregion

namespace NormeLin.Base.Material_Typ;
public static class Material_Typ_Factory
{
    private static DbDataAdapter
        adapter; //est une propriété static afin de pouvoir faire les updates via les adpatateurs positionnés par les méthodes GetById/GetAll

    public static Material_Typ_Table GetAll(ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        return new Material_Typ_Table(cnxObject.GetSPAll("Material_Typ_GetAll", ref adapter));
    }

    public static Material_Typ_Table GetById(int iIdMaterial_Typ, ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        return new Material_Typ_Table(cnxObject.GetSPById("Material_Typ_GetById", "@MAT_TYP_ID", iIdMaterial_Typ,
            ref adapter));
    }

    public static Material_Typ_Table GetByIds(HashSet<int> materialTypeIds, ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        // The assert flags a non-MS SQL connection in debug builds; in every build such a
        // connection reaches the ArgumentOutOfRangeException below, since GetSPByIds is called on
        // ConnectionMsSqlBase.
        Debug.Assert(cnxObject is ConnectionMsSqlBase);
        if (cnxObject is ConnectionMsSqlBase cnxMsSql) return new Material_Typ_Table(cnxMsSql.GetSPByIds("Material_Typ_GetByIds", "@ids", materialTypeIds, ref adapter, ""));
        throw new ArgumentOutOfRangeException(nameof(cnxObject));
    }

    public static Material_Typ_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        // Passes the GetById procedure name to GetEmptyDataTable, which also sets the adapter that
        // Save will use for rows added to this table.
        return new Material_Typ_Table(cnxObject.GetEmptyDataTable("Material_Typ_GetById", ref adapter));
    }

    public static Material_Typ_Table GetByMatId(int materialId)
    {
        DbCommand cmd;
        var result = new Material_Typ_Table();
        SP_DataTable dt = null;
        try
        {
            var qry = string.Empty;
            // Returns every MATERIAL_TYP row linked to the given MAT_COD_ID through
            // MATERIAL_COD_TYP; the id travels as the @MAT_COD_ID parameter, not inside the SQL
            // text.
            qry += "SELECT mt.* " + Environment.NewLine;
            qry += "       FROM MATERIAL_COD_TYP mct " + Environment.NewLine;
            qry += "       JOIN MATERIAL_TYP mt on mct.MAT_TYP_ID=mt.MAT_TYP_ID" + Environment.NewLine;
            qry += "      WHERE mct.MAT_COD_ID=@MAT_COD_ID" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(qry);
            ConnexionManager.PlmMain.AddParameter(cmd, "@MAT_COD_ID", materialId);
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            result = new Material_Typ_Table(dt);
        }
        catch (Exception)
        {
            throw;
        }
        return (result);
    }

    public static Material_Typ_Table GetFromParts(List<SqlDataRecord> partList)
    {
        DbCommand cmd;
        var result = new Material_Typ_Table();
        SP_DataTable dt = null;
        try
        {
            var qry = string.Empty;
            // DISTINCT keeps one row per material type when several listed parts share it; parts
            // are matched on P_NUM against the ID column of the table-valued parameter, and
            // mid_part.MA is joined to MAT_TYP_ID.
            qry += "SELECT Distinct m.* " + Environment.NewLine;
            qry += "  FROM MATERIAL_TYP m " + Environment.NewLine;
            qry += "  join mid_part mp " + Environment.NewLine;
            qry += "  on m.MAT_TYP_ID=mp.MA " + Environment.NewLine;
            qry += " where mp.P_NUM in " + Environment.NewLine;
            qry += "(select x.ID FROM @partClass AS x)" + Environment.NewLine;

            cmd = ConnexionManager.PlmMain.GetCommand(qry);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "@partClass", partList, "partClass");
            adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            result = new Material_Typ_Table(dt);
        }
        catch (Exception)
        {
            throw;
        }
        return (result);
    }

    /// <summary>
    ///     Suppression all registry
    /// </summary>
    public static void DeleteAll()
    {
        ConnexionManager.PlmMain.DeleteAll("MATERIAL_TYP");
    }

    public static int NbEnregistrement()
    {
        return ConnexionManager.PlmMain.GetRowCount("MATERIAL_TYP");
    }

    public static void Save(Material_Typ_Table tblMaterial_Typ)
    {
        ConnexionManager.PlmMain.SaveTable(adapter, tblMaterial_Typ);
    }

    public static string GetQueryByMatId(int matId)
    {
        // Builds inline SQL with the id as decimal text, so matId 12 ends the query with
        // MAT_COD_ID=12; it only returns the string and runs nothing.
        return "SELECT MATERIAL_TYP.* FROM MATERIAL_TYP JOIN MATERIAL_COD_TYP ON MATERIAL_COD_TYP.MAT_TYP_ID=MATERIAL_TYP.MAT_TYP_ID WHERE MATERIAL_COD_TYP.MAT_COD_ID=" + matId.ToString();
    }

    public static DbCommand GetDeleteByIdsCommand(HashSet<int> materialTypeIds, ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        Debug.Assert(cnxObject is ConnectionMsSqlBase);
        if (cnxObject is ConnectionMsSqlBase cnxMsSql) return cnxMsSql.GetDeleteByIdsCommand("Material_Typ", "Material_Typ_DeleteByIds", materialTypeIds.ToArray());
        throw new ArgumentOutOfRangeException(nameof(cnxObject));
    }

    public static int DeleteByIds(HashSet<int> matIds, ConnectionFlavorBase cnxObject = null)
    {
        cnxObject = cnxObject ?? ConnexionManager.Default;
        var sqlDel = GetDeleteByIdsCommand(matIds, cnxObject);
        // Returns the affected row count; the delete command is built on the same connection that
        // executes it.
        return cnxObject.ExecDbCommandNonQuery(sqlDel, false);
    }
}
