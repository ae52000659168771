/*
 * Wraps one data row of welder approval renewals and exposes each column by name as an untyped
 * object through the base indexer.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Xml.Serialization;

namespace NormeLin.Plm.WelderApprovalRenewal
{
	public class WelderApprovalRenewal_Row : Row
	{
		/// <summary>
		/// Kept out of JSON and XML serialization, so serialized rows carry no WAPR_ID.
		/// </summary>
		[JsonIgnore()]
        [XmlIgnore()]
        public object WAPR_ID
		{
			get
			{
				return this["WAPR_ID"];
			}
			set
			{
				this["WAPR_ID"] = value;
			}
		}

		public object WAPP_ID
		{
			get
			{
				return this["WAPP_ID"];
			}
			set
			{
				this["WAPP_ID"] = value;
			}
		}

		public object WAPR_DATE
		{
			get
			{
				return this["WAPR_DATE"];
			}
			set
			{
				this["WAPR_DATE"] = value;
			}
		}

		public object WAPR_VALID
		{
			get
			{
				return this["WAPR_VALID"];
			}
			set
			{
				this["WAPR_VALID"] = value;
			}
		}	
		
		/// <summary>
		/// WAPR_NAME belongs to the table description but is not selected by GetByWappId, so it is
		/// not filled in tables read that way.
		/// </summary>
		public object WAPR_NAME
		{
			get
			{
				return this["WAPR_NAME"];
			}
			set
			{
				this["WAPR_NAME"] = value;
			}
		}

		public WelderApprovalRenewal_Row(DataRow dtRow) : base(dtRow)
		{
		}
		public WelderApprovalRenewal_Row(DataTable dt) : base(dt)
		{
		}
        /// <summary>
        /// New rows get the current local time as their WAPR_DATE.
        /// </summary>
        public override void SetDefaultValue()
        {
			WAPR_DATE = DateTime.Now;
        }
        
	}
}
