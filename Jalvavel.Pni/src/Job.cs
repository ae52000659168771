/*
 * Describes a job and its detail lines for XML exchange through XmlSerializer. Job holds names,
 * descriptions and a project plus a list of JobDet entries, and each entry names a drawing, an
 * optional assembly and part, and a quantity. ShouldSerialize methods drop blank text and an empty
 * detail list from the output. Both ToString overrides build their text through
 * StringFunctions.GetPartDisplayName.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using Jalvavel.Pni.Serialization;

namespace Jalvavel.Pni
{
	[Serializable]
	public class JobDet
	{
		#region Public Properties

		[XmlElement( "Drawing" )]
		public String Drawing { get; set; }

		[XmlElement( "Assembly" )]
		public String Assembly { get; set; }

		[XmlElement( "Part" )]
		public String Part { get; set; }

		/// <summary>
		/// Drawing and Quantity have no ShouldSerialize method, so they are written for every
		/// entry, a quantity of 0 included.
		/// </summary>
		[XmlElement( "Quantity" )]
		public Int32 Quantity { get; set; }

		#endregion

		#region Public Methods

		public bool ShouldSerializeAssembly()
		{
			return !String.IsNullOrWhiteSpace( this.Assembly );
		}

		public bool ShouldSerializePart()
		{
			return !String.IsNullOrWhiteSpace( this.Part );
		}

		/// <summary>
		/// Passes null as the first argument, with drawing, assembly and part in the remaining
		/// positions.
		/// </summary>
		public override String ToString()
		{
			return StringFunctions.GetPartDisplayName( null, this.Drawing, this.Assembly, this.Part );
		}

		#endregion
	}

	[Serializable]
	public class Job
	{
		#region Public Properties

		[XmlElement( "JobName" )]
		public string JobName { get; set; }

		[XmlElement( "JobDescription" )]
		public string JobDescription { get; set; }

		[XmlElement( "PhaseName" )]
		public string PhaseName { get; set; }

		[XmlElement( "PhaseDescription" )]
		public string PhaseDescription { get; set; }

		[XmlElement( "Project" )]
		public string Project { get; set; }

		[XmlArray( "JobDets" )]
		[XmlArrayItem( "JobDet" )]
		public List<JobDet> JobDets { get; set; }

		#endregion

		/// <summary>
		/// Creates an empty list so callers can add details without a null check.
		/// ShouldSerializeJobDets still leaves the list out while it is empty.
		/// </summary>
		public Job()
		{
			JobDets = new List<JobDet>();
		}

		#region Serialization guides

		public bool ShouldSerializeJobDescription()
		{
			return !String.IsNullOrWhiteSpace( this.JobDescription );
		}

		public bool ShouldSerializePhaseName()
		{
			return !String.IsNullOrWhiteSpace( this.PhaseName );
		}

		public bool ShouldSerializePhaseDescription()
		{
			return !String.IsNullOrWhiteSpace( this.PhaseDescription );
		}

		public bool ShouldSerializeJobDets()
		{
			return this.JobDets != null && this.JobDets.Count > 0;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reuses the same helper with the job name and project in the first two positions and null
		/// for the rest.
		/// </summary>
		public override String ToString()
		{
			return StringFunctions.GetPartDisplayName( this.JobName, this.Project, null, null );
		}

		#endregion
	}
}
