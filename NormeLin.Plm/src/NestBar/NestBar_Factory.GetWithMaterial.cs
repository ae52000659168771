/*
 * Static data-access helpers for dbo.NestBars and its link tables. Two lookups return the distinct
 * bar ids linked to a material or to a treatment. Several updates set bNeedRecalc or
 * LngLabelExtendID on selected bars. Other readers fetch bars through the dbo.GetNestbarsForBundle
 * procedure, or group identifier strings by iNumBob. Each method builds its SQL text, creates a
 * command on a connection (ConnexionManager.Default or ConnexionManager.PlmMain unless one is
 * passed in), binds its parameters, and then either reads rows or runs a non-query. The
 * procedure-based readers share the class-level dataAdapter field, passing it by reference or
 * assigning it.
 */
#pragma warning disable RCS1036 // Remove unnecessary blank line.
#pragma warning disable format

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.OptimizeCuttingView;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.NestBar
{
   public static partial class NestBar_Factory
   {

      /// <summary>
      /// Returns the distinct bar ids that dbo.LkNestBarsMater links to matId, in the order the
      /// reader yields them. A material with no links gives an empty array rather than null.
      /// </summary>
      public static int[] GetWithMaterial(int matId)
      {

         DbCommand cmd = null;
         List<int> bradavanNestbar = null;
         string sqlCommand = string.Empty;


         sqlCommand = @"SELECT distinct(iSnesBarsID) FROM dbo.LkNestBarsMater WHERE iIdMater = @iIdMater";

         cmd = ConnexionManager.Default.GetCommand(sqlCommand);
         // The material id is bound as an integer parameter instead of being written into the SQL
         // text.
         ConnexionManager.Default.AddIntParameter(cmd, "@iIdMater", matId);

         DbDataReader r;


         bradavanNestbar = new List<int>();
         using (r = ConnexionManager.Default.GetReader(cmd))
         {
            while (r.Read())
            {
               bradavanNestbar.Add(r["iSnesBarsID"].ToInt32(0));
            }
            r.Close();
         }



         return bradavanNestbar.ToArray();

      }

      /// <summary>
      /// Works like GetWithMaterial, but reads links from dbo.LkNestBarsTraitement and filters on
      /// iIdTraite.
      /// </summary>
      public static int[] GetWithTreatment(int trtId)
      {

         DbCommand cmd = null;
         List<int> bradavanNestbar = null;
         string sqlCommand = string.Empty;

         sqlCommand = @"SELECT distinct(iSnesBarsID) FROM dbo.LkNestBarsTraitement WHERE iIdTraite = @iIdTraite";

         cmd = ConnexionManager.Default.GetCommand(sqlCommand);
         ConnexionManager.Default.AddIntParameter(cmd, "@iIdTraite", trtId);

         DbDataReader r;
         bradavanNestbar = new List<int>();
         using (r = ConnexionManager.Default.GetReader(cmd))
         {
            while (r.Read())
            {
               bradavanNestbar.Add(r["iSnesBarsID"].ToInt32(0));
            }
            r.Close();
         }

         return bradavanNestbar.ToArray();

      }

      /// <summary>
      /// Active/Désactive le flag bNeedRecalc dans Nestbar
      /// </summary>
      /// <param name="value"></param>
      /// <param name="barIdList"></param>
      /// <param name="connection"></param>
      public static void SetBarNeedRecalc(int value, IEnumerable<int> barIdList, NormeLin.ConnectionMsSql connection = null)
      {
         DbCommand cmd = null;

         // Both arguments are checked before any SQL is built. A null list throws
         // ArgumentNullException, and the WHERE clause is therefore always appended, so the update
         // touches only the listed bars.
         if (barIdList == null)
         {
            throw new ArgumentNullException("barIdList");
         }
         // Only 0, 1 and 2 are accepted. A value such as 3 or -1 throws
         // ArgumentOutOfRangeException.
         if (value < 0 || value > 2)
         {
            throw new ArgumentOutOfRangeException("value");
         }

         if (connection == null)
         {
            // With no connection given, the update goes to PlmMain, while GetWithMaterial and
            // GetWithTreatment read from Default.
            connection = ConnexionManager.PlmMain;
         }
         string sqlCommand = string.Empty;

         sqlCommand = @"UPDATE dbo.NestBars 
                        SET bNeedRecalc = @bNeedRecalc" + Environment.NewLine;
         if (barIdList != null)
         {
            // The ids arrive as a list parameter and are read as a table with SELECT *, so bars
            // are matched against every id in barIdList.
            sqlCommand += @"WHERE nesbarID IN (SELECT * FROM @nesbarID)" + Environment.NewLine;
         }

         cmd = connection.GetCommand(sqlCommand);
         connection.AddIntParameter(cmd, "@bNeedRecalc", value);
         if (barIdList != null)
         {
            connection.AddIntListParameter(cmd, "@nesbarID", barIdList);
         }
         connection.ExecDbCommandNonQuery(cmd, false);
      }



      /// <summary>
      /// Active le flag bNeedRecalc pour les barres de débit contenant les éléments d'ouvrage concernés
      /// </summary>
      /// <param name="bradavanMefId"></param>
      public static void UpdateBarNeedRecalcForMef(List<int> bradavanMefId)
      {
         // Sets bNeedRecalc to 2 on every bar that dbo.LkNestBarsMef links to any of the given
         // ids. The ids are written into the SQL text as integers rather than bound as parameters,
         // and the command always runs on PlmMain.
         string sqlCommand = string.Empty;
         DbCommand cmd = null;
         int iCompteur = 0;

         sqlCommand = @"UPDATE dbo.NestBars 
                        SET bNeedRecalc = 2" + Environment.NewLine;
         // The list must hold at least one id, because bradavanMefId[0] is read in both branches and an
         // empty list throws here. With ids 5 and 7, the filter becomes "iIdMef = 5 OR iIdMef = 7"
         // inside the subquery.
         if (bradavanMefId.Count == 1)
         {
            // A single id becomes a plain equality, for example "iIdMef =42" inside the subquery.
            sqlCommand += @"WHERE nesbarID IN (SELECT iSnesBarsID FROM dbo.LkNestBarsMef WHERE iIdMef =" + bradavanMefId[0].ToString() + @")" + Environment.NewLine;
         }
         else
         {
            sqlCommand += @"	WHERE nesbarID IN 
							                (SELECT iSnesBarsID FROM dbo.LkNestBarsMef WHERE iIdMef = " + bradavanMefId[0].ToString();
            // The loop starts at index 1 because index 0 already opened the filter. Each further
            // id adds one OR term.
            for (iCompteur = 1; iCompteur < bradavanMefId.Count; iCompteur++)
            {
               sqlCommand += @" OR iIdMef = " + bradavanMefId[iCompteur].ToString();
            }
            sqlCommand += @")";
         }
         sqlCommand += Environment.NewLine;
         cmd = ConnexionManager.PlmMain.GetCommand(sqlCommand);

         ConnexionManager.PlmMain.ExecDbCommandNonQuery(cmd, false);
      }

      /// <summary>
      /// Sets bNeedRecalc, on every bar whose NestingNestStockID is in nstIds, to the integer value
      /// of barNeedRecalc. A null or empty set returns without any query. Any exception thrown
      /// inside the try block is logged through Log.WriteLog and is not rethrown, so callers get no
      /// failure signal.
      /// </summary>
      public static void SetBarNeedRecalcForNeststk(HashSet<int> nstIds, ZalneBex.Enums.Nesting.NestingBarNeedRecalc barNeedRecalc, ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject == null)
         {
            cnxObject = ConnexionManager.Default;
         }
         try
         {
            if (nstIds == null || !nstIds.Any())
            {
               return;
            }

            // Exactly one id selects the scalar form. Two or more leave nstId null and select the
            // join form. For example, {12} gives nstId 12, while {12, 15} gives null.
            int? nstId = nstIds != null && nstIds.Count == 1 ? nstIds.First() : (int?)null;

            string sqlCommand = "UPDATE dbo.NestBars" + Environment.NewLine;
            if (nstId is null)
            {
               // The join form pairs each listed stock id, through CROSS APPLY, with the same
               // @barNeedRecalc value. Every bar whose NestingNestStockID matches one of the pairs
               // then takes that value.
               sqlCommand += @"SET NestBars.bNeedRecalc = nst.barNeedRecalc
                              FROM dbo.NestBars nsb
                              INNER JOIN 
                              (SELECT * FROM @nstId (nstId INT) CROSS APPLY (SELECT @barNeedRecalc barNeedRecalc) barNeedRecalc) nst 
                                 ON nst.nstId = nsb.NestingNestStockID ";
            }
            else
            {
               sqlCommand += "SET bNeedRecalc = @barNeedRecalc" + Environment.NewLine + "WHERE dbo.NestBars.NestingNestStockID = @nstId";
            }


            var cmd = cnxObject.GetCommand(sqlCommand);
            cnxObject.AddIntParameter(cmd, "@barNeedRecalc", (int)barNeedRecalc);
            if (nstId is null)
            {
               // Only a ConnectionMsSqlBase provides AddIdListParameter. For a multi-id set, any
               // other connection type throws here, the catch below logs it, and no bar is
               // updated.
               if (cnxObject is NormeLin.ConnectionMsSqlBase cnxSql)
               {
                  cnxSql.AddIdListParameter(cmd, nstIds, "@nstId");
               }
               else
               {
                  throw new ArgumentOutOfRangeException("cnxObject must be a ConnectionMsSql");
               }
            }
            else
            {
               // The scalar form binds the single id as an ordinary integer parameter.
               cnxObject.AddIntParameter(cmd, "@nstId", nstId.Value);
            }
            cnxObject.ExecDbCommandNonQuery(cmd, false);
         }
         catch (Exception ex)
         {
            Log.WriteLog(ex);
         }
      }


      /// <summary>
      /// Rajouté 28/02/17 pour le drag&drop ( je mets le code par défaut sans décharger comme si ce n'était qu'un débit  )
      /// </summary>
      /// <param name="nesId"></param>
      /// <param name="ord"></param>
      /// <param name="cnxObject"></param>
      /// <returns></returns>
      public static SP_DataTable GetByNesbarForBundle(int nesId, int ord, ConnectionFlavorBase cnxObject = null)
      {
         // Runs dbo.GetNestbarsForBundle with @nesID and @ord through GetSP and returns its table
         // as is. PlmMain is used when no connection is given.
         if (cnxObject == null)
         {
            cnxObject = ConnexionManager.PlmMain;
         }

         string funcCall = @"dbo.GetNestbarsForBundle";

         return cnxObject.GetSP(ref dataAdapter, funcCall, new object[] { "@nesID", nesId, "@ord", ord });
      }


      /// <summary>
      /// Calls the same procedure with the same two parameters as GetByNesbarForBundle(int, int,
      /// ...), but wraps the result in a NestBar_Table.
      /// </summary>
      public static NestBar_Table GetByBundle(int nesId, int ord, ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject == null)
         {
            cnxObject = ConnexionManager.PlmMain;
         }

         string funcCall = @"dbo.GetNestbarsForBundle";


         return new NestBar_Table(
            cnxObject.GetSP(ref dataAdapter, funcCall, new object[] { "@nesID", nesId, "@ord", ord })
            );
      }

      /// <summary>
      /// Rajouté 28/02/17 pour le drag&drop ( je mets le code par défaut sans décharger comme si ce n'était qu'un débit  )
      /// </summary>
      /// <param name="nesIds"></param>
      /// <param name="cnxObject"></param>
      /// <returns></returns>
      public static SP_DataTable GetByNesbarForBundle(HashSet<int> nesIds, ConnectionMsSql cnxObject = null)
      {
         // This overload sends a whole set of ids as the single list parameter @nesIds, instead of
         // one @nesID and @ord pair.
         if (cnxObject == null)
         {
            cnxObject = ConnexionManager.PlmMain;
         }

         String funcCall = @"dbo.GetNestbarsForBundle";

         // dt starts as null and is filled through the ref argument of GetSPTableEtDataAdapter.
         // The adapter that call returns replaces the shared dataAdapter field.
         SP_DataTable dt = null;
         var cmd = cnxObject.GetCommand(funcCall);
         // The procedure name is used as the command text.
         cnxObject.AddIntListParameter(cmd, "@nesIds", nesIds);

         dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);

         return dt;
      }


      /// <summary>
      ///  Met à jour nestbars.LngLabelExtendID avec l'id de la colonne tableNesting_PO
      /// sur lequel a eu lieu le spoo
      /// </summary>
      /// <param name="connection"></param>
      /// <param name="barsAndExtendedID">IEnumerable<ITabNameAndColId></param>
      public static void SetBarsExtendedID(IEnumerable<ITabNameAndColId> barsAndExtendedID, ConnectionMsSql connection = null)
      {
         DbCommand cmd = null;

         // A null sequence throws before any connection or command is created.
         if (barsAndExtendedID == null)
         {
            throw new ArgumentNullException("barsAndExtendedID");
         }

         if (connection == null)
         {
            connection = ConnexionManager.PlmMain;
         }
         string sqlCommand = string.Empty;

         // Each bar whose LngLabelExtendTabName equals a TabtName in the list takes that entry's
         // ColId as its LngLabelExtendID. Bars whose name does not appear in the list keep their
         // current value.
         sqlCommand = @"UPDATE dbo.NestBars 
                        SET LngLabelExtendID = nst.ColId
                        FROM dbo.NestBars nsb
                        INNER JOIN 
                        (SELECT * FROM @barsLabelIdExtended (TabtName varchar(500), ColId INT)) nst ON nst.TabtName = nsb.LngLabelExtendTabName" + Environment.NewLine;

         cmd = connection.GetCommand(sqlCommand);

         // The list is sent as one parameter with the column shape (TabtName varchar(500), ColId
         // INT) that the SQL text declares for it.
         connection.AddTabNameAndColIdListParameter(cmd, "@barsLabelIdExtended", barsAndExtendedID);
         connection.ExecDbCommandNonQuery(cmd, false);
      }


      public static Dictionary<int, List<string>> GetByNestingNumber(int nesBon)
      {
         // Reads, for the bar whose nesbarID equals nesBon, the iNumBob values and identifier
         // strings from tableNesting, tableNesting_PO and tableCat. Only bars with TypeBar above 0
         // and iTypMarquage equal to 2 are returned.
         DbCommand cmd = null;
         // The CROSS JOIN repeats each matched row once per CodeSolidwork that the UNION ALL
         // returns: the iIdEnreg 0 row plus any iIdEnreg 2 rows that have a marking quantity. One
         // nesting row can therefore yield several identifiers.
         string sqlCommand = @"SELECT tableNesting.iNumBob, tableNesting_PO.iIdentifiant + cs.CodeSolidwork strIdentifiant
                              FROM dbo.NestBars ns
                              INNER JOIN dbo.tableNesting ON tableNesting.iNumBob = ns.NesbarBobID
                              INNER JOIN dbo.tableNesting_PO ON tableNesting_PO.iIdMembreBarre = tableNesting.iIdMembreBarre 
                              INNER JOIN dbo.tableCat tc ON  tc.lngCategorieID  = tableNesting_PO.iIdentifiant
                              CROSS join (SELECT CodeSolidwork FROM dbo.CatSolidworks WHERE iIdEnreg=0
                                          UNION ALL SELECT CodeSolidwork FROM dbo.CatSolidworks cs INNER JOIN dbo.CatSolidworks_MarkingQuantity csmq ON csmq.iIDCatSolidworksBase = cs.iIdEnreg 
                                          WHERE cs.iIdEnreg=2) cs
                              WHERE nesbarID =@nesBarID and ns.TypeBar > 0 AND ns.iTypMarquage=@iTypMarquage";

         cmd = ConnexionManager.Default.GetCommand(sqlCommand);
         ConnexionManager.Default.AddIntParameter(cmd, "@nesBarID", nesBon);
         ConnexionManager.Default.AddIntParameter(cmd, "@iTypMarquage", 2);

         DbDataReader r;
         Dictionary<int, List<string>> outDico = new Dictionary<int, List<string>>();
         int key;
         String value;
         List<string> bradavanTemp;
         using (r = ConnexionManager.Default.GetReader(cmd))
         {
            while (r.Read())
            {
               key = r["iNumBob"].ToInt32(0);
               value = r["strIdentifiant"].ToString();
               // Rows are grouped by iNumBob, and each list keeps values in first-seen order
               // without duplicates. For example, rows (4,"A"), (4,"A"), (4,"B") give 4 mapped to
               // ["A", "B"].
               if (outDico.TryGetValue(key, out bradavanTemp))
               {
                  // si différent je le rajoute
                  if (!bradavanTemp.Contains(value))
                  {
                     bradavanTemp.Add(value);
                  }
               }
               else
               {
                  outDico.Add(key, new List<string> { value });
               }
            }
            r.Close();
         }



         // A bar with no matching rows gives an empty dictionary rather than null.
         return outDico;
      }

   }
}
#pragma warning restore format
#pragma warning restore RCS1036 // Remove unnecessary blank line.
