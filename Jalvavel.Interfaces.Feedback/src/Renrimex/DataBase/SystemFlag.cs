/*
 * Copies system flag rows from a machine database into the feedback store.
 * GetSystemFlagsFromMachineDatabase queries the Systemflags table, optionally only newer than a
 * given time. AddSystemFlag turns each result row into an immutable SystemFlag. InsertSystemFlags
 * packs the flags into a DataTable and hands it to CustomConnection.SaveBulk.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Interfaces.Feedback.Renrimex.Import;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Jalvavel.Interfaces.Feedback.Renrimex.DataBase;
public class SystemFlag
{    
    public const string FlagDateTimeColumnName = "FlagDateTime";
    public DateTime FlagDateTime { get; }

    public const string FlagTypeColumnName = "FlagType";
    public int FlagType { get; }

    public const string ErrorTypeColumnName = "ErrorType";
    public string ErrorType { get; }
    
    public const string ErrorNumberColumnName = "ErrorNumber";
    public int ErrorNumber { get; }

    public const string PrefixColumnName = "VOO_DATA";

    private SystemFlag(DateTime flagDateTime, int flagType, string errorType, int errorNumber)
    {
        FlagDateTime = flagDateTime;
        FlagType = flagType;
        ErrorType = errorType;
        ErrorNumber = errorNumber;
    }

    public static SystemFlag[] GetSystemFlagsFromMachineDatabase(string machineConnectionString, DateTime? lastAlarmFromFeedback = null)
    {      
        using var connection = new SqlConnection(machineConnectionString);
        connection.Open();

        string cmdString = null;
        // SET DATEFORMAT DMY makes the server read date strings as day-month-year.
        // PrefixColumnName supplies the database name.
        var sqlCmdPrefix = 
            $"SET DATEFORMAT DMY;" + Environment.NewLine +
            $"SELECT *" + Environment.NewLine +
            $"FROM [{PrefixColumnName}].[dbo].[Systemflags]" + Environment.NewLine;

        // cmdString starts as null, and appending to null gives just the clause. With a usable
        // date, only rows strictly newer are returned, in no set order. With null or MinValue, all
        // rows come back newest first.
        if ((lastAlarmFromFeedback != null) && (lastAlarmFromFeedback > DateTime.MinValue))
            cmdString += "WHERE FlagDateTime > @dt";

        else
            cmdString += $"ORDER BY FlagDateTime DESC";


        var cmd = new SqlCommand(sqlCmdPrefix + cmdString, connection);

        // This repeats the earlier test so that the @dt parameter exists exactly when the WHERE
        // clause uses it.
        if ((lastAlarmFromFeedback != null) && (lastAlarmFromFeedback > DateTime.MinValue))
        {
            SqlParameter paramDt = cmd.CreateParameter();
            paramDt.ParameterName = "dt";
            paramDt.SqlDbType = SqlDbType.DateTime;
            paramDt.SqlValue = lastAlarmFromFeedback;
            cmd.Parameters.Add(paramDt);  
        }      

        // Both the reader and the connection are disposed when the method returns.
        using var reader = cmd.ExecuteReader();
        var list = new List<SystemFlag>();
        while (reader.Read())
            AddSystemFlag(list, reader);

        return list.ToArray();
    }

    /// <summary>
    /// Only the length of this array (4) is used here. It sets how many leading result columns are
    /// read.
    /// </summary>
    public static string[] Columns =
    {
        "FlagDateTime",
        "FlagType",
        "ErrorType",
        "ErrorNumber",
    };

    internal static void AddSystemFlag(List<SystemFlag> list, SqlDataReader reader)
    {
        var dict = new Dictionary<string, string>();
        // The first four columns are read by position but keyed by their real names. If SELECT *
        // puts other columns first, a later lookup such as "FlagType" throws. DBNull values become
        // empty strings.
        for (var i = 0; i < Columns.Length; i++)
        {
            var name = reader.GetName(i);
            dict.Add(name, reader[i].ToString());
        }

        // The value is used as is when the provider already returns a DateTime. Otherwise it is
        // parsed from its text form.
        var flagDateTime = reader[FlagDateTimeColumnName] is DateTime readDateTime ? readDateTime : dict["FlagDateTime"].ToDateTime();
        int errorNumber, flagType;
        string errorType;

        var sf = new SystemFlag(flagDateTime, flagType = dict["FlagType"].ToInt32(0), errorType = dict["ErrorType"].ToString(), errorNumber = dict["ErrorNumber"].ToInt32(0));
        list.Add(sf);
    }

    public static void InsertSystemFlags(CustomConnection customConnection, SystemFlag[] systemFlags)
    {
        var table = new DataTable();
        table.Columns.Add(FlagDateTimeColumnName).DataType = typeof(DateTime);
        table.Columns.Add(FlagTypeColumnName).DataType = typeof(int);
        table.Columns.Add(ErrorTypeColumnName).DataType = typeof(string);
        table.Columns.Add(ErrorNumberColumnName).DataType = typeof(int);

        // With four entries this adds AlarmData1 to AlarmData3 as string columns. The rows never
        // fill them.
        for (var index = 1; index < Columns.Length; index++)
            table.Columns.Add(string.Format("{0}{1}", "AlarmData", index)).DataType = typeof(string);

        foreach (var flag in systemFlags)
        {
            var row = table.NewRow();
            row[FlagDateTimeColumnName] = flag.FlagDateTime;
            row[FlagTypeColumnName] = flag.FlagType;
            row[ErrorTypeColumnName] = flag.ErrorType;
            row[ErrorNumberColumnName] = flag.ErrorNumber;

            table.Rows.Add(row);
        }

        // The whole table is bulk-saved into Import.Import.SystemAlarmsTable in one call.
        customConnection.SaveBulk(table, Import.Import.SystemAlarmsTable);
    }
}
