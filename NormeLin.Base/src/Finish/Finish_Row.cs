using System.Data;
using NormeLin;
using NormeLin.Base;

namespace NormeLin.Base.Finish
{
	///<summary>
	///	Classe de base de  représentation d'une ligne de la table des traitement de surface (SP_T_FINISH)<br />
	///  <br />
	///</summary>
	public class Finish_Row:Row
	{
		#region Constructeurs et Initialisation
		///<summary>
		///	Constructeur à partir d'un DataRow, la table  utilisé sera celle du dataRow."
		///</summary>
		public Finish_Row(DataRow dtRow) : base(dtRow)
		{
		}

		///<summary>
		///	Constructeur à partir d'une DataTable, la table  utilisé sera celle en paramètre."
		///</summary>
		public Finish_Row(DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Nothing to preset: a new finish row keeps the column defaults of the underlying
		/// DataTable.
		/// </summary>
		public override void SetDefaultValue()
		{
		}

		#endregion
		
  		#region Accesseurs colonnes (generé à partir de la description)
		///<summary>
		///	accesseur  propriété pour le champ FIN_ID<br />
		///  <br />
		///</summary>
		public object FIN_ID
		{
			// Read-only because FIN_ID is the table key from CreateKey and is set by the database.
			get { return this["FIN_ID"]; }  //Accès par l'indexeur de l'object parent Row
		}
		///<summary>
		///	accesseur  propriété pour le champ FinishName<br />
		///  <br />
		///</summary>
		public object FIN_NAM
		{
			// Must fit FIN_NAM_LENGTH, which is 31 characters.
			get { return this["FIN_NAM"]; }
			set { this["FIN_NAM"] = value; }
		}
		///<summary>
		///	accesseur  propriété pour le champ FIN_DES<br />
		///  <br />
		///</summary>
		public object FIN_DES
		{
			// Must fit FIN_DES_LENGTH, which is 31 characters.
			get { return this["FIN_DES"]; }
			set { this["FIN_DES"] = value; }
		}
		#endregion
	}
}
