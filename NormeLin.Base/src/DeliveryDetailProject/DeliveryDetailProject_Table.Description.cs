#region Imports nécessaires.
using System;
using NormeLin;
#endregion

namespace NormeLin.Base.DeliveryDetailProject
{
    /// <summary>Description de la table : DELIVERY_DET_PROJECT</summary>
    public partial class DeliveryDetailProject_Table : NormeLin.Table<DeliveryDetailProject_Row>
    {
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
				public const string COM_ID								= "COM_ID";									//				foreign key("COMPANY")						unsigned	
				public const string CNT_ID								= "CNT_ID";									//				foreign key("CONTACT")						unsigned
				public const string NES_ID								= "NES_ID";									//				foreign key("NESTING")						unsigned	
				/// <summary>
				/// Declared here under its own name; DLD_ID reuses the constant of DELIVERY_DET.
				/// </summary>
				public const string DLP_QTY								= "DLP_QTY";	// 											int
			}
			
        }
	}
}
