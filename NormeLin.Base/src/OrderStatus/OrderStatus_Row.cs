using System;
using System.Data;

namespace NormeLin.Base.OrderStatus
{
   /// <summary>
   /// Ligne de la table ORDER_STATUS
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("ORD_ID={this.ORD_ID}, EMP_ID={this.EMP_ID}, ORS_STATUS={this.ORS_STATUS}, ORS_DATE={this.ORS_DATE}")]
   public class OrderStatus_Row : Row
   {
      // Joined columns the employee and user accessors read (another version; the names came without it):
      // the employee columns as Employee_Row names them, and USR_NAM.
      private const string EMP_REG_NUM_Champ = "EMP_REG_NUM";
      private const string EMP_NAME_Champ = "EMP_NAME";
      private const string EMP_1ST_NAME_Champ = "EMP_1ST_NAME";
      private const string USR_NAM_Champ = "USR_NAM";

      /// <summary>
      /// Column names come from the OrderStatus_Table constants, so renaming a column there keeps
      /// these accessors in step.
      /// </summary>
      public object ORD_ID { get { return this[OrderStatus_Table.ORD_ID]; } set { this[OrderStatus_Table.ORD_ID] = value; } }

      public object EMP_ID { get { return this[OrderStatus_Table.EMP_ID]; } set { this[OrderStatus_Table.EMP_ID] = value; } }

      public object ORS_STATUS { get { return this[OrderStatus_Table.ORS_STATUS]; } set { this[OrderStatus_Table.ORS_STATUS] = value; } }

      public object ORS_DATE { get { return this[OrderStatus_Table.ORS_DATE]; } set { this[OrderStatus_Table.ORS_DATE] = value; } }

      /// <summary>
      /// Registration number of the EMPLOYEE
      /// </summary>
      public object EMP_REG_NUM { get { return ContainProperty(EMP_REG_NUM_Champ) ? this[EMP_REG_NUM_Champ] : DBNull.Value; } }

      /// <summary>
      /// Name & first name of the EMPLOYEE
      /// </summary>
      public object EMP_NAME { get { return ContainProperty(EMP_NAME_Champ) ? this[EMP_NAME_Champ] : DBNull.Value; } }

      /// <summary>
      /// First name of the EMPLOYEE
      /// </summary>
      public object EMP_1ST_NAME { get { return ContainProperty(EMP_1ST_NAME_Champ) ? this[EMP_1ST_NAME_Champ] : DBNull.Value; } }

      /// <summary>
      /// Name of the USER
      /// </summary>
      public object USR_NAM { get { return ContainProperty(USR_NAM_Champ) ? this[USR_NAM_Champ] : DBNull.Value; } }

      /// <summary>
      /// Wraps an existing DataRow from a loaded ORDER_STATUS table.
      /// </summary>
      public OrderStatus_Row(DataRow dtRow) : base(dtRow) { }

      /// <summary>
      /// Builds a new row with the columns of the given table.
      /// </summary>
      public OrderStatus_Row(DataTable dt) : base(dt) { }

      /// <summary>
      /// Initialise les valeur par defaut
      /// </summary>
      public override void SetDefaultValue() { }
   }
}
