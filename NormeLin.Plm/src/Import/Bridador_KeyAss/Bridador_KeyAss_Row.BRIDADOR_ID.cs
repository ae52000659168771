using System.Data;
using NormeLin.Plm.KeyAss;

namespace NormeLin.Plm.Import.Bridador_KeyAss
{
	/// <summary>
	/// Row over the BRIDADOR key-assembly staging data; the new members hide the KeyAss_Row ones so
	/// reads and writes go to these column names.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("BRIDADOR_ID={this.BRIDADOR_ID} [ COM_NAM={this.COM_NAM}, ASS_NAM={this.ASS_NAM}, PCE_NAM={this.PCE_NAM} ] BOO_ADD={this.BOO_ADD}")]
	public class Bridador_KeyAss_Row : KeyAss_Row
	{
		/// <summary>
		/// BRIDADOR_ID is backed by the BRIDADOR_KEW_ID column, not by a column of the same name.
		/// </summary>
		new public object BRIDADOR_ID { get { return this["BRIDADOR_KEW_ID"]; } set { this["BRIDADOR_KEW_ID"]=value; } }
		new public object COM_NAM { get { return this["COM_NAM"]; } set { this["COM_NAM"]=value; } }
		new public object ASS_NAM { get { return this["ASS_NAM"]; } set { this["ASS_NAM"]=value; } }
		new public object PCE_NAM { get { return this["PCE_NAM"]; } set { this["PCE_NAM"]=value; } }
		new public object BOO_ADD { get { return this["BOO_ADD"]; } set { this["BOO_ADD"]=value; } }
		new public object BOO_BOLT { get { return this["BOO_BOLT"]; } set { this["BOO_BOLT"]=value; } }

		/// <summary>
		/// Wraps an existing DataRow; the DataTable overload below builds a row from the table's
		/// schema.
		/// </summary>
		public Bridador_KeyAss_Row(DataRow dtRow):base(dtRow) { }
		public Bridador_KeyAss_Row(DataTable dt) :base(dt) { }
	}
}
