/*
 * Carries an order or enquiry header for export: organization fields, supplier, two dates,
 * currency, free-text comments, two flags and a list of OrderMaterialEnquiryData lines.
 * Newtonsoft.Json uses the attribute names, such as Supplier_Code and Order_Date, where they are
 * given and property names elsewhere, so Referency is written as Referency. The constructor only
 * sets starting values that later plain property assignments overwrite, and nothing here validates
 * the header or links it to its lines.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
	public class OrderMaterialEnquiry
	{
		private string company;

		private string division;

		private string purchasingOrganization;

		private string number;

		private string project;

		private string supplier;

		/// <summary>
		/// supplierCode is not assigned in the constructor, so unlike supplier it stays null until
		/// set and Newtonsoft.Json writes it as null by default.
		/// </summary>
		private string supplierCode;

		private string actionType;

		private string orderDate;

		private string deliveryDate;

		private string currency;

		private string employee;

		private string referency;

		private string comment;

		/// <summary>
		/// comment2 and comment3 are also left unassigned by the constructor and stay null, while
		/// comment starts as an empty string.
		/// </summary>
		private string comment2;

		private string comment3;

		/// <summary>
		/// The constructor sets neither createIfNotExists nor partial, so both start false.
		/// </summary>
		private bool createIfNotExists;

		private bool partial;

		private List<OrderMaterialEnquiryData> items;

		public string Company
		{
			get
			{
				return this.company;
			}
			set
			{
				this.company = value;
			}
		}

		public string Division
		{
			get
			{
				return this.division;
			}
			set
			{
				this.division = value;
			}
		}

		[JsonProperty("Purchasing_Organization")]
		public string PurchasingOrganization
		{
			get
			{
				return this.purchasingOrganization;
			}
			set
			{
				this.purchasingOrganization = value;
			}
		}

		public string Number
		{
			get
			{
				return this.number;
			}
			set
			{
				this.number = value;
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

		public string Supplier
		{
			get
			{
				return this.supplier;
			}
			set
			{
				this.supplier = value;
			}
		}

		[JsonProperty("Supplier_Code")]
		public string SupplierCode
		{
			get
			{
				return this.supplierCode;
			}
			set
			{
				this.supplierCode = value;
			}
		}

		[JsonProperty("Action_Type")]
		public string ActionType
		{
			get
			{
				return this.actionType;
			}
			set
			{
				this.actionType = value;
			}
		}

		[JsonProperty("Order_Date")]
		public string OrderDate
		{
			get
			{
				return this.orderDate;
			}
			set
			{
				this.orderDate = value;
			}
		}

		[JsonProperty("Delivery_Date")]
		public string DeliveryDate
		{
			get
			{
				return this.deliveryDate;
			}
			set
			{
				this.deliveryDate = value;
			}
		}

		public string Currency
		{
			get
			{
				return this.currency;
			}
			set
			{
				this.currency = value;
			}
		}

		public string Employee
		{
			get
			{
				return this.employee;
			}
			set
			{
				this.employee = value;
			}
		}

		public string Referency
		{
			get
			{
				return this.referency;
			}
			set
			{
				this.referency = value;
			}
		}

		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}

		public string Comment2
		{
			get
			{
				return this.comment2;
			}
			set
			{
				this.comment2 = value;
			}
		}

		public string Comment3
		{
			get
			{
				return this.comment3;
			}
			set
			{
				this.comment3 = value;
			}
		}

		public bool CreateIfNotExists
		{
			get
			{
				return this.createIfNotExists;
			}
			set
			{
				this.createIfNotExists = value;
			}
		}

		public bool Partial
		{
			get
			{
				return this.partial;
			}
			set
			{
				this.partial = value;
			}
		}

		public List<OrderMaterialEnquiryData> Items
		{
			get
			{
				return this.items;
			}
			set
			{
				this.items = value;
			}
		}

		public OrderMaterialEnquiry()
		{
			this.Company = "";
			this.PurchasingOrganization = "";
			this.Currency = "";
			this.Supplier = "";
			// ActionType is the only string default here that is taken from h.buk instead of being
			// the empty string.
			this.ActionType = h.buk(15136);
			this.Referency = "";
			this.Comment = "";
			this.Project = "";
			this.Division = "";
			this.Employee = "";
			DateTime now = DateTime.Now;
			// DeliveryDate and OrderDate use the same format argument, h.buk(15319), but each
			// reads DateTime.Now separately, so both start as the current clock time formatted the
			// same way.
			this.DeliveryDate = now.ToString(h.buk(15319));
			this.Number = "";
			now = DateTime.Now;
			this.OrderDate = now.ToString(h.buk(15319));
			this.Items = new List<OrderMaterialEnquiryData>();
		}
	}
}
