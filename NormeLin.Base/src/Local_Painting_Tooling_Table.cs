/*
 * Reads and writes PAINTING_TOOLING rows, each pairing a painting id (PNT_ID) with a tool id
 * (TOL_ID). The static factory can fetch every row, the rows of one painting or the rows of a set
 * of paintings, and it wraps each result in a Painting_Tooling_Table. It also offers count,
 * existence and delete helpers. Every fetch stores its data adapter in one shared static field,
 * and Save writes a table back through whichever adapter the latest fetch left there, so a table
 * should be saved before any other fetch runs. Painting_Tooling_Row exposes the two columns as
 * untyped values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;

namespace NormeLin.Base.

Painting_Tooling

{
    #region Factory

    public static class Painting_Tooling_Factory
    {

        #region Fields
        /// <summary>
        /// Shared by all callers and overwritten by each fetch. Save depends on it, and it stays
        /// unassigned until the first fetch runs.
        /// </summary>
        static DbDataAdapter m_DbDataAdapter;
        #endregion

        #region Publics Methods

        public static Painting_Tooling_Table GetAll()
        {
            // Attention pas de filtre sur l'ide de la company car cette table est en communaut.
            return new Painting_Tooling_Table(ConnexionManager.PlmMain.GetSPAll("spGetAllPAINTING_TOOLING", ref m_DbDataAdapter));
        }

        public static Painting_Tooling_Table GetByPntId(int iIdPainting)
        {
            // When the current company is not multi, one stored procedure looks up the painting's
            // rows. Otherwise the SQL below adds a subquery that keeps only rows whose painting
            // has COM_ID equal to CurrentCompany.ID.
            if (!CurrentCompany.Multi)
            {
                return new Painting_Tooling_Table(ConnexionManager.PlmMain.GetSPById("spGetPAINTING_TOOLINGByPNTId", "@PNT_ID", iIdPainting, ref m_DbDataAdapter));
            }
            else
            {
                SP_DataTable dataTable = null;

                try
                {
                    string sqlExec = "SELECT * FROM PAINTING_TOOLING" + Environment.NewLine;
                    sqlExec += "WHERE PNT_ID = @PNT_ID";
                    sqlExec += " AND PNT_ID IN (SELECT PAINTING.PNT_ID FROM PAINTING WHERE PAINTING.COM_ID=@COM_ID)";
                    sqlExec += " ORDER BY PNT_ID";
                    sqlExec += Environment.NewLine;
                    DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlExec);

                    ConnexionManager.PlmMain.AddIntParameter(command, "@PNT_ID", iIdPainting);
                    ConnexionManager.PlmMain.AddIntParameter(command, "@COM_ID", CurrentCompany.ID);

                    m_DbDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(command, ref dataTable);

                    return new Painting_Tooling_Table(dataTable);

                }
                catch
                {
                    // Any exception in the multi-company branch yields null, the default of a
                    // class type, and nothing is logged.
                    return default(Painting_Tooling_Table);
                }
            }
        }

        public static Painting_Tooling_Table GetByPaintingIds(HashSet<int> paintingIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.Default;

            SP_DataTable dataTable = null;

            try
            {
                if (paintingIds != null && paintingIds.Any())
                {
                    int? idPainting = paintingIds != null && paintingIds.Count == 1 ? paintingIds.First() : (int?)null;
                    string sqlExec = "SELECT * FROM PAINTING_TOOLING";

                    if (idPainting != null)
                        sqlExec += " WHERE PNT_ID = @ID";
                    else
                        sqlExec += " WHERE PNT_ID IN (@ID_LIST)";

                    var command = cnxObject.GetCommand(sqlExec);
                    
                    if (idPainting != null)
                        cnxObject.AddIntParameter(command, "@ID", idPainting.Value);
                    else
                    {
                        if(cnxObject is ConnectionMsSqlBase cnx)
                            cnx.AddIdListParameter(command, paintingIds, "@ID_LIST");
                        else
                            throw new ArgumentOutOfRangeException("La connexion doit tre de type ConnectionMsSqlBase pour utiliser @ID_LIST dans les requtes SQL");
                    }
                        

                    m_DbDataAdapter = cnxObject.GetSPTableEtDataAdapter(command, ref dataTable);

                    return new Painting_Tooling_Table(dataTable);
                }
                return null;
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
                return null;
            }
        }
        public static bool HasRow(int iIdCompany)
        {
            string sqlExec;

            //Attention pas de filtre sur l'ide de la company car cette table est en communaut.

            sqlExec = "SELECT" + Environment.NewLine;
            sqlExec += "  COUNT(*)" + Environment.NewLine;
            sqlExec += "FROM PAINTING_TOOLING";

            DbCommand command = ConnexionManager.PlmMain.GetCommand(sqlExec);

            ConnexionManager.PlmMain.AddParameter(command, "@COM_ID", System.Data.DbType.Int32, iIdCompany);

            DbDataReader dataReader = ConnexionManager.PlmMain.GetReader(command);

            bool ret = false;
            try
            {
                // True only when the reader yields a row and its count is above zero. The finally
                // block closes and disposes the reader even if Read or the conversion throws.
                ret = dataReader.Read() && Convert.ToInt32(dataReader.GetValue(0)) > 0;
            }
            finally
            {
                dataReader.Close();
                dataReader.Dispose();
            }
            return ret;
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("PAINTING_TOOLING");
        }
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("PAINTING_TOOLING");
        }

        /// <summary>
        /// Uses the adapter kept by the most recent fetch, so the table passed in should come from
        /// that same fetch.
        /// </summary>
        public static void Save(Painting_Tooling_Table tblPaintingTooling)
        {
            ConnexionManager.PlmMain.SaveTable(m_DbDataAdapter, tblPaintingTooling);
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Row wrapper over one PAINTING_TOOLING record, built either from an existing DataRow or from
    /// a DataTable.
    /// </summary>
    public class Painting_Tooling_Row : Row
    {
        #region Fields
        #endregion

        #region Constructors
        public Painting_Tooling_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Painting_Tooling_Row(DataTable dt) : base(dt)
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Values are read and written by column name with no conversion, so callers cast them
        /// themselves.
        /// </summary>
        public Object PNT_ID
        {
            get
            {
                return this["PNT_ID"];
            }
            set
            {
                this["PNT_ID"] = value;
            }
        }
        public Object TOL_ID
        {
            get
            {
                return this["TOL_ID"];
            }
            set
            {
                this["TOL_ID"] = value;
            }
        }
        #endregion
    }

}
