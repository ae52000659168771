/*
 * Gives named access to the columns of one row of the Bridador_KeyAss_Item table. Each property
 * reads or writes its cell through the indexer, using the column name held in
 * KeyAss_Item_Table.Description.Fields. Values go in and come out as object, so callers must
 * convert them to the type they need.
 */
using NormeLin.Plm.Import.Bridador_Assembly;
using NormeLin.Plm.KeyAss_Item;
using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm.Import.Bridador_KeyAss_Item
{
    /// <summary>
    /// In the debugger each row shows its BRIDADOR_ID, the COM_NAM, ASS_NAM and PCE_NAM names and
    /// its BOO_ADD flag.
    /// </summary>
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM} ] BOO_ADD={this.BOO_ADD}")]
    public class Bridador_KeyAss_Item_Row : NormeLin.Plm.KeyAss_Item.KeyAss_Item_Row
    {
        #region Constructeurs
        /// <summary>
        /// Wraps an existing DataRow. All the work is left to the KeyAss_Item_Row base.
        /// </summary>
        public Bridador_KeyAss_Item_Row
        (
            System.Data.DataRow     dtRow       

        ) : base                    (   dtRow                       )   { }

        /// <summary>
        /// Passes the DataTable unchanged to the base constructor.
        /// </summary>
        public Bridador_KeyAss_Item_Row
        (
            System.Data.DataTable     dt       

        ) : base                    (   dt                       )   { }

        #endregion


        #region Property
        public object BRIDADOR_ID
          {
            // The columns are looked up by the names from the base KeyAss_Item_Table Description,
            // which are the same names that Bridador_KeyAss_Item_Table creates.
            get { return this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.BRIDADOR_ID]           ;    }
            // The setter stores the value exactly as given; this class does no type conversion or
            // check.
            set { this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.BRIDADOR_ID]           = value   ;    }
          }
        public object COM_NAM
          {
            get { return this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.COM_NAM]           ;    }
            set { this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.COM_NAM]           = value   ;    }
          }
        public object ASS_NAM
          {
            get { return this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.ASS_NAM]           ;    }
            set { this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.ASS_NAM]           = value   ;    }
          }
        public object PCE_NAM
          {
            get { return this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.PCE_NAM]           ;    }
            set { this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.PCE_NAM]           = value   ;    }
          }
        /// <summary>
        /// BOO_ADD comes back as object, so it has to be converted before it is used as a bool.
        /// </summary>
        public object BOO_ADD
          {
            get { return this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.BOO_ADD]           ;    }
            set { this[NormeLin.Plm.KeyAss_Item.KeyAss_Item_Table.Description.Fields.BOO_ADD]           = value   ;    }
          }
  
        #endregion
    }
}
