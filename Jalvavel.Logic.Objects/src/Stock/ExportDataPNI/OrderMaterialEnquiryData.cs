/*
 * Describes one line of an order or enquiry: product data, order and enquiry line numbers,
 * nesting, section fields and prices. Values sit in plain properties, with JSON key renames for
 * the underscore-named ones, plus a public IgnoreIfExist field that Newtonsoft.Json also
 * serializes by default. The constructor gives every property a non-null value, so a new line
 * serializes without nulls.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
	public class OrderMaterialEnquiryData
	{
		private MaterialDataProductItem productItem;

		private int orderLine;

		private int nesting;

		private string project;

		private double unitaryPrice;

		private double totalPrice;

		private string valuationUnit;

		private string section;

		private string enquiryNumber;

		private int enquiryLine;

		private string sectionName;

		/// <summary>
		/// IgnoreIfExist is a field, not a property, and the constructor does not set it, so it
		/// starts false.
		/// </summary>
		public bool IgnoreIfExist;

		public MaterialDataProductItem ProductItem
		{
			get
			{
				return this.productItem;
			}
			set
			{
				this.productItem = value;
			}
		}

		[JsonProperty("Order_Line")]
		public int OrderLine
		{
			get
			{
				return this.orderLine;
			}
			set
			{
				this.orderLine = value;
			}
		}

		public int Nesting
		{
			get
			{
				return this.nesting;
			}
			set
			{
				this.nesting = value;
			}
		}

		public string Project
		{
			get
			{
				return this.project;
			}
			set
			{
				this.project = value;
			}
		}

		[JsonProperty("Unitary_Price")]
		public double UnitaryPrice
		{
			get
			{
				return this.unitaryPrice;
			}
			set
			{
				this.unitaryPrice = value;
			}
		}

		[JsonProperty("Total_Price")]
		public double TotalPrice
		{
			get
			{
				return this.totalPrice;
			}
			set
			{
				this.totalPrice = value;
			}
		}

		[JsonProperty("Valuation_Unit")]
		public string ValuationUnit
		{
			get
			{
				return this.valuationUnit;
			}
			set
			{
				this.valuationUnit = value;
			}
		}

		public string Section
		{
			get
			{
				return this.section;
			}
			set
			{
				this.section = value;
			}
		}

		[JsonProperty("Enquiry_Number")]
		public string EnquiryNumber
		{
			get
			{
				return this.enquiryNumber;
			}
			set
			{
				this.enquiryNumber = value;
			}
		}

		[JsonProperty("Enquiry_Line")]
		public int EnquiryLine
		{
			get
			{
				return this.enquiryLine;
			}
			set
			{
				this.enquiryLine = value;
			}
		}

		public string SectionName
		{
			get
			{
				return this.sectionName;
			}
			set
			{
				this.sectionName = value;
			}
		}

		public OrderMaterialEnquiryData()
		{
			// Each line gets its own MaterialDataProductItem instance, while the integer members
			// OrderLine, Nesting and EnquiryLine start at zero and the strings at empty.
			this.ProductItem = new MaterialDataProductItem();
			this.Nesting = 0;
			this.OrderLine = 0;
			this.SectionName = "";
			this.Project = "";
			this.EnquiryNumber = "";
			this.ValuationUnit = "";
			this.UnitaryPrice = 0.0;
			this.TotalPrice = 0.0;
			this.EnquiryLine = 0;
			this.Section = "";
		}
	}
}
