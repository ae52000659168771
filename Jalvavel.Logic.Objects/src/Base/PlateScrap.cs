/*
 * Holds one company's plate scrap size limits as a plain mutable data object. Thickness, length
 * and width are optional, and every property is a direct pass-through to its field.
 */
namespace Jalvavel.Logic.Objects.Base
{
	using System.Diagnostics;

	[DebuggerDisplay("Id={this.Id}, Thickness={this.Thickness}")]
	public class PlateScrap : IPlateScrap, ILogicObject
	{
		private int id;

		private int companyId;

		/// <summary>
		/// All three dimensions are nullable, so an unset measurement stays null rather than 0, and
		/// callers must tell the two apart.
		/// </summary>
		private double? thickness;

		private double? scrapLength;

		private double? scrapWidth;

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

		public double? ScrapLength
		{
			get
			{
				return this.scrapLength;
			}
			set
			{
				this.scrapLength = value;
			}
		}

		public double? ScrapWidth
		{
			get
			{
				return this.scrapWidth;
			}
			set
			{
				this.scrapWidth = value;
			}
		}

		public double? Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				this.thickness = value;
			}
		}

		public PlateScrap()
		{
		}
	}
}
