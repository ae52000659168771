/*
 * Holds one material's descriptive and physical fields plus an optional equivalence link to
 * another material, company and priority. The class is a plain mutable data object behind
 * IMaterial and ILogicObject. Every property is a direct pass-through to its field, and nothing
 * here validates ranges or ties related values together.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using ZalneBex.Enums.Base;
	using System.Diagnostics;

	[DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
	public class Material : IMaterial, ILogicObject
	{
		private int id;

		private string name;

		private string description;

		/// <summary>
		/// A double with no range check, so 0, negative or NaN values are stored as given.
		/// </summary>
		private double density;

		private int? typeId;

		private MaterialScope materialScope;

		private string shortCode;

		/// <summary>
		/// The three equivalence values are independent nullables; nothing here requires them to be
		/// set together, so any mix of null and non-null is accepted.
		/// </summary>
		private int? equivalenceMaterialId;

		private int? equivalenceCompanyId;

		private int? equivalencePriority;

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		public double Density
		{
			get
			{
				return this.density;
			}
			set
			{
				this.density = value;
			}
		}

		public int? EquivalenceMaterialId
		{
			get
			{
				return this.equivalenceMaterialId;
			}
			set
			{
				this.equivalenceMaterialId = value;
			}
		}

		public int? EquivalenceCompanyId
		{
			get
			{
				return this.equivalenceCompanyId;
			}
			set
			{
				this.equivalenceCompanyId = value;
			}
		}

		public int? EquivalencePriority
		{
			get
			{
				return this.equivalencePriority;
			}
			set
			{
				this.equivalencePriority = value;
			}
		}

		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		public MaterialScope MaterialScope
		{
			get
			{
				return this.materialScope;
			}
			set
			{
				this.materialScope = value;
			}
		}

		public string ShortCode
		{
			get
			{
				return this.shortCode;
			}
			set
			{
				this.shortCode = value;
			}
		}

		public int? TypeId
		{
			get
			{
				return this.typeId;
			}
			set
			{
				this.typeId = value;
			}
		}

		/// <summary>
		/// Leaves every field at its default: null strings and nullable ids, 0 density, and the
		/// zero-valued MaterialScope member.
		/// </summary>
		public Material()
		{
		}
	}
}
