/*
 * EmpCpy_Factory reads and writes the EMP_CPY link between employees and companies, and EmpCpy_Row
 * exposes its two columns. GetAll, GetByEmpId, GetByCPY_ID and SetAll each store the adapter
 * behind the table they fill into the shared static _dataAdapter. Save writes a table back through
 * whatever adapter the latest of those reads left, so a table should be saved after the read that
 * produced it. The reader and count methods only query the COMPANY rows linked to one employee.
 */
using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.EmpCpy
{
  public static class EmpCpy_Factory
  {
    /// <summary>
    /// One adapter shared by every caller of the factory, not one per table. Each table-filling
    /// read replaces it, so reading a second table before saving the first makes Save use the
    /// second read's adapter.
    /// </summary>
    static DbDataAdapter _dataAdapter;

    /// <summary>
    /// Get all the records in table.
    /// </summary>
    /// <returns>The table filled.</returns>
    public static EmpCpy_Table GetAll()
    {
        return new EmpCpy_Table(ConnexionManager.PlmMain.GetSPAll("SP_EmpCpyGetAll", ref _dataAdapter));

    }

    /// <summary>
    /// Retreive a table filled by EMP_ID.
    /// </summary>
    /// <param name="EMP_ID">Identifier of row to extract.</param>
    /// <param name="cnxObject">Connection .</param>
    /// <returns>A table filled.</returns>
    public static EmpCpy_Table GetByEmpId(int EMP_ID, ConnectionFlavorBase cnxObject = null)
    {
        DbCommand cmd = null;
        EmpCpy_Table result = null;
        SP_DataTable dtbResult = null;
        try
        {
            // A null connection falls back to the main connection, so callers can omit it.
            if (cnxObject is null) cnxObject = ConnexionManager.PlmMain;
            string sql ="";

            sql += "SELECT" + Environment.NewLine;
            sql += "	EMP_ID" + Environment.NewLine;
            sql += "	,CPY_ID" + Environment.NewLine;

            sql += "FROM" + Environment.NewLine;
            sql += "	EMP_CPY" + Environment.NewLine;

            sql += "WHERE" + Environment.NewLine;
            // The id is bound as a parameter rather than concatenated into the text.
            sql += "	EMP_ID = @EMP_ID" + Environment.NewLine;

            cmd = cnxObject.GetCommand(sql);
            cnxObject.AddParameter(cmd, "@EMP_ID", DbType.Int32, EMP_ID);
            // The shared adapter is replaced here, only once the command has been built and its
            // parameter added.
            _dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dtbResult);

            result = new EmpCpy_Table(dtbResult);
        }
        catch
        {
            // Every exception is swallowed, so callers must test for null rather than catch. A
            // failure before the adapter assignment leaves the previous adapter in place.
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Retreive a table filled by CPY_ID.
    /// </summary>
    /// <param name="CPY_ID">Identifier of row to extract.</param>
    /// <returns>A table filled.</returns>
    public static EmpCpy_Table GetByCPY_ID(int CPY_ID)
    {
        DbCommand cmd = null;
        EmpCpy_Table result = null;
        SP_DataTable dtbResult = null;
        try
        {
            string sql ="";

            sql += "SELECT" + Environment.NewLine;
            sql += "	EMP_ID" + Environment.NewLine;
            sql += "	,CPY_ID" + Environment.NewLine;

            sql += "FROM" + Environment.NewLine;
            sql += "	EMP_CPY" + Environment.NewLine;

            sql += "WHERE" + Environment.NewLine;
            sql += "	CPY_ID = @CPY_ID" + Environment.NewLine;

            // Unlike GetByEmpId, this query always runs on the main connection and offers no
            // connection argument.
            cmd = ConnexionManager.PlmMain.GetCommand(sql);
            ConnexionManager.PlmMain.AddParameter(cmd, "@CPY_ID", DbType.Int32, CPY_ID);
            _dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dtbResult);
            result = new EmpCpy_Table(dtbResult);
        }
        catch
        {
            result = null;
        }

        return result;
    }


        /// <param name="tbl">Table clear and update content.</param>
        public static void SetAll(SOLVEVAN_Table tbl)
        {

            // Refills the table the caller passes in, using the same stored procedure as GetAll,
            // and replaces the shared adapter.
            tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("SP_EmpCpyGetAll", ref _dataAdapter)) ;

        }


    /// <summary>
    /// Returns the id and name of the enabled, internal companies linked to the employee. The
    /// method leaves the returned reader open.
    /// </summary>
    public static DbDataReader drIdNameCpyForEmployee(int empId, ConnectionFlavorBase cnxObject = null)
    {
        DbCommand cmd = null;
        if (cnxObject is null) cnxObject = ConnexionManager.PlmMain;
        string sql = "";

        sql += "SELECT CPY.CPY_ID, CPY.CPY_NAM" + Environment.NewLine;
        sql += "FROM EMP_CPY" + Environment.NewLine;
        sql += "JOIN EMPLOYEE ON EMP_CPY.EMP_ID = EMPLOYEE.EMP_ID" + Environment.NewLine;
        // The inner join on USERS drops employees with no USERS row and repeats a company once per
        // matching USERS row.
        sql += "JOIN USERS ON EMPLOYEE.EMP_ID = USERS.EMP_ID" + Environment.NewLine;
        sql += "JOIN COMPANY AS CPY ON EMP_CPY.CPY_ID = CPY.CPY_ID" + Environment.NewLine;
        sql += "WHERE CPY.CPY_ISINTER = 1 " + Environment.NewLine;
        sql += "AND CPY.CPY_ISENABLED = 1" + Environment.NewLine;
        sql += "and EMP_CPY.EMP_ID = @EMP_ID" + Environment.NewLine;

        cmd = cnxObject.GetCommand(sql);
        cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);

        return cnxObject.GetReader(cmd);
    }


    /// <summary>
    /// Same filters and joins as drIdNameCpyForEmployee, but it returns the CPY_FNC, USE_PHA and
    /// USE_JOB columns instead of the name.
    /// </summary>
    public static DbDataReader drCpyExtraInfosForEmployee(int empId, ConnectionFlavorBase cnxObject = null)
    {
        DbCommand cmd = null;
        if (cnxObject is null) cnxObject = ConnexionManager.PlmMain;
        string sql = @"SELECT CPY.CPY_ID, CPY.CPY_FNC, CPY.USE_PHA, CPY.USE_JOB
FROM EMP_CPY
JOIN EMPLOYEE ON EMP_CPY.EMP_ID = EMPLOYEE.EMP_ID
JOIN USERS ON EMPLOYEE.EMP_ID = USERS.EMP_ID
JOIN COMPANY AS CPY ON EMP_CPY.CPY_ID = CPY.CPY_ID
WHERE CPY.CPY_ISINTER = 1 
AND CPY.CPY_ISENABLED = 1
and EMP_CPY.EMP_ID = @EMP_ID" + Environment.NewLine;

        cmd = cnxObject.GetCommand(sql);
        cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);

        return cnxObject.GetReader(cmd);
    }




    /// <summary>
    /// Counts the matching companies that have both USE_PHA and USE_JOB set to 1. For example, an
    /// employee linked to two enabled internal companies, with only one having both flags, gives a
    /// count of 1 and returns true.
    /// </summary>
    public static bool HasPhaseAndJobEnabled(int empId, ConnectionFlavorBase cnxObject = null)
    {
        DbCommand cmd = null;
        if (cnxObject is null) cnxObject = ConnexionManager.PlmMain;
        string sql = @"SELECT COUNT(CPY.CPY_ID) AS RESULT
FROM EMP_CPY
JOIN EMPLOYEE ON EMP_CPY.EMP_ID = EMPLOYEE.EMP_ID
JOIN USERS ON EMPLOYEE.EMP_ID = USERS.EMP_ID
JOIN COMPANY AS CPY ON EMP_CPY.CPY_ID = CPY.CPY_ID
WHERE CPY.CPY_ISINTER = 1 
AND CPY.CPY_ISENABLED = 1
and EMP_CPY.EMP_ID = @EMP_ID
AND CPY.USE_PHA = 1
AND CPY.USE_JOB = 1" + Environment.NewLine;

        cmd = cnxObject.GetCommand(sql);
        cnxObject.AddIntParameter(cmd, "@EMP_ID", empId);

        // Any count above zero returns true. Repeated rows from the USERS join only raise the
        // count, so the result does not change.
        return cmd.ExecuteScalar().ToInt32(0) > 0;
    }




        /// <summary>
        /// Delete all records in table.
        /// </summary>
        public static void DeleteAll()
        {
            // Removes every row of EMP_CPY, not only those of one employee or company.
            ConnexionManager.PlmMain.DeleteAll("EMP_CPY");
        }

        /// <summary>
        /// Get the row count
        /// </summary>
        /// <returns>Number of record(s) in table.</returns>
        public static int NbEnregistrement()
        {

            return ConnexionManager.PlmMain.GetRowCount("EMP_CPY");
        }

        /// <summary>
        /// Save a table of EmpCpy in  the database.
        /// </summary>
        /// <param name="tblEmpCpy">Table of EmpCpy to save.</param>
        public static void Save(EmpCpy_Table tblEmpCpy)
        {
            // The changes go through the adapter of the most recent read, not one tied to
            // tblEmpCpy.
            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblEmpCpy);
        }


  }

  /// <summary>
  /// Row of the EMP_CPY table.
  /// </summary>
  public class EmpCpy_Row : Row
  {
    /// <summary>
    /// The value is an untyped object read straight from the underlying row, so callers convert it
    /// themselves.
    /// </summary>
    public object EMP_ID
    {
        get { return this["EMP_ID"]; }
        set { this["EMP_ID"] = value; }
    }

    public object CPY_ID
    {
        get { return this["CPY_ID"]; }
        set { this["CPY_ID"] = value; }
    }

    public EmpCpy_Row(DataRow dtRow) : base(dtRow) { }

    public EmpCpy_Row(DataTable dt) : base(dt) { }

    /// <summary>
    /// Sets no defaults, so both columns keep whatever the new row already holds.
    /// </summary>
    public override void SetDefaultValue()
    {
    }
  }
}
