using System.Data;
using NormeLin;
using NormeLin.Base;

namespace NormeLin.Base.Funct_Fam
{
	///<summary>
	///	Classe de base de  représentation d'une ligne de la table Fonctions element ( SP_T_FUNCT_FAM)<br />
	///  <br />
	///</summary>
	public class Funct_Fam_Row : Row
	{
		#region Constructeurs et Initialisation
		///<summary>
		///	Constructeur à partir d'un DataRow, la table  utilisé sera celle du dataRow."
		///</summary>
		public Funct_Fam_Row(DataRow dtRow) : base(dtRow)
		{
		}

		///<summary>
		///	Constructeur à partir d'une DataTable, la table  utilisé sera celle en paramètre."
		///</summary>
		public Funct_Fam_Row(DataTable dt) : base(dt)
		{
		}


		/// <summary>
		/// Both are 0 for a new row so code reading them needs no DBNull check; FAM_DIM_COUNT is
		/// computed by a query, not a stored column.
		/// </summary>
		public override void SetDefaultValue()
		{
			FAM_SYS = 0;
			FAM_DIM_COUNT = 0;
		}

		#endregion
		
  		#region Accesseurs colonnes (generé à partir de la description)
		///<summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_ID
		{
			// Read-only: the id comes from the database key.
			get { return this["FAM_ID"]; }  //Accès par l'indexeur de l'object parent Row
		}
		/// <summary>
		/// Référence au Pid de la Famille funct parent
		/// </summary>
		public object FAM_PID
		{
			get { return this["FAM_PID"]; }
			set { this["FAM_PID"] = value; }
		}
		///<summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_NAME
		{
			get { return this["FAM_NAME"]; }
			set { this["FAM_NAME"] = value; }
		}
		///<summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_DES
		{
			get { return this["FAM_DES"]; }
			set { this["FAM_DES"] = value; }
		}
		/// <summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_PRD_HINT_SPEC1
		{
			get { return this["FAM_PRD_HINT_SPEC1"]; }
			set { this["FAM_PRD_HINT_SPEC1"] = value; }
		}
		/// <summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_PRD_HINT_SPEC2
		{
			get { return this["FAM_PRD_HINT_SPEC2"]; }
			set { this["FAM_PRD_HINT_SPEC2"] = value; }
		}
		/// <summary>
		///	accesseur  propriété pour le champ <br />
		///  <br />
		///</summary>
		public object FAM_PRD_HINT_SPEC3
		{
			get { return this["FAM_PRD_HINT_SPEC3"]; }
			set { this["FAM_PRD_HINT_SPEC3"] = value; }
		}
		/// <summary>
		/// Fourth hint column, read and written like the other FAM_PRD_HINT_SPEC fields.
		/// </summary>
		public object FAM_PRD_HINT_SPEC4
		{
			get { return this["FAM_PRD_HINT_SPEC4"]; }
			set { this["FAM_PRD_HINT_SPEC4"] = value; }
		}
		/// <summary>
		/// Fifth hint column, same rule as the others.
		/// </summary>
		public object FAM_PRD_HINT_SPEC5
		{
			get { return this["FAM_PRD_HINT_SPEC5"]; }
			set { this["FAM_PRD_HINT_SPEC5"] = value; }
		}

		///<summary>
		///	famille uniquement pour les systemes
		///  <br />
		///</summary>
		public object FAM_SYS
		{
			get { return this["FAM_SYS"]; }
			set { this["FAM_SYS"] = value; }
		}
		
		///<summary>
		/// Nombre de dimensions rattachées à la famille systeme actuelle (en système inter-pole)<br />
		///</summary>
		public object FAM_DIM_COUNT
		{
			// Filled by the COUNT in GetInheritedById; setting it changes only the in-memory row.
			get { return this["FAM_DIM_COUNT"]; }
			set { this["FAM_DIM_COUNT"] = value; }
		}
		/// <summary>
		/// Famille maitre pour la famille systeme actuelle (en système inter-pole)<br />
		/// </summary>
		public object FAM_MAJO
		{
			get { return this["FAM_MAJO"]; }
			set { this["FAM_MAJO"] = value; }
		}
		#endregion
	}
}
