using System;
using System.Data;

namespace NormeLin.Plm.NestdetFile
{
      /// <summary>
      /// Typed access to one NESTDET_FILE row; the plain properties return the raw column value,
      /// which may be DBNull.
      /// </summary>
      public class NestdetFile_Row  : Row  
{
	#region Propriétés


	public Object NED_ID
	{
		get
		{
			return this["NED_ID"];
		}
		set
		{
			this["NED_ID"] = value;
		}

	}


	public Object NEF_TYPE
	{
		get
		{
			return this["NEF_TYPE"];
		}
		set
		{
			this["NEF_TYPE"] = value;
		}

	}

	/// <summary>
	/// Reads NEF_TYPE through Convert.ToByte, so a DBNull value throws rather than mapping to an
	/// enum member.
	/// </summary>
	public NestdetFileType NEF_TYPE_ENUM
	{
		get
		{
			return ( NestdetFileType ) Convert.ToByte( this["NEF_TYPE"] );
		}
		set
		{
			// Written back as a byte so the stored value matches the byte read above.
			this["NEF_TYPE"] = ( byte ) value;
		}

	}

	public Object NEF_DATE
	{
		get
		{
			return this["NEF_DATE"];
		}
		set
		{
			this["NEF_DATE"] = value;
		}

	}

	public Object NEF_VALUE
	{
		get
		{
			return this["NEF_VALUE"];
		}
		set
		{
			this["NEF_VALUE"] = value;
		}

	}


	public Object NEF_OPTION
	{
		get
		{
			return this["NEF_OPTION"];
		}
		set
		{
			this["NEF_OPTION"] = value;
		}

	}



	#endregion

	#region Constructeurs
	/// <summary>
	/// Constructeur pour ajout d'une nouvelle rangée à une table de la classe parente
	/// </summary>
	/// <param name="dtRow">Une rangée (DataRow) de la table de la classe parente que l'on est en train de construire. L'instanciation de la ligne doit d'abord avoir été faite dans la classe parente</param>
	public NestdetFile_Row( DataRow dtRow )
		: base( dtRow )
	{
		// On ajoute ici tous les constructeurs spécifiques à la classe de base, comme par exemple les valeurs par défaut particulière. 
	}

	public NestdetFile_Row(DataTable dt)
		: base(dt)
	{}
	#endregion

	/// <summary>
	/// A new row gets the current local time as its file date.
	/// </summary>
	public override void SetDefaultValue()
	{
		NEF_DATE = DateTime.Now;
	}
}
    }
