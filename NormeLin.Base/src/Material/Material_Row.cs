/*
 * Wraps a material data row with properties for its columns, fills density and scope defaults for
 * new rows, and converts the row into a Cam3D Material. The EQU_ fields are optional: they read
 * DBNull when the row's table lacks the column, so rows from queries without those columns still
 * work.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Single;
using Jalvavel.Logic.Objects;
using System;
using System.Data;

namespace NormeLin.Base.Material
{
	[System.Diagnostics.DebuggerDisplay("MAT_ID={MAT_ID}, MAT_NAM={MAT_NAM}")]
	public class Material_Row : Row, SOLVEVAN_Cam3DItem
	{
		// The owner-company column FabjobCreator (082) indexes its cached rows by; other version (chosen: the tree's name for a row's company).
		public const string OWNER_CPY_ID_FIELD_NAME = "CPY_ID";

		#region Champs
		public object MAT_ID
		{
			get { return this[ed.azm(124749)]; }
		}
		/** 
		<summary>Nom du materiau</summary>
		<remarks>Classe Materiau, champ Name</remarks>*/
		public object MAT_NAM
		{
			get { return this[ed.azm(124086)]; }
			set { this[ed.azm(124010)] = value; }
		}

		/**
		<summary>Description du materiau</summary>
		<remarks>Classe Materiau, champ Description</remarks>
		*/
		public object MAT_DES
		{
			get { return this[ed.azm(124333)]; }
			set { this[ed.azm(124292)] = value; }
		}

		/** 
		<summary>Densité</summary>
		<remarks>Classe Material, champ Density</remarks>*/
		public object MAT_DENS
		{
			get { return this[ed.azm(124300)]; }
			set { this[ed.azm(124277)] = value; }
		}
		public object MAT_SCOPE
		{
			get { return this[ed.azm(124235)]; }
			set { this[ed.azm(126243)] = value; }
		}
		public object MAT_TYP_ID
		{
			get { return this[ed.azm(126249)]; }
			set { this[ed.azm(126260)] = value; }
		}
		public object MAT_COD
		{
			get { return this[ed.azm(126211)]; }
			set { this[ed.azm(126219)] = value; }
		}
		public object EQU_MAT_ID
		{
			get { return ContainProperty(ed.azm(126227)) ? this[ed.azm(126227)] : System.DBNull.Value; }
		}
		public object EQU_CPY_ID
		{
			get { return ContainProperty(ed.azm(126238)) ? this[ed.azm(126238)] : System.DBNull.Value; }
		}
		public object EQU_PRI
		{
			get { return ContainProperty(ed.azm(125609)) ? this[ed.azm(125609)] : DBNull.Value; }
		}
		#endregion

		public Material_Row(System.Data.DataRow dtRow) : base(dtRow)
		{ }

		public Material_Row(System.Data.DataTable dt) : base(dt)
		{ }

		/// <summary>
		/// Sets the starting values for a new row, density 7.85 and scope 1; other columns are left
		/// unset.
		/// </summary>
		public override void SetDefaultValue()
		{
			this.MAT_DENS = 7.85;
			this.MAT_SCOPE = 1;
		}

		public ICam3DItem ToCam3D(params object[] args)
		{
			
			return new ValvoNia.Cad.Cam3D.BaseData.Material()
			{
				Name = MAT_NAM.ToString(),
				Description = MAT_DES.ToString(),
				Density = MAT_DENS.ToDouble()
			};
		}
	}
}
