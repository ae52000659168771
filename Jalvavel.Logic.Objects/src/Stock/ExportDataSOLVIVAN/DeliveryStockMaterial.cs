/*
 * Holds one delivery record for export as JSON: header fields for company, order, project,
 * supplier and delivery, plus a list of line items. Newtonsoft attributes map several properties
 * to underscored JSON names. The constructor sets most strings to empty text, creates an empty
 * item list and stamps the delivery date and time from the local clock.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN
{
    public class DeliveryStockMaterial
    {
        public string Company { get; set; }
        public string Division { get; set; }

        [JsonProperty("Purchasing_Organization")]
        public string PurchasingOrganization { get; set; }

        [JsonProperty("Order_Number")]
        public string OrderNumber { get; set; }

        [JsonProperty("Action_Type")]
        public string ActionType { get; set; }

        public string Project { get; set; }

        public string Supplier { get; set; }

        [JsonProperty("Delivery_Number")]
        public string DeliveryNumber { get; set; }

        [JsonProperty("Delivery_Date")]
        public string DeliveryDate { get; set; }

        [JsonProperty("Delivery_DateTime")]
        public string DeliveryDateTime { get; set; }

        [JsonProperty("Delivery_Comment")]
        public string DeliveryComment { get; set; }

        [JsonProperty("Delivery_Comment2")]
        public string DeliveryComment2 { get; set; }

        [JsonProperty("Delivery_Comment3")]
        public string DeliveryComment3 { get; set; }

        public bool Clear { get; set; }

        public List<DeliveryStockMaterialElement> Items { get; set; }

        public DeliveryStockMaterial()
        {
            // OrderNumber and the three comment fields are not set here, so they stay null until
            // assigned.
            this.Company = "";
            this.Items = new List<DeliveryStockMaterialElement>();
            // The format gives a four-digit year, then month and day, joined by hyphens; the next
            // line reads the clock again and adds hours, minutes and seconds.
            this.DeliveryDate = DateTime.Now.ToString("yyyy-MM-dd");
            this.Clear = false;
            this.DeliveryDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.Division = "";
            this.Project = "";
            this.ActionType = "";
            this.DeliveryNumber = "";
            this.Supplier = "";
            this.PurchasingOrganization = "";
        }
    }
}
