/*
 * Builds SQL text for part and project lookups by joining fragments returned from lm.iwe. It then
 * binds the caller's part records, a single id or an id list as command parameters, and fills a
 * table through a connection manager. Each method follows the same order: assemble the query,
 * create a command from that text, add parameters to that command, then execute through
 * GetSPTableEtDataAdapter. Most methods store the adapter returned by that call in the shared _da
 * field, so each fetch overwrites the adapter left by the one before. Param.Contract and the
 * distinct flag decide which fragments enter some of the queries.
 */
using ValvoNia.Base;
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm
{
  namespace Part
  {
    public static partial class Part_Factory
    {
      /// <summary>
      /// Gets the project ventilation from parts.
      /// </summary>
      /// <param name="partList">The part list.</param>
      public static DataTable GetProjectVentilationFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
      {
        // dt stays null until GetSPTableEtDataAdapter assigns it through its out parameter, and
        // the method returns whatever that call puts there.
        SP_DataTable dt = null;
        var Cmd = default(DbCommand);
        var PartViewName = "";
        var PartVolumeViewName = "";
        // When Contract is false the two view names receive fragments. When it is true they stay
        // empty strings, so the concatenation below joins the three fixed fragments with nothing
        // inserted between them.
        if (Param.Contract==false)
        {
          PartViewName = lm.iwe(2317198);
          PartVolumeViewName = lm.iwe(2317089);
        }

        var Query = 
          lm.iwe(2318127)+
              PartViewName+
            lm.iwe(2318134) + 
            PartVolumeViewName + 
            lm.iwe(2320541);

        // The command is created on PlmMain, and the table parameter is then bound to that same
        // command, so the part records travel with the query text built above.
        Cmd = ConnexionManager.PlmMain.GetCommand(Query);

        // The whole partList is bound as one table parameter, so the query receives every record
        // through a single parameter rather than one parameter per part.
        ConnexionManager.PlmMain.AddTableParameter(Cmd, 
        lm.iwe(2320390), 
         partList,
         lm.iwe(2320411));


       // Replaces whatever adapter an earlier fetch left in _da with the one from this call.
       _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, out dt);

        return dt;
      }

      /// <summary>
      /// Gets the projects from parts.
      /// </summary>
      /// <param name="partList">The part list.</param>
      public static DataTable GetProjectsFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList, bool distinct = false)
      {
        var rVal = default(SP_DataTable);
        var Cmd = default(DbCommand);
        var Query = "";

        // The distinct flag adds a fragment right after the opening one. With Contract false and
        // distinct true, the fragments on 62, 64, 66, 68, 70, 71, 74, 75, 76 and 77 all
        // contribute, ten lines in total. With Contract true and distinct false, only 62, 65, 66,
        // 70, 74, 76 and 77 contribute, seven lines.
        Query += lm.iwe(2321297) + (distinct==true?lm.iwe(2323631):"") + Environment.NewLine;

          Query += Param.Contract == false ? lm.iwe(2324823) + Environment.NewLine : "";
          Query += Param.Contract == true ? lm.iwe(2324797) + Environment.NewLine : "";
          Query += lm.iwe(2324738) + Environment.NewLine;

          Query += Param.Contract == false ? lm.iwe(2324712) + Environment.NewLine : "";

          // distinct picks between two endings for this line, and the next line adds a further
          // fragment only when distinct is true.
          Query += lm.iwe(2324672) + (distinct == true ? lm.iwe(2324691) : lm.iwe(2324689)) + Environment.NewLine;
          Query += (distinct == true ? lm.iwe(2324694) + Environment.NewLine : "");

        
        Query += lm.iwe(2324647) + Environment.NewLine;
        Query += Param.Contract == false ? lm.iwe(2325428) + Environment.NewLine : "";
        Query += lm.iwe(2325370) + Environment.NewLine;
        Query += lm.iwe(2325334) + Environment.NewLine;



        // The command here comes from ConnexionManager.Default, while the table parameter below is
        // added through PlmMain; both calls receive the same Cmd object.
        Cmd = ConnexionManager.Default.GetCommand(Query);

        ConnexionManager.PlmMain.AddTableParameter(Cmd,
          lm.iwe(2325248),
         partList,
         lm.iwe(2325253));



        // The returned adapter replaces the one kept in _da by any earlier fetch.
        _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Cmd, out rVal);

        return rVal;
      }

      /// <summary>
      /// Gets the project items.
      /// </summary>
      /// <param name="PCE_ID">The pc e_ identifier.</param>
      public static DataTable GetProjectItems(int PCE_ID)
      {
        var rVal = default(SP_DataTable);
        var Cmd = default(DbCommand);
        var Query = "";
        // Fragments are appended in pairs, each followed by a newline. The ids 2325037 and 2325535
        // each appear twice, so the same text is inserted at two places in the query.
        Query += lm.iwe(2325037) + Environment.NewLine;
        Query += lm.iwe(2325996) + Environment.NewLine;
        Query += lm.iwe(2325037) + Environment.NewLine;
        Query += lm.iwe(2326003) + Environment.NewLine;



        Query += lm.iwe(2325922) + Environment.NewLine;
        Query += lm.iwe(2325938) + Environment.NewLine;

        Query += lm.iwe(2325891) + Environment.NewLine;
        Query += lm.iwe(2325843) + Environment.NewLine;

        Query += lm.iwe(2325795) + Environment.NewLine;
        Query += lm.iwe(2325761) + Environment.NewLine;

        Query += lm.iwe(2325743) + Environment.NewLine;
        Query += lm.iwe(2325720) + Environment.NewLine;

        Query += lm.iwe(2325643) + Environment.NewLine;
        Query += lm.iwe(2325652) + Environment.NewLine;

        Query += lm.iwe(2325618) + Environment.NewLine;
        Query += lm.iwe(2325572) + Environment.NewLine;

        Query += lm.iwe(2325590) + Environment.NewLine;
        Query += lm.iwe(2325549) + Environment.NewLine;

        Query += lm.iwe(2325542) + Environment.NewLine;
        Query += lm.iwe(2325559) + Environment.NewLine;

        Query += lm.iwe(2325535) + Environment.NewLine;
        Query += lm.iwe(2325526) + Environment.NewLine;

        Query += lm.iwe(2325535) + Environment.NewLine;
        Query += lm.iwe(2326161) + Environment.NewLine;

        Query += lm.iwe(2326491) + Environment.NewLine;
        Query += lm.iwe(2326481) + Environment.NewLine;

        Query += lm.iwe(2326443) + Environment.NewLine;
        Query += lm.iwe(2326435) + Environment.NewLine;

        Query += lm.iwe(2326415) + Environment.NewLine;
        Query += lm.iwe(2326389) + Environment.NewLine;

        Query += lm.iwe(2326351) + Environment.NewLine;
        Query += lm.iwe(2326363) + Environment.NewLine;

        Query += lm.iwe(2326358) + Environment.NewLine;
        Query += lm.iwe(2326261) + Environment.NewLine;

        Query += lm.iwe(2326155) + Environment.NewLine;
        Query += lm.iwe(2326151) + Environment.NewLine;

        Query += lm.iwe(2326124) + Environment.NewLine;
        Query += lm.iwe(2294256) + Environment.NewLine;

        Query += lm.iwe(2294414) + Environment.NewLine;
        Query += lm.iwe(2295275) + Environment.NewLine;


        Cmd = ConnexionManager.Default.GetCommand(Query);
        // CommandTimeout is measured in seconds, so this query may run up to a minute before the
        // provider aborts it. The other fetches in this file keep the command's default timeout.
        Cmd.CommandTimeout = 60;
        

        // PCE_ID is the only input, and it is bound as an Int32 parameter rather than concatenated
        // into the query text.
        ConnexionManager.Default.AddParameter(Cmd, lm.iwe(2325971), DbType.Int32, PCE_ID);

        // As in the other fetches, the table arrives through the out argument and the adapter is
        // kept in _da.
        _da = ConnexionManager.Default.GetSPTableEtDataAdapter(Cmd, out rVal);

        return rVal;
      }

      /// <summary>
      /// Gets the project items from parts.
      /// </summary>
      /// <param name="partList">The part list.</param>
      public static DataTable GetProjectItemsFromParts(List<Microsoft.SqlServer.Server.SqlDataRecord> partList)
      {
        var rVal = default(SP_DataTable);
        var Cmd = default(DbCommand);
        var Query = "";
        // Follows the same paired-fragment pattern but takes its input from a table parameter. The
        // ids 2295306 and 2300861 each appear twice in the text.
        Query += lm.iwe(2295306) + Environment.NewLine;
        Query += lm.iwe(2296298) + Environment.NewLine;
        Query += lm.iwe(2296275) + Environment.NewLine;
        Query += lm.iwe(2300895) + Environment.NewLine;



        Query += lm.iwe(2300861) + Environment.NewLine;
        Query += lm.iwe(2300852) + Environment.NewLine;

        Query += lm.iwe(2300775) + Environment.NewLine;
        Query += lm.iwe(2300787) + Environment.NewLine;

        Query += lm.iwe(2300861) + Environment.NewLine;
        Query += lm.iwe(2300749) + Environment.NewLine;

        Query += lm.iwe(2300760) + Environment.NewLine;
        Query += lm.iwe(2300648) + Environment.NewLine;

        Query += lm.iwe(2300664) + Environment.NewLine;
        Query += lm.iwe(2300670) + Environment.NewLine;

        Query += lm.iwe(2302425) + Environment.NewLine;
        Query += lm.iwe(2302328) + Environment.NewLine;

        Query += lm.iwe(2302270) + Environment.NewLine;
        Query += lm.iwe(2302186) + Environment.NewLine;

        Query += lm.iwe(2302093) + Environment.NewLine;
        Query += lm.iwe(2302102) + Environment.NewLine;

        Query += lm.iwe(2302068) + Environment.NewLine;
        Query += lm.iwe(2302021) + Environment.NewLine;

        Query += lm.iwe(2302002) + Environment.NewLine;
        Query += lm.iwe(2301962) + Environment.NewLine;

        Query += lm.iwe(2301979) + Environment.NewLine;
        Query += lm.iwe(2301975) + Environment.NewLine;

        Query += lm.iwe(2302946) + Environment.NewLine;
        Query += lm.iwe(2302888) + Environment.NewLine;

        Query += lm.iwe(2295306) + Environment.NewLine;
        Query += lm.iwe(2302882) + Environment.NewLine;

        Query += lm.iwe(2302857) + Environment.NewLine;
        Query += lm.iwe(2302875) + Environment.NewLine;

        Query += lm.iwe(2302829) + Environment.NewLine;
        Query += lm.iwe(2302801) + Environment.NewLine;

        Query += lm.iwe(2302752) + Environment.NewLine;
        Query += lm.iwe(2302751) + Environment.NewLine;

        Query += lm.iwe(2302658) + Environment.NewLine;
        Query += lm.iwe(2302561) + Environment.NewLine;

        // Both command creation and parameter binding go through PlmMain here.
        Cmd = ConnexionManager.PlmMain.GetCommand(Query);

        ConnexionManager.PlmMain.AddTableParameter(Cmd,
         lm.iwe(2301997),
         partList,
         lm.iwe(2301986));

        _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, out rVal);

        return rVal;
      }

      /// <summary>
      /// Gets the part stat for auto marking.
      /// </summary>
      /// <param name="pceIds">The pce ids.</param>
      public static AutoMarkPartStatList GetPartStatForAutoMarking(IEnumerable<int> pceIds)
      {
        var rVal = default(SP_DataTable);
        var Cmd = default(DbCommand);
        var Query = string.Empty;

        Query += lm.iwe(2303005) + Environment.NewLine;
        Query += lm.iwe(2302996) + Environment.NewLine;

        Query += lm.iwe(2303985) + Environment.NewLine;
        Query += lm.iwe(2303929) + Environment.NewLine;
        Query += lm.iwe(2303874) + Environment.NewLine;
        Query += lm.iwe(2303899) + Environment.NewLine;
        // The query ends with the text returned by evf(true), which is appended after the six
        // fixed lines without a newline added by this method.
        Query += evf(true);

        Cmd = ConnexionManager.PlmMain.GetCommand(Query);

        // Any IEnumerable<int> is accepted, and the ids are enumerated inside AddIntListParameter
        // rather than here.
        ConnexionManager.PlmMain.AddIntListParameter(Cmd, lm.iwe(2303042), pceIds);

        // The two trailing false arguments change how this call behaves compared with the other
        // fetches in this file, and its result is not kept in _da.
        ConnexionManager.PlmMain.GetSPTableEtDataAdapter(Cmd, out rVal, false, false);

        // Setting PrimaryKey makes that column unique and non-null, so DataTable throws if the
        // returned rows hold duplicates or nulls in it. It also enables Rows.Find lookups by that
        // column.
        rVal.PrimaryKey = new DataColumn[] { rVal.Columns[lm.iwe(2302982)] };

        // The table is already keyed when it is handed to GetFromDataTable. Callers get the
        // converted list, never rVal itself.
        return AutoMarkPartStatList.GetFromDataTable(rVal, true);
      }
    }
  }
}
