/*
 * Holds one lead-in or lead-out setting: a StartingPointType and a numeric value, both written as
 * XML attributes, plus an optional Align flag kept out of XML.
 */
#region Using Directives

using ValvoNia.Base.Enums;

using System.Diagnostics;
using System.Xml.Serialization;

#endregion

namespace ValvoNia.Base
{
	#region StartingPointInfo

	[DebuggerDisplay( "Type={this.Type}, Value={this.Value}" )]
	[System.Serializable( )]
	public class StartingPointInfo
	{
		#region Fields

		private StartingPointType	type ;
		private double				value ;
		private bool?				align ;
		
		#endregion

		#region Propertes

		[XmlAttribute( "Type"	)		]
		public	StartingPointType		Type
		{
			get
			{
				return this.type ;
			}
			set
			{
				this.type = value ;
			}
		}

		[XmlAttribute( "Value"	)		]
		public	double					Value
		{
			get
			{
				return this.value ;
			}
			set
			{
				this.value = value ;
			}
		}

		/// <summary>
		/// Because Align is excluded from XML, it is always null after deserialization and has to
		/// be set again in code.
		/// </summary>
		[XmlIgnore( )					]
		public	bool?					Align
		{
			get
			{
				return this.align ;
			}
			set
			{
				this.align = value ;
			}
		}
		
		#endregion
		
		#region Constructor

		/// <summary>
		/// Type starts as Point, while Value keeps its default of 0 and Align stays null.
		/// </summary>
		public StartingPointInfo()
		{
			this.Type	= StartingPointType.Point ;
		}
		
		#endregion
	}
	#endregion
}
