/*
 * Maps the ORDER_DET_PRJ table onto the shared Table/Row framework. SetDescription records the
 * table name and id field, declares the data columns in a fixed order, sets the key and adds the
 * standard columns. GoFactorySave passes saving to OrderDetailProject_Factory. The nested
 * Description class holds the table and column name constants that SetDescription uses.
 */
namespace NormeLin.Base.OrderDetailProject
{
    public class OrderDetailProject_Table : Table<OrderDetailProject_Row>
   {
      public OrderDetailProject_Table(SP_DataTable dt) : base(dt) { }
      public OrderDetailProject_Table() { }

      protected override void SetDescription()
      {
         nomTable = Description.Name; 
         sChampId = Description.Fields.ODP_ID; 

         // Il ne faut pas changer l'ordre des champs car il y a des acces directe aux champs par des index
         CreateColumn(Description.Fields.ODT_ID, Description.Fields.COM_ID, Description.Fields.CNT_ID, Description.Fields.NES_ID, Description.Fields.ODP_QTY, Description.Fields.ODP_PRD);

         // ODP_ID is left out of the CreateColumn list above; it is registered only as the id
         // field and, here, as the key.
         CreateKey(Description.Fields.ODP_ID);

         CreateAllStandardColumn();
      }

      protected override void GoFactorySave() { OrderDetailProject_Factory.Save(this); }

      public static class Description
      {
         public const string Name = "ORDER_DET_PRJ";

         public static class Fields
         {
            public const string ODP_ID = "ODP_ID";
            public const string ODT_ID = "ODT_ID";
            public const string COM_ID = "COM_ID";
            public const string CNT_ID = "CNT_ID";
            public const string NES_ID = "NES_ID";
            public const string ODP_QTY = "ODP_QTY";
            public const string ODP_PRD = "ODP_PRD";
         }
      }
      
   }
}
