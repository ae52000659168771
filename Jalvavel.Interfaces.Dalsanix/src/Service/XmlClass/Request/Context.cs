/*
 * Holds the site, warehouse and project name sent in the context element of a service request, as
 * dossier, depot and affaire. Each setter turns null into an empty string, so no property returns
 * null; since XmlSerializer leaves out null strings, all three elements stay in the output,
 * written empty when unset.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request
{
	/// <summary>
	/// Divalto context information
	/// </summary>
	[XmlRoot( ElementName = "context" )]
	[DebuggerDisplay( "Site = {this.Site}, Warehouse = {this.Warehouse}, ProjectName = {this.ProjectName}" ) ]
	[Serializable]
	public class Context
	{
		private string site = string.Empty;
		/// <summary>
		/// Warehouse starts from a preset value while site and project start empty; assigning null
		/// clears it to empty, not back to that preset.
		/// </summary>
		private string warehouse = c.ae(21883);
		private string projectName = string.Empty;

		/// <summary>
		/// Site name
		/// </summary>
		[XmlElement( ElementName = "dossier" )]
		public string Site
		{
			get
			{
				return site;
			}
			set
			{
				if( value == null )
					site = string.Empty;
				else
					site = value;
			}
		}

		/// <summary>
		/// Warehouse name
		/// </summary>
		[XmlElement( ElementName = "depot" )]
		public string Warehouse
		{
			get
			{
				return warehouse;
			}
			set
			{
				if( value == null )
					warehouse = string.Empty;
				else
					warehouse = value;
			}
		}

		/// <summary>
		/// Project name
		/// </summary>
		[XmlElement( ElementName = "affaire" )]
		public string ProjectName
		{
			get
			{
				return projectName;
			}
			set
			{
				if( value == null )
					projectName = string.Empty;
				else
					projectName = value;
			}
		}
	}
}
