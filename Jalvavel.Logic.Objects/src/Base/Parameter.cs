/*
 * Holds one named parameter for a company, with a description and an untyped value, as a plain
 * mutable data object. Properties pass values straight to their fields.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using System.Diagnostics;

	[DebuggerDisplay("CompanyId={this.CompanyId}, Name={this.Name}, Value={this.Value}")]
	public class Parameter : IParameter, ILogicObject
	{
		private int companyId;

		private string name;

		private string description;

		/// <summary>
		/// Typed as object so one parameter can hold a value of any type; readers must cast it and
		/// handle null, as nothing here converts or validates it.
		/// </summary>
		private object value;

		/// <summary>
		/// The PRM_ID of the parameter row it was read from (NormeLin.Base CompanyMapper sets it).
		/// </summary>
		public int Id { get; set; }

		public int CompanyId
		{
			get
			{
				return this.companyId;
			}
			set
			{
				this.companyId = value;
			}
		}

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

		public object Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Leaves Id and CompanyId at 0 and Name, Description and Value at null.
		/// </summary>
		public Parameter()
		{
		}
	}
}
