using System.Data;

namespace NormeLin.Plm.WsMacro
{
	#region Classe de la Table
	/// <summary>
	/// Ligne de la table WS_MACRO.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("WSMAC_ID={this.WSMAC_ID}, MACF_ID={this.MACF_ID}, WS_ID={this.WS_ID}")]
    public partial class WsMacro_Row : Row
	{
        /// <summary>Getter for WSMAC_ID</summary>
        public object WSMAC_ID => this[cWSMAC_ID];

        /// <summary>Getter/Setter for MACF_ID</summary>
        /// <remarks>Foreign Key :1. MacroDef_Table.MACF_ID</remarks>
        public object MACF_ID
        {
            // The column name constants cMACF_ID and cWS_ID are declared in the other part of this
            // partial class, not in MacroDef_Table.
            get { return this[cMACF_ID]; }
            set { this[cMACF_ID] = value;}
        }
		
		
        /// <summary>Getter/Setter for WS_ID</summary>
        /// <remarks>Foreign Key :1. WorkshopTable.WS_ID</remarks>
        public object WS_ID
        {
            // WS_ID links the row to a workstation. WS_MACRO is the table that GetByWsId and
            // GetByCpyId join against to attach macros to workstations.
            get { return this[cWS_ID]; }
            set {this[cWS_ID] = value;}
        }

		/// <summary>
		/// Constructeur d'un ligne du tableau
		/// </summary>
		/// <param name="dataRow">Ligne issue d'un DataTable dérivé du DataRow original</param>
        public WsMacro_Row(System.Data.DataRow dataRow)
            : base(dataRow)
		{}


		/// <summary>
		/// Constructeur d'un ligne du tableau, creer une ligne vide et ajoute au tableau en parametre
		/// </summary>
		/// <param name="dt">Table contenant cette ligne</param>
        public WsMacro_Row(System.Data.DataTable dt) : base(dt) { }
	}
	#endregion
}
