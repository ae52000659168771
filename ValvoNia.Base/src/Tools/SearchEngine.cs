/*
 * Builds map URLs and opens them with Process.Start. GetInstance creates a Google or Bing subclass
 * from the global options. The static ShowLocation and ShowDirection methods create a fresh
 * instance on every call and open the URL only when it is not blank. Subclasses set MapUrl and the
 * parameter names through protected setters and build the directions URL themselves.
 */
#region using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

#endregion

namespace ValvoNia.Base.Tools
{
	public abstract class SearchEngine
	{
		#region Constantes

		protected const string wordQuerySeparator = "+";

		#endregion

		#region Fields

		/// <summary>
		/// This field is private and is not reassigned anywhere in this class, so location queries
		/// always include the address lines.
		/// </summary>
		private bool manageAddresses = true;

		private string hostLanguageParamName;
		private string mapUrl;
		private string mapViewParamName;
		private string queryParamName;
		private string sourceAddressParamName;
		private string destinationAddressParamName;
		private string destinationRoutingParamName;

		#endregion

		#region Properties

		public bool ManageAddresses
		{
			get
			{
				return manageAddresses;
			}
		}

		public string HostLanguageParamName
		{
			get { return hostLanguageParamName; }
			protected set { hostLanguageParamName = value; }
		}

		public string MapUrl
		{
			get { return mapUrl; }
			protected set { mapUrl = value; }
		}

		public string MapViewParamName
		{
			get { return mapViewParamName; }
			protected set { mapViewParamName = value; }
		}

		public string QueryParamName
		{
			get { return queryParamName; }
			protected set { queryParamName = value; }
		}

		public string SourceAddressParamName
		{
			get { return sourceAddressParamName; }
			protected set { sourceAddressParamName = value; }
		}

		public string DestinationAddressParamName
		{
			get { return destinationAddressParamName; }
			protected set { destinationAddressParamName = value; }
		}

		public string DestinationRoutingParamName
		{
			get { return destinationRoutingParamName; }
			protected set { destinationRoutingParamName = value; }
		}

		#endregion

		public static SearchEngine GetInstance()
		{
			SearchEngine SE = null;

			switch (Variables.LocalSettings.GlobalOptions.SearchEngine)
			{
				case Enums.SearchEngine.Google:
					SE = new Google();
					break;
				case Enums.SearchEngine.Bing:
				// The default case falls through to Bing, so any search engine setting other than
				// Google yields Bing.
				default:
					SE = new Bing();
					break;
			}

			return SE;
		}

		public static void ShowLocation(string city, string country, string address1 = null, string address2 = null)
		{
			string url = GetInstance().ShowLocationQuery(city, country, address1, address2);
			// ShowLocationQuery returns null when every part is blank. In that case no process is
			// started.
			if (!String.IsNullOrWhiteSpace(url))
			{
				Process.Start(url);
			}
		}

		public static void ShowDirection(CityInfo sourceAddress, List<CityInfo> destinationAddresses)
		{
			string url = GetInstance().GetDirectionQuery(sourceAddress, destinationAddresses);
			if (!String.IsNullOrWhiteSpace(url))
			{
				Process.Start(url);
			}
		}

		private string ShowLocationQuery(string city, string country, string address1 = null, string address2 = null)
		{
			List<string> words = new List<string>();

			if (ManageAddresses == true)
			{
				if (!String.IsNullOrWhiteSpace(address1))
				{
					// Newlines become spaces so that a multi-line address joins the query as one
					// phrase.
					words.Add(address1.Replace("\n", " "));
				}
				if (!String.IsNullOrWhiteSpace(address2))
				{
					words.Add(address2.Replace("\n", " "));
				}
			}
			if (!String.IsNullOrWhiteSpace(city))
			{
				words.Add(city);
			}
			if (!String.IsNullOrWhiteSpace(country))
			{
				words.Add(country);
			}

			// Example: city "Lyon", country "France" and no addresses give MapUrl?{lang
			// param}={culture}&{query param}=Lyon%20France, because EscapeDataString encodes the
			// joining space.
			if (words.Count > 0)
			{
				StringBuilder sb = new StringBuilder(MapUrl);
				// Host Language
				sb.Append("?");
				sb.AppendFormat("{0}={1}", HostLanguageParamName, Traduction.GetCultureNameFromLangEnum(Variables.Langue));
				sb.AppendFormat("&{0}={1}", QueryParamName, Uri.EscapeDataString(String.Join(" ", words.ToArray())));

				return sb.ToString();
			}
			return null;
		}

		/// <summary>
		/// If a subclass returns null or whitespace here, ShowDirection opens nothing.
		/// </summary>
		protected abstract string GetDirectionQuery(CityInfo sourceAddress, List<CityInfo> destinationAddresses);
	}
}
