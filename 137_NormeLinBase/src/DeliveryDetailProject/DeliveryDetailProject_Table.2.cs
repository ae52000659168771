#region Imports nécessaires.
using System;
using NormeLin;
using NormeLin.Schema;
#endregion

namespace NormeLin.Base.DeliveryDetailProject
{
    /// <summary>Description de la table : DELIVERY_DET_PROJECT</summary>
    public class DeliveryDetailProject_Table : NormeLin.Table<DeliveryDetailProject_Row>
    {
        public DeliveryDetailProject_Table(SP_DataTable dt) : base(dt) { }
        public DeliveryDetailProject_Table() { }

        /// <summary>Obtient les descriptions de la table DELIVERY_DET_PROJECT</summary>
		protected override void SetDescription()
        {
            this.nomTable = Description.Name;
            this.CreateAllStandardColumn();
            
            // The key is DLD_ID alone, so each delivery detail can hold at most one project
            // allocation row.
            this.CreateKey(new String[] { DeliveryDetail.DeliveryDetail_Table.Description.Fields.DLD_ID } );	
            

            // The name columns exposed on the row are not listed here, so they never belong to the
            // saved table.
            this.CreateColumn(new String[] { 
				//Nom des champs                        Type de donnée
				DeliveryDetailProject_Table.Description.Fields.COM_ID,			// C# = Object (BIGINT unsigned)         / Access = Nombre
				DeliveryDetailProject_Table.Description.Fields.CNT_ID,			// C# = Object (BIGINT unsigned)         / Access = Nombre
				DeliveryDetailProject_Table.Description.Fields.NES_ID,			// C# = Object (BIGINT unsigned)         / Access = Nombre
				DeliveryDetailProject_Table.Description.Fields.DLP_QTY,			// C# = Object (INT)                     / Access = Nombre

				});


            // DLD_ID serves both as the key and as the id field of the table.
            this.sChampId = DeliveryDetail.DeliveryDetail_Table.Description.Fields.DLD_ID;

        }

        /// <summary>Sauvegarde les données</summary>
        protected override void GoFactorySave()
        {
            // Saves through the factory on the default connection, using whichever adapter was
            // loaded last.
            DeliveryDetailProject_Factory.Save(this);
        }
        
        /// <summary>Description des champs de la table</summary>
        public static class Description
        {
			public const string Name	= "DELIVERY_DET_PROJECT";
			
            public static class Fields
            {
				/// <summary>
				/// Shares the constant with DELIVERY_DET so the two column names cannot drift
				/// apart.
				/// </summary>
				public const string DLD_ID								= NormeLin.Base.DeliveryDetail.DeliveryDetail_Table.Description.Fields.DLD_ID;					//	primary key, foreign key("DELIVERY_DET")	unsigned	
				public const string COM_ID								= NormeLin.Base.Company.Company_Table.Description.Fields.COM_ID;									//				foreign key("COMPANY")						unsigned	
				public const string CNT_ID								= NormeLin.Base.Contact.Contact_Table.Description.Fields.CNT_ID;									//				foreign key("CONTACT")						unsigned
				public const string NES_ID								= NormeLin.Base.Nesting.Nesting_Table.Description.Fields.NES_ID;									//				foreign key("NESTING")						unsigned	
				/// <summary>
				/// The only column declared here under its own name; the others reuse constants
				/// from the tables they reference.
				/// </summary>
				public const string DLP_QTY								= "DLP_QTY";	// 											int
			}
			
        }
	}
}
