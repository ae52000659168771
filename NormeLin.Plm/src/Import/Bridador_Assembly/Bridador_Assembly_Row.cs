using NormeLin.Plm.Assembly;
using System.Diagnostics;
using System.Data;

namespace NormeLin.Plm.Import.Bridador_Assembly
{
    /// <summary>
    /// Shows the local id, the names, ASS_ID and the BOO_ADD flag in the debugger.
    /// </summary>
    [DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, ASS_ID={this.ASS_ID} ] BOO_ADD={this.BOO_ADD}")]
    public class Bridador_Assembly_Row :        NormeLin.Plm.Assembly.Assembly_Row
    {

    #region Constructeurs
        public Bridador_Assembly_Row
        (
            DataRow     dtRow
            
        )                                                                                           
        
                                :   base                    (   dtRow                   )
        {

        }

        public Bridador_Assembly_Row
        (
            DataTable     dt
            
        )                                                                                           
        
                                :   base                    (   dt                      )
        {

        }

    #endregion

        /// <summary>
        /// Champ en local. Raz de l'IdAss de l'appli à chaque nouvel import.
        /// </summary>
        public object BRIDADOR_ID
          {
            // BRIDADOR_ID is looked up by the column name that Bridador_Assembly_Table declares.
            get { return this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BRIDADOR_ID]    ;    }
            set { this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BRIDADOR_ID]    = value   ;    }
          }
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object ASS_ID
          {
            // Like the other properties here, it returns the stored value as an object, so the
            // caller casts it and handles DBNull.
            get { return this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.ASS_ID]    ;    }
            set { this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.ASS_ID]    = value   ;    }
          }
        /// <summary>
        /// Champ en local.
        /// </summary>
        public object ASS_PRI_NAM
          {
            get { return this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.ASS_PRI_NAM]    ;    }
            set { this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.ASS_PRI_NAM]    = value   ;    }
          }
        /// <summary>
        /// BOO_ADD = VRAI veut dire que l'enregistrement vient d'être créé.
        /// </summary>
        public object BOO_ADD
          {
            get { return this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BOO_ADD]    ;    }
            set { this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BOO_ADD]    = value   ;    }
          }
        /// <summary>
        /// On a créé des Assemblies temporaire car ils n'existaient pas et ensuite il faudra égaliser avec ceux qui existent,
        /// </summary>
        public object BOO_BOLT
          {
            // BOO_BOLT marks rows that were created temporarily and later have to be matched with
            // the assemblies that already exist.
            get { return this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BOO_BOLT]    ;    }
            set { this[Import.Bridador_Assembly.Bridador_Assembly_Table.Description.Fields.BOO_BOLT]    = value   ;    }
          }
    }
}
