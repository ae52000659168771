/*
 * Typed wrapper over a data row that exposes four values as untyped object properties, each
 * reading and writing through the base Row indexer. SetDefaultValue is overridden empty and does
 * not call the base, so new rows get no defaults here.
 */
using System.Data;
using NormeLin;
using NormeLin.Base.Contact;

namespace NormeLin.Base.Material_StrictView
{
	public class Material_StrictView_Row : Row
	{
		#region Accesseurs
		public object MAS_NAM
		{
			get
			{
				return this[ed.azm(97350)];
			}
			set
			{
				this[ed.azm(97358)] = value;
			}
		}
		public object MAS_LIB
		{
			get
			{
				return this[ed.azm(97366)];
			}
			set
			{
				this[ed.azm(97333)] = value;
			}
		}
		public object MAT_ID
		{
			get => this[ed.azm(97297)];
			set => this[ed.azm(97304)] = value;
		}
		public object FEM_DATV
		{
			get
			{
				return this[ed.azm(97784)];
			}
			set
			{
				this[ed.azm(97729)] = value;
			}
		}
		#endregion

		#region Constructeur
		public Material_StrictView_Row(DataRow dtRow) : base(dtRow) { }
		public Material_StrictView_Row(DataTable dt) : base(dt) { }
		#endregion

		#region valeurs par défaut
		public override void SetDefaultValue()
		{
		}
		#endregion
	}
}
