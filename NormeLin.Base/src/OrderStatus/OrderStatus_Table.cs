
namespace NormeLin.Base.OrderStatus
{
   /// <summary>
   /// Table representant la table ORDER_STATUS
   /// </summary>
   public class OrderStatus_Table : Table<OrderStatus_Row>
   {
      public const string TABLE_NAME = "ORDER_STATUS";
      public const string ORD_ID = "ORD_ID";
      public const string EMP_ID = "EMP_ID";
      public const string ORS_STATUS = "ORS_STATUS";
      public const string ORS_DATE = "ORS_DATE";
      
      /// <summary>
      /// Instance la table ORDER_STATUS a partir d'un SP_DataTable
      /// </summary>
      public OrderStatus_Table(SP_DataTable dt) : base(dt) { }
      /// <summary>
      /// Instance la table ORDER_STATUS
      /// </summary>
      public OrderStatus_Table() { }

      /// <summary>
      /// Donne le nom de la table, le nom du champ de l'id et les nom des champs de cette table
      /// Pour faire bonne table sur SQL
      /// </summary>
      protected override void SetDescription()
      {
         // An empty id field name and an empty key mean the table has no single-column identifier.
         nomTable = TABLE_NAME;
         sChampId = "";

         // Il ne faut pas changer l'ordre des champs car il y a des acces directe aux champs par des index
         CreateColumn(ORD_ID, EMP_ID, ORS_STATUS, ORS_DATE);

         CreateKey("");

         // Adds the standard columns selected by these flags on top of the four declared fields.
         CreateStandardColumn(true, true, false, false);
      }

      /// <summary>
      /// Saving goes through the factory, which reuses the adapter from the last load.
      /// </summary>
      protected override void GoFactorySave() { OrderStatus_Factory.Save(this); }
   }
}
