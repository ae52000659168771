using System;
using ValvoNia.Base;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.Dalsanix.StockImport
{
	/// <summary>
	/// Serializable so the options can be stored and copied with the other link settings; every
	/// field must stay serializable.
	/// </summary>
	[Serializable]
	public class ImportOptions : LinkOptions
	{
		/// <summary>
		/// Used as the initial service address until a configured value replaces it.
		/// </summary>
		public const string DefaultDivaltoUrl = "http://erp-server.example/WS/WebServiceDiva.asmx";
		private string divaltoUrl = DefaultDivaltoUrl; // Default value
		private string siteName;
		private string storagelocationList = c.ae(22035);
		private string plateWidthList = c.ae(22129);
		/// <summary>
		/// Empty means no debug file is set.
		/// </summary>
		private string xmlDebug = "";

		/// <summary>
		/// Dalsanix export url
		/// </summary>
		public string DivaltoUrl
		{
			get
			{
				return divaltoUrl;
			}
			set
			{
				divaltoUrl = value;
			}
		}

		/// <summary>
		/// Site name from Divalto
		/// </summary>
		public string SiteName
		{
			get
			{
				return siteName;
			}
			set
			{
				siteName = value;
			}
		}

		/// <summary>
		/// Storage location DataList on stock
		/// </summary>
		public string StoragelocationList
		{
			get
			{
			   return storagelocationList;
			}
			set
			{
				storagelocationList = value;
			}
		}

		/// <summary>
		/// Plate width DataList on stock
		/// </summary>
		public string PlateWidthList
		{
			get
			{
				return plateWidthList;
			}
			set
			{
				plateWidthList = value;
			}
		}

		/// <summary>
		/// XML file for debug purpose
		/// </summary>
		public string XmlDebug
		{
			get
			{
				return xmlDebug;
			}
			set
			{
				xmlDebug = value;
			}
		}
	}
}
