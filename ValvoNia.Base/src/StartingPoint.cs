/*
 * A serializable starting point that pairs a location with lead-in and lead-out settings, each a
 * StartingPointInfo. XmlSerializer writes them as the child elements Location, LeadIn and LeadOut.
 */
#region Using Directives

using ValvoNia.Base.Enums;

using System.Drawing;
using System.Diagnostics;
using System.Xml.Serialization;

#endregion

namespace ValvoNia.Base
{
	#region StartingPoint 

	[DebuggerDisplay( "Location={this.Location}, LeadIn={this.LeadIn}, LeadOut={this.LeadOut}" )]
	[System.Serializable( )]
	public class StartingPoint
	{
		#region Fields

		private PointF				location ;
		private StartingPointInfo	leadIn ;
		private StartingPointInfo	leadOut ;

		#endregion

		#region Properties

		[XmlElement( "Location" )					]
		public	PointF		Location
		{
			get
			{
				return this.location ;
			}
			set
			{
				this.location = value ;
			}
		}

		[XmlElement( "LeadIn" )						]
		public	StartingPointInfo		LeadIn
		{
			get
			{
				return this.leadIn ;
			}
			set
			{
				this.leadIn	= value	;
			}
		}

		[XmlElement( "LeadOut" )					]
		public	StartingPointInfo		LeadOut
		{
			get
			{
				return this.leadOut ;
			}
			set
			{
				this.leadOut = value ;
			}
		}
		
		#endregion
		
		#region Constructor

		/// <summary>
		/// Creating both infos here means a new instance has non-null LeadIn and LeadOut, each of
		/// type Point with value 0. XmlSerializer calls this constructor and then replaces whatever
		/// elements are present, though the setters still accept null.
		/// </summary>
		public StartingPoint()
		{
			this.Location	= new PointF() ;
			this.LeadIn		= new StartingPointInfo() ;
			this.LeadOut	= new StartingPointInfo() ;
		}
		#endregion
	}
	#endregion
}
