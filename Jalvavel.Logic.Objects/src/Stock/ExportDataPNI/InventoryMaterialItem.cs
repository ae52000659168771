/*
 * Describes one inventory line: identifiers, traceability data, two prices and a nested
 * MaterialDataProductItem, all held in plain get/set properties with no validation. Attributes map
 * several properties to underscore-separated JSON keys such as Internal_Key and ID_traceability,
 * and the rest keep their property names. The constructor fills every property, so a new item
 * serializes with empty strings, zero prices and its own ProductItem instead of nulls.
 */
using Newtonsoft.Json;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
	public class InventoryMaterialItem
	{
		private string internalKey;

		private string project;

		private double unitaryPrice;

		private double totalPrice;

		private string valuationUnit;

		private string idTraceability;

		private string certificate;

		private string heatNumber;

		private string ccpu;

		private string externalReference;

		private MaterialDataProductItem productItem;

		[JsonProperty("Internal_Key")]
		public string InternalKey
		{
			get
			{
				return this.internalKey;
			}
			set
			{
				this.internalKey = value;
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

		/// <summary>
		/// TotalPrice is stored exactly as given, and nothing in this class computes it from
		/// UnitaryPrice, so whoever sets one must keep the other consistent.
		/// </summary>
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

		[JsonProperty("ID_traceability")]
		public string IDTraceability
		{
			get
			{
				return this.idTraceability;
			}
			set
			{
				this.idTraceability = value;
			}
		}

		public string Certificate
		{
			get
			{
				return this.certificate;
			}
			set
			{
				this.certificate = value;
			}
		}

		[JsonProperty("Heat_Number")]
		public string HeatNumber
		{
			get
			{
				return this.heatNumber;
			}
			set
			{
				this.heatNumber = value;
			}
		}

		public string CCPU
		{
			get
			{
				return this.ccpu;
			}
			set
			{
				this.ccpu = value;
			}
		}

		[JsonProperty("External_Reference")]
		public string ExternalReference
		{
			get
			{
				return this.externalReference;
			}
			set
			{
				this.externalReference = value;
			}
		}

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

		public InventoryMaterialItem()
		{
			this.InternalKey = "";
			this.UnitaryPrice = 0.0;
			this.ValuationUnit = "";
			this.Certificate = "";
			this.CCPU = "";
			this.Project = "";
			this.ExternalReference = "";
			this.IDTraceability = "";
			this.HeatNumber = "";
			// Each item gets its own MaterialDataProductItem, so changing one item's product data
			// leaves other items untouched.
			this.ProductItem = new MaterialDataProductItem();
			this.TotalPrice = 0.0;
		}
	}
}
