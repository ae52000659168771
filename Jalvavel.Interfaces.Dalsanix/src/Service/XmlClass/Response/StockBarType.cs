/*
 * Maps one bar element of a reply: profile, material and finish names, a pces list of StockBarItem
 * pieces and an optional error message. The three name setters turn null into an empty string, so
 * those properties never return null, while Error keeps null as given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
	/// <summary>
	/// Stock bar type
	/// </summary>
	[XmlRoot("bar")]
	[DebuggerDisplay( "ProfileName = {this.ProfileName}, MaterialName = {this.MaterialName}, PaintingName = {this.PaintingName}" )]
	[Serializable]
	public class StockBarType
	{
		/// <summary>
		/// Names start empty, so a bar without profil, nuance or finition elements reads as empty
		/// strings, not null.
		/// </summary>
		private string profileName = string.Empty;
		private string materialName = string.Empty;
		private string paintingName = string.Empty;
		/// <summary>
		/// Unlike the names, error is not normalized: null means no error, and with IsNullable =
		/// true a null is written as an xsi:nil element instead of being omitted.
		/// </summary>
		private string error;

		/// <summary>
		/// Profile name
		/// </summary>
		[XmlElement( ElementName = "profil" )]
		public string ProfileName
		{
			get
			{
				return profileName;
			}
			set
			{
				if( value == null )
					profileName = string.Empty;
				else
					profileName = value;
			}
		}

		/// <summary>
		/// Metal type
		/// </summary>
		[XmlElement( ElementName = "nuance" )]
		public string MaterialName
		{
			get
			{
				return materialName;
			}
			set
			{
				if( value == null )
					materialName = string.Empty;
				else
					materialName = value;
			}
		}

		/// <summary>
		/// Painting type
		/// </summary>
		[XmlElement( ElementName = "finition" )]
		public string PaintingName
		{
			get
			{
				return paintingName;
			}
			set
			{
				if( value == null )
					paintingName = string.Empty;
				else
					paintingName = value;
			}
		}

		/// <summary>
		/// List of part
		/// </summary>
		[XmlArray( ElementName = "pces" )]
		[XmlArrayItem( ElementName = "pce" )]
		public List<StockBarItem> ItemList { get; set; } = new List<StockBarItem>();

		/// <summary>
		/// Error message
		/// </summary>
		[XmlElement( ElementName = "error", IsNullable = true )]
		public string Error
		{
			get
			{
				return error;
			}
			set
			{
				error = value;
			}
		}
	}
}
