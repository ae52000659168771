/*
 * Holds an inventory export header made of company, division, purchasing organization, two
 * clock-derived date strings and a list of InventoryMaterialItem lines. Newtonsoft.Json serializes
 * it: PurchasingOrganization is written under its attribute name, and the other properties under
 * their own names, including Date_Time. The constructor gives every property a non-null value, so
 * a fresh instance serializes with empty strings, the current time and an empty Items list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
	public class InventoryMaterial
	{
		private string company;

		private string division;

		private string purchasingOrganization;

		private string date;

		private string dateTime;

		private List<InventoryMaterialItem> items;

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

		public string Date
		{
			get
			{
				return this.date;
			}
			set
			{
				this.date = value;
			}
		}

		public string Date_Time
		{
			get
			{
				return this.dateTime;
			}
			set
			{
				this.dateTime = value;
			}
		}

		public List<InventoryMaterialItem> Items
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

		public InventoryMaterial()
		{
			this.Company = "";
			this.Division = "";
			this.PurchasingOrganization = "";
			// DateTime.Now is read once for Date and again for Date_Time, and each reading is
			// formatted with its own format argument.
			DateTime now = DateTime.Now;
			this.Date = now.ToString(h.buk(14592));
			now = DateTime.Now;
			this.Date_Time = now.ToString(h.buk(14631));
			this.Items = new List<InventoryMaterialItem>();
		}
	}
}
