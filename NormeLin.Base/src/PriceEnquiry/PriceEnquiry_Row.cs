/*
 * Typed row for the price enquiry table. Each stored-column property reads and writes the value
 * under the matching name in PriceEnquiry_Table.Description.Fields through the base indexer. A
 * second group of read-only properties reads extra columns named directly in
 * PriceEnquiry_Table.Description, and returns DBNull.Value when the row does not contain them.
 * SetDefaultValue gives HasDetails its starting value of 0.
 */
using System;
using System.Data;

namespace NormeLin.Base.PriceEnquiry
{
   public class PriceEnquiry_Row : Row
   {
      /// <summary>
      /// These properties are typed as object and do no conversion or null handling, so callers
      /// cast the returned value themselves; each setter writes to the same column name its getter
      /// reads.
      /// </summary>
      public object PEN_ID { get { return this[PriceEnquiry_Table.Description.Fields.PEN_ID]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_ID] = value; } }
      public object CPY_ID { get { return this[PriceEnquiry_Table.Description.Fields.CPY_ID]; } set { this[PriceEnquiry_Table.Description.Fields.CPY_ID] = value; } }
      public object COM_ID { get { return this[PriceEnquiry_Table.Description.Fields.COM_ID]; } set { this[PriceEnquiry_Table.Description.Fields.COM_ID] = value; } }
      public object CNT_ID { get { return this[PriceEnquiry_Table.Description.Fields.CNT_ID]; } set { this[PriceEnquiry_Table.Description.Fields.CNT_ID] = value; } }
      public object PEN_NUMBER { get { return this[PriceEnquiry_Table.Description.Fields.PEN_NUMBER]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_NUMBER] = value; } }
      public object PEN_RESPONSE { get { return this[PriceEnquiry_Table.Description.Fields.PEN_RESPONSE]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_RESPONSE] = value; } }
      public object PEN_DELIVERY_DATE { get { return this[PriceEnquiry_Table.Description.Fields.PEN_DELIVERY_DATE]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_DELIVERY_DATE] = value; } }
      public object PEN_CMT1 { get { return this[PriceEnquiry_Table.Description.Fields.PEN_CMT1]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_CMT1] = value; } }
      public object PEN_CMT2 { get { return this[PriceEnquiry_Table.Description.Fields.PEN_CMT2]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_CMT2] = value; } }
      public object PEN_CMT3 { get { return this[PriceEnquiry_Table.Description.Fields.PEN_CMT3]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_CMT3] = value; } }
      public object PEN_STATUS { get { return this[PriceEnquiry_Table.Description.Fields.PEN_STATUS]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_STATUS] = value; } }
      public object PEN_PRD { get { return this[PriceEnquiry_Table.Description.Fields.PEN_PRD]; } set { this[PriceEnquiry_Table.Description.Fields.PEN_PRD] = value; } }
      
      /// <summary>
      /// Each getter checks ContainProperty before indexing, so a row that lacks the column returns
      /// DBNull.Value instead of reading a missing column. Callers therefore cannot tell a missing
      /// column from one that holds DBNull.Value. None of these properties has a setter.
      /// </summary>
      public object COM_NAM { get { return ContainProperty(PriceEnquiry_Table.Description.COM_NAM) ? this[PriceEnquiry_Table.Description.COM_NAM] : DBNull.Value; } }
      public object COM_DES { get { return ContainProperty(PriceEnquiry_Table.Description.COM_DES) ? this[PriceEnquiry_Table.Description.COM_DES] : DBNull.Value; } }
      public object CNT_NAM { get { return ContainProperty(PriceEnquiry_Table.Description.CNT_NAM) ? this[PriceEnquiry_Table.Description.CNT_NAM] : DBNull.Value; } }
      public object CNT_DES { get { return ContainProperty(PriceEnquiry_Table.Description.CNT_DES) ? this[PriceEnquiry_Table.Description.CNT_DES] : DBNull.Value; } }
      public object CreationUserName { get { return ContainProperty(PriceEnquiry_Table.Description.CreationUserName) ? this[PriceEnquiry_Table.Description.CreationUserName] : DBNull.Value; } }
      public object ModificationUserName { get { return ContainProperty(PriceEnquiry_Table.Description.ModificationUserName) ? this[PriceEnquiry_Table.Description.ModificationUserName] : DBNull.Value; } }
      
      /// <summary>
      /// HasDetails and HasPriceResponse follow the same pattern. For example, on a row whose
      /// columns do not include HasPriceResponse, the property returns DBNull.Value rather than
      /// false or 0.
      /// </summary>
      public object HasDetails { get { return ContainProperty(PriceEnquiry_Table.Description.HasDetails) ? this[PriceEnquiry_Table.Description.HasDetails] : DBNull.Value; } }     
      public object HasPriceResponse { get { return ContainProperty(PriceEnquiry_Table.Description.HasPriceResponse) ? this[PriceEnquiry_Table.Description.HasPriceResponse] : DBNull.Value; } }
      public PriceEnquiry_Row(DataRow dtRow) : base(dtRow)
      {}

      public PriceEnquiry_Row(DataTable dt) : base(dt)
      {}
      /// <summary>
      /// Valeur par defaut du champs: HasDetails  
      /// </summary>
      public override void SetDefaultValue()
      {
         // This writes HasDetails through the indexer because the HasDetails property has no
         // setter, and unlike the getter it does not check ContainProperty first.
         this[PriceEnquiry_Table.Description.HasDetails] = 0;
      }
   }
}
