#region Imports nécessaires.
using System;
using NormeLin;
#endregion

namespace NormeLin.Base.DeliveryDetail
{
    /// <summary>Description de la table : DELIVERY_DET</summary>
   	public class DeliveryDetail_Table : NormeLin.Table<DeliveryDetail_Row>
    {
        // VAT-rate columns DeliveryDetail_Row.SetDefaultValue sets to 0 (another version; the names came without it).
        // Chosen values: column names; the row indexer skips a column the table does not hold.
        public const string sTauxTVAHorsVente = "DLD_TVA_HORS_VENTE";
        public const string sTauxTVAAvecVente = "DLD_TVA_AVEC_VENTE";

        public DeliveryDetail_Table(SP_DataTable dt) : base(dt) { }
        public DeliveryDetail_Table() { }

        /// <summary>Description de la table</summary>
		protected override void SetDescription()
        {
            this.nomTable = Description.Name;

            this.CreateAllStandardColumn();
            
            // DLD_ID is both the key and the id field that is set at the end of this method.
            this.CreateKey(									new String[] { DeliveryDetail_Table.Description.Fields.DLD_ID } );

            // The order of the columns in this list follows the constants declared in
            // Description.Fields.
            this.CreateColumn(new String[] {
				//Nom des champs                        Type de donnée
				DeliveryDetail_Table.Description.Fields.DLV_ID,									// C# = Object(BIGINT) / Access = Nombre
				DeliveryDetail_Table.Description.Fields.ODT_ID,									// C# = Object(BIGINT) / Access = Nombre
				DeliveryDetail_Table.Description.Fields.STA_ID,										// C# = Object(BIGINT) / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_NUM_ORDER,						// C# = Object(INT)    / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_QTY,									// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_LENGTH,								// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_WIDTH,								// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_WEIGHT,								// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_PRICE_UNIT,						// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.UNI_ID,										// C# = Object(REAL)   / Access = Nombre
				DeliveryDetail_Table.Description.Fields.DLD_AMOUNT,
				DeliveryDetail_Table.Description.Fields.DLD_ADDITIONAL_COST,
			});
            

            // Reused by DELIVERY_DET_PROJECT as its own key, so renaming it changes both tables.
            this.sChampId = DeliveryDetail_Table.Description.Fields.DLD_ID;
        }

        /// <summary>Sauvegarde une ligne de la table</summary>
        protected override void GoFactorySave()
        {
            DeliveryDetail_Factory.Save(this);
        }

        /// <summary>Description de la table</summary>
        public static class Description
        {
            public const string Name = "DELIVERY_DET";

            public static class Fields
            {
				/// <summary>
				/// DeliveryDetailProject_Table takes this constant for its key and id field, so
				/// changing the value changes both tables.
				/// </summary>
				public const string DLD_ID										= "DLD_ID";						//	primary key identity
                public const string DLV_ID										  = "DLV_ID";						//	foreign key("DELIVERY")		unsigned
                public const string ODT_ID										  = "ODT_ID";						//	foreign key("ORDER_DET")	unsigned
				public const string STA_ID										  = "STA_ID";						//	foreing key("STEP")			unsigned
				public const string DLD_NUM_ORDER								= "DLD_NUM_ORDER";		//														unsigned
				public const string DLD_QTY										  = "DLD_QTY";					//														real
				public const string DLD_LENGTH									= "DLD_LENGTH";				//														real
				public const string DLD_WIDTH 									= "DLD_WIDTH";				//														real
				public const string DLD_WEIGHT									= "DLD_WEIGHT";				//														real
				public const string DLD_PRICE_UNIT								= "DLD_PRICE_UNIT";		//														real
				public const string UNI_ID										  = "UNI_ID";
				public const string DLD_AMOUNT									= "DLD_AMOUNT";
				/// <summary>
				/// The constant name and its column string are spelled differently; the string is
				/// what reaches the database, so code must use the constant and not a spelling of
				/// its own.
				/// </summary>
				public const string DLD_ADDITIONAL_COST           = "DLD_ADDITIONNAL_COST";
            }
        }
    }
}
