using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using static NormeLin.Base.OrderStatus.OrderStatus_Table;

namespace NormeLin.Base.OrderStatus
{
   /// <summary>
   /// Factory (usine) de la table ORDER_STATUS
   /// </summary>
   public static class OrderStatus_Factory
   {
      // Adapteur sur la table pour les mises a jour
      private static System.Data.Common.DbDataAdapter adapterAddressInfo;

      /// <summary>
      /// Remplie la table a une base de données Access et la retourne
      /// </summary>
      /// <returns>retourne la table</returns>
      /// <exception cref="SqlException"></exception>
      public static OrderStatus_Table GetAll(
         ConnectionFlavorBase cnxObject = null)
      {
         // A null connection falls back to the default connection; the same rule holds in every
         // method here.
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;

         // Keeps the adapter in a static field that Save later uses, so the last table loaded by
         // any method decides how Save writes.
         return new OrderStatus_Table(cnxObject.GetSPAll(TABLE_NAME, ref adapterAddressInfo));
      }

      public static OrderStatus_Table GetEmptyTable(
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;

         // An empty table also replaces the shared adapter, so rows added to it can be saved.
         return new OrderStatus_Table(cnxObject.GetEmptyDataTable(TABLE_NAME, ref adapterAddressInfo));
      }

      /// <summary>
      /// Retourne les lignes de cette table associées aux ids des orderIds passés en paramètres
      /// </summary>
      /// <returns>Retourne les lignes ayant les orderIds passés en paramètre</returns>
      public static OrderStatus_Table GetByOrderIds(int[] orderIds,
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;

         try
         {
            // Reads the V_ORDER_STATUS_LAST view, not the ORDER_STATUS table itself.
            string sReq = $"Select * from V_ORDER_STATUS_LAST{Environment.NewLine}";

            if (cnxObject is ConnectionMsSqlBase conMs)
            {
               var myCommand = cnxObject.GetCommand(sReq);

               // The ids travel in the @Ids parameter passed to the bulk function; newest
               // statuses come first, ties ordered by status.
               sReq += $" WHERE [ORD_ID] IN (SELECT [FIRST_ID] FROM [udfBulkNVarcharInt32](@Ids) ) " +
                  $"ORDER BY [ORS_DATE] DESC, [ORS_STATUS]{Environment.NewLine}";

               // The command is rebuilt because the one made above still holds the query without
               // the WHERE clause.
               myCommand = cnxObject.GetCommand(sReq);

               //T23929
               conMs.AddIdListParameter(myCommand, new HashSet<int>(orderIds), "@Ids");

               // The adapter from this filtered query replaces the shared one used by Save.
               SP_DataTable tblOrderStatus = null;
               adapterAddressInfo = cnxObject.GetSPTableEtDataAdapter(myCommand,
                  ref tblOrderStatus);

               return new OrderStatus_Table(tblOrderStatus);
            }

            // Only an MS SQL connection can carry the id-list parameter.
            throw new ArgumentOutOfRangeException("The second parameter is not a valid type of objet, it should be of type ConnectionMsSqlBase");
         }
         catch (Exception ex)
         {
            // Any failure, including a connection of the wrong type, is logged and null is
            // returned, so callers must check for null.
            Log.WriteLog(ex);
            return null;
         }
      }

      /// <summary>
      /// Supprime toutes les lignes de la table
      /// </summary>
      public static void DeleteAll(
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;
         cnxObject.DeleteAll(TABLE_NAME);
      }

      /// <summary>
      /// Donne le nombre d'enregistrement d'OrderStatuss
      /// </summary>
      public static int NbEnregistrements(
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;
         // Counts rows in ORDER_STATUS itself, not in the view.
         return cnxObject.GetRowCount(TABLE_NAME);
      }

      /// <summary>
      /// Sauve la table d'OrderStatuss 
      /// </summary>
      public static void Save(OrderStatus_Table tblOrderStatus,
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;
         
         // Saving relies on the adapter set by the last GetAll, GetEmptyTable or GetByOrderIds
         // call; call one of them before saving.
         cnxObject.SaveTable(adapterAddressInfo, tblOrderStatus);
      }

      /// <summary>
      /// Supprime les lignes de cette table associées aux ids des orderIds passés en paramètres
      /// </summary>
      /// <returns>le nombre de lignes supprimées</returns>
      public static int DeleteByOrderIds(HashSet<int> orderIds,
         ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;

         // A null or empty set throws rather than returning 0, unlike
         // DeleteStatusHistoryByOrderIds.
         if (orderIds != null && orderIds.Any() && cnxObject is ConnectionMsSqlBase conMs)
         {
            // Deletes every status row for each given order and returns the count removed.
            return conMs.DeleteByIds("[dbo].[udfBulkNVarcharInt32]", "[dbo].[ORDER_STATUS]", 
               orderIds.ToArray());
         }

         // Also reached when the connection is not MS SQL.
         throw new ArgumentOutOfRangeException();
      }

      /// <summary>
      /// Removes only the given (order, status) pairs; an order's other statuses remain.
      /// </summary>
      public static int DeleteStatusHistoryByOrderIds(List<IOrderStatus> orsList, ConnectionFlavorBase cnxObject = null)
      {
         if (cnxObject.IsNull())
            cnxObject = ConnexionManager.Default;

         int nbLigneSup = 0;

         // A null or empty list returns 0 without touching the database.
         if (orsList != null && orsList.Any())
         {
            // The CTE joins ORDER_STATUS to the pairs on both order id and status; SELECT
            // @@ROWCOUNT then returns the number deleted.
            string sReq = $"with cteToDelete as " +
               $"(" +
               $"Select ORDER_STATUS.* from [SPV2].[dbo].[ORDER_STATUS], (select * from [SPV2].[dbo].[udfBulkIntIntRef](@IdListIntIntRef)) as T " +
               $"WHERE [SPV2].[dbo].[ORDER_STATUS].[ORD_ID] = T.[FIRST_INT_ID] AND [SPV2].[dbo].[ORDER_STATUS].[ORS_STATUS] = T.[REF_INT_ID]" +
               $")" +
               $"Delete from cteToDelete{Environment.NewLine}" +
               $"SELECT @@ROWCOUNT";

            var myCommand = cnxObject.GetCommand(sReq);

            // Each pair is sent as (OrderId, Status as int); for example order 12 with status 3
            // becomes (12, 3).
            if (cnxObject is ConnectionMsSqlBase conMs)
               conMs.AddIntIntListParameter(myCommand, "@IdListIntIntRef", orsList.Select(ors => new Tuple<int, int>(ors.OrderId, (int) ors.Status)));
            else
               throw new ArgumentOutOfRangeException();

            nbLigneSup = myCommand.ExecuteScalar().ToInt32();
         }

         return nbLigneSup;
      }
   }
}
