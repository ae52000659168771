/*
 * Builds Painting_Table objects from database reads and writes edited tables back. Each read wraps
 * its result in a Painting_Table and either passes the static _adapter by ref or assigns it, so
 * Save writes through whatever adapter the most recent read left there. Methods that take a
 * ConnectionFlavorBase use ConnexionManager.Default when it is null, while the others always go to
 * ConnexionManager.PlmMain. Error handling differs by method: GetByScope, GetByIds and
 * GetPaintingLotUnit log and return null, GetByNam returns null without logging, GetFromParts
 * rethrows, and the remaining methods let exceptions reach the caller.
 */
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Painting
{
    public static class Painting_Factory
    {
        /// <summary>
        /// Shared by every method of the factory and replaced by each read, so a table should be
        /// saved before another read replaces the adapter that Save will use.
        /// </summary>
        static DbDataAdapter _adapter;
        /// <summary>
        /// Retourne une table Painting vide
        /// </summary>
        public static Painting_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The empty table comes from the Painting table definition, which gives callers a
            // typed table to fill with new rows.
            return new Painting_Table(cnxObject.GetEmptyDataTable(_Param.Table_Painting, ref _adapter));
        }
        /// <summary>
        /// Retourne les données filtrées sur la colonne PNT_TYP
        /// </summary>
        public static Painting_Table GetAll()
        {
                // A call with no arguments binds to this overload rather than to the one with an
                // optional connection, because C# prefers the candidate that needs no default
                // arguments, so GetAll() always reads through PlmMain.
                return new Painting_Table(ConnexionManager.PlmMain.GetSPAll(_Param.SPPainting_AllbyTyp, ref _adapter));
        }
        /// <summary>
        /// Retourne toutes les données de la table
        /// </summary>
        public static Painting_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // Reached only when a connection is passed explicitly, or null is passed as a named or
            // cast argument.
            return new Painting_Table(cnxObject.GetSPAll(_Param.SPPainting_All, ref _adapter));
        }

        /// <summary>
        /// Retourne les donnnès Painting par son Id
        /// </summary>
        /// <param name="iIdPainting">Id de la ligne</param>
        public static Painting_Table GetById(int iIdPainting, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The id is sent as the value for the PNT_ID column of the by-id procedure.
            return new Painting_Table(cnxObject.GetSPById(_Param.SPPainting_ById, _Param.colPNT_ID, iIdPainting, ref _adapter));
        }

        /// <summary>
        /// Retourne les donnnès Painting par son Nom
        /// </summary>
        /// <param name="PNT_NAM">le nom</param>
        public static Painting_Table GetByNam(string PNT_NAM)
        {
            DbCommand myCommand = default(DbCommand);
            Painting_Table myTable = default(Painting_Table);
            SP_DataTable mySPPainting = null;
            try
            {
                string mySQLRequest = "";
                // The loop body runs exactly once and the break at its end leaves it.
                for (int i = 0; i < 1; i++)
                {
                    mySQLRequest = $@"exec SPPAINTING_ByNam {Environment.NewLine}";
                    #region code

                    // Creation de la comande
                    mySQLRequest += $"exec PaintingSelectOnBuilding {Environment.NewLine}";
                    // The command text holds two exec statements separated by new lines, sent as
                    // one batch.
                    myCommand = ConnexionManager.PlmMain.GetCommand(mySQLRequest);
                    // Ajout Parametres avec les valeurs specifiees
                    ConnexionManager.PlmMain.AddParameter(myCommand, _Param.Param_PNT_NAM, DbType.String, PNT_NAM);
                    // Creation du data adapter
                    _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref mySPPainting);
                    // Remplir le dataSet 
                    myTable = new Painting_Table(mySPPainting);
                    #endregion
                    break;
                }
            }
            catch
            {
                // Any failure, including one while building the command, yields null with nothing
                // logged.
                myTable = null;
            }

            return myTable;
        }
        public static Painting_Table GetPaintingLotUnit()
        {
            DbCommand myCommand = default(DbCommand);
            Painting_Table myTable = default(Painting_Table);
            SP_DataTable mySPPainting = null;
            try
            {
                string mySQLRequest = "";
                for (int i = 0; i < 1; i++)
                {
                    // The procedure takes no parameters.
                    mySQLRequest = $@"exec Painting_Lot_Unit{Environment.NewLine}";
                    #region code

                    myCommand = ConnexionManager.PlmMain.GetCommand(mySQLRequest);
                    _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref mySPPainting);

                    myTable = new Painting_Table(mySPPainting);
                    #endregion
                    break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with an empty message before null is returned.
                Log.WriteLog(ex, "");
                myTable = null;
            }

            return myTable;
        }

        public static Painting_Table GetFromParts(List<SqlDataRecord> partList)
        {
            DbCommand myCommand = default(DbCommand);
            Painting_Table myTable = default(Painting_Table);
            SP_DataTable mySPPainting = null;
            try
            {
                string mySQLRequest = "";
                for (int i = 0; i < 1; i++)
                {
                    // As the first statement of the batch, the bare procedure name runs the
                    // procedure without exec.
                    mySQLRequest = $"SpPainting_FromPartList {Environment.NewLine}";
                    #region code
                    myCommand = ConnexionManager.PlmMain.GetCommand(mySQLRequest);
                    // The list of SqlDataRecord rows is sent as a table-valued parameter whose
                    // table type is named PartsList.
                    ConnexionManager.PlmMain.AddTableParameter(myCommand, "@SpPainting_PartList", partList, "PartsList");
                    _adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(myCommand, ref mySPPainting);
                    
                    myTable = new Painting_Table(mySPPainting);
                    #endregion
                    break;
                }
            }
            catch
            {
                // Rethrowing keeps the original stack trace, so this method never returns null
                // because of a failure.
                throw;
            }

            return myTable;
        }
        /// <summary>
        /// Retourne les donnnès Painting par son type
        /// </summary>
        /// <param name="paintingScope">Type de la ligne</param>
        public static Painting_Table GetByScope(ToolingStatus paintingScope, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {
                // The enum is cast to its integer value and matched against the PNT_TYP column; a
                // failure is logged and gives null.
                return new Painting_Table(cnxObject.GetSPById(_Param.SPPainting_ByScope, _Param.colPNT_TYP, (int)paintingScope, ref _adapter));
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }
        /// <summary>
        /// Retourne les donnnès Painting par une liste d'Id
        /// </summary>
        /// <param name="pntIds">Liste d'id</param>
        public static Painting_Table GetByIds(HashSet<int> pntIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {
                // Only MS SQL connections can run the multi-id query; any other kind throws
                // ArgumentOutOfRangeException, which the catch below logs before returning null.
                switch (cnxObject)
                {
                    case ConnectionMsSqlBase cnx:
                        return new Painting_Table(cnx.GetSPByIds(_Param.SPPainting_ById, _Param.colPNT_ID, pntIds, ref _adapter));

                    default:
                        throw new ArgumentOutOfRangeException(nameof(cnxObject));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return null;
            }
        }



        /// <summary>
        /// Supprimer les données de la table en utilisant  Delete. 
        /// </summary>
        ///  A Utiliser avec precaution
        public static void DeleteAll()
        {
            // Only the table name is passed; the connection's DeleteAll builds the statement.
            string mySQLRequest = @"Painting ";

            ConnexionManager.PlmMain.DeleteAll(mySQLRequest);
        }
        /// <summary>
        /// Retourne le nombre d'enregistrements contenus dans la table
        /// </summary>
        public static int NbEnregistrement()
        {
            string mySQLRequest = $"Painting";
            return ConnexionManager.PlmMain.GetRowCount(mySQLRequest);
        }
        /// <summary>
        /// Méthode qui permet de sauvegarder les modifications dans la table Painting
        /// </summary>
        /// <param name="tblPainting"></param>
        public static void Save(Painting_Table tblPainting)
        {
            // The table is written through the adapter left by the last read, whichever table that
            // read produced.
            ConnexionManager.PlmMain.SaveTable(_adapter, tblPainting);
        }

        /// <summary>
        /// Returns SQL text only and runs nothing.
        /// </summary>
        public static string GetQueryForOnlyIdAndName(int excludePntId = -1)
        {
            string query = string.Empty;

            // Null names come back as an empty string.
            query = query + $@"select pnt_id id, isnull(PNT_NOM, '') nom {Environment.NewLine}";
            query = query + $@"from dbo.painting {Environment.NewLine}";
            // Only a positive id adds a filter: the default -1 gives every row, while 5 adds
            // "where PNT_ID != 5".
            if (excludePntId > 0)
                query = query + $@"where PNT_ID != {excludePntId}{Environment.NewLine}";

            return query;
        }

        public static DbCommand GetDeleteByIdsCommand(HashSet<int> pntIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            switch (cnxObject)
            {
                case ConnectionMsSqlBase cnx:
                    // Unlike GetByIds, an unsupported connection here throws to the caller instead
                    // of returning null.
                    return cnx.GetDeleteByIdsCommand(_Param.SPPainting_ById, _Param.colPNT_ID, pntIds.ToArray());

                default:
                    throw new ArgumentOutOfRangeException(nameof(cnxObject));
            }
        }
        public static int DeleteByIds(HashSet<int> pntIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            // The default connection is resolved first so that the command is built and executed
            // on the same connection.
            var command = GetDeleteByIdsCommand(pntIds, cnxObject);
            // The count returned by ExecDbCommandNonQuery is passed back unchanged.
            return cnxObject.ExecDbCommandNonQuery(command, false);
        }
    }
}
