using NormeLin.Plm.KeyDwg_Item;
using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm.Import.Bridador_KeyDwg_Item
{
    /// <summary>
    /// Shows the local id, the three names and BOO_ADD in the debugger.
    /// </summary>
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, DWG_NAM={this.DWG_NAM}, ASS_NAM={this.ASS_NAM} ] BOO_ADD={this.BOO_ADD}")]
    public class Bridador_KeyDwg_Item_Row : NormeLin.Plm.KeyDwg_Item.KeyDwg_Item_Row
    {
        #region Constructeurs
        public Bridador_KeyDwg_Item_Row
        (
            System.Data.DataRow     dtRow       

        ) : base                    (   dtRow                       )   { }

        public Bridador_KeyDwg_Item_Row
        (
            System.Data.DataTable     dt       

        ) : base                    (   dt                       )   { }

        #endregion

        #region Property
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object BRIDADOR_ID
          {
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.BRIDADOR_ID]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.BRIDADOR_ID]    = value   ;    }
          }
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object COM_NAM
          {
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.COM_NAM]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.COM_NAM]    = value   ;    }
          }
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object DWG_NAM
          {
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.DWG_NAM]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.DWG_NAM]    = value   ;    }
          }
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object ASS_NAM
          {
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.ASS_NAM]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.ASS_NAM]    = value   ;    }
          }
        /// <summary>
        /// BOO_ADD = VRAI veut dire que l'enregistrement vient d'être créé.
        /// </summary>
        public object BOO_ADD
          {
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.BOO_ADD]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.BOO_ADD]    = value   ;    }
          }
        /// <summary>
        /// GUID qui fait le lien entre Bridador_KeyDwg_Item et Bridador_KeyAss_Item, car on est sûr qu'il y aura qu'un seul KEYDI par ASS.
        /// </summary>
        public object KEYDI_GUID_EXT
          {
            // This GUID links a drawing key item to its assembly key item, since each assembly has
            // only one KEYDI. It is also part of the table key.
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.KEYDI_GUID_EXT]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.KEYDI_GUID_EXT]    = value   ;    }
          }
        /// <summary>
        /// On a utilisé l'assemblée BRIDADOR_BOLT pour mettre les boulons sur les pièces. Ces derniers ont du être réaffecté comme si ils étaient les assemblées principales.
        ///  Après cela, il ne faut pas utiliser dans le post Geôme BOO_ADD à true pour créer des Assemblées erronée avec comme guid la même valeur que le guid de la vis.
        /// </summary>
        public object BOO_BOLT
          {
            // Bolt rows were reassigned as if they were main assemblies. They must not be treated
            // as BOO_ADD when creating assemblies, or the assemblies get the bolt's GUID.
            get { return this[Bridador_KeyDwg_Item_Table.Description.Fields.BOO_BOLT]    ;    }
            set { this[Bridador_KeyDwg_Item_Table.Description.Fields.BOO_BOLT]    = value   ;    }
          }

        #endregion
    }
}
