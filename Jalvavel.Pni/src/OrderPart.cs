/*
 * Holds one part of a cutting order as an XML-serializable record. It carries the Project,
 * Drawing, Assembly and Part identifiers from the base class, plus quantities, assembly and job
 * details, geometry, comments, toolings and GUID lists. The ShouldSerialize methods tell
 * XmlSerializer to leave out elements that are empty, zero or null, so on reading an omitted
 * element keeps the value set by the constructor. The comparisons differ in strictness: operator
 * ==, Equals and IsEqualTo match identifiers exactly and case-sensitively, IsEquivalentTo ignores
 * case and checks fewer fields, and CreateKey builds an upper-cased key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Pni.Base;

namespace Jalvavel.Pni
{
	/// <summary>
	/// Represents the smallest unit in a cutting order, parts are not individually cut.
	/// </summary>
	[Serializable]
	public class OrderPart : ProjectPart, IEquatable<OrderPart>
	{
		/// <summary>
		/// External identification number for project
		/// </summary>
		[XmlElement("Contract")] 
		public string Contract { get; set; }

		/// <summary>
		/// The number of parts ordered
		/// </summary>
		[XmlElement("Quantity")]
		public int Quantity { get; set; }

		/// <summary>
		/// Like Quantity, this is left out of the XML when it is zero or negative, so reading it
		/// back yields 0.
		/// </summary>
		[XmlElement("JobQuantity")]
		public int JobQuantity { get; set; }

		/// <summary>
		/// The number of assemblies the part is comprised of
		/// </summary>
		[XmlElement("AssemblyQuantity")] 
		public int AssemblyQuantity { get; set; }

		/// <summary>
		/// The description of the assembly
		/// </summary>
		[XmlElement("AssemblyDescription")] 
		public string AssemblyDescription { get; set; }

		/// <summary>
		/// The first comment on the assembly
		/// </summary>
		[XmlElement("AssemblyComment1")] 
		public string AssemblyComment1 { get; set; }

		/// <summary>
		/// The second comment on the assembly
		/// </summary>
		[XmlElement("AssemblyComment2")] 
		public string AssemblyComment2 { get; set; }

		/// <summary>
		/// The third comment on the assembly
		/// </summary>
		[XmlElement("AssemblyComment3")] 
		public string AssemblyComment3 { get; set; }

		/// <summary>
		/// The type of profile
		/// </summary>
		[XmlElement("Profile")] 
		public string Profile { get; set; }

		/// <summary>
		/// The grade of the part
		/// </summary>
		[XmlElement("Grade")] 
		public string Grade { get; set; }

		/// <summary>
		/// The length of the part
		/// </summary>
		[XmlElement("Length")]
		public Measurement Length { get; set; }

		/// <summary>
		/// The Width of the part
		/// </summary>
		[XmlElement("Width")]
		public Measurement Width { get; set; }

		/// <summary>
		/// The Dstv profile code
		/// </summary>
		[XmlElement("DSTVProgarlaVel")] 
		public DstvProgarlaVel DSTVProgarlaVel { get; set; }

		/// <summary>
		/// Comment
		/// </summary>
		[XmlElement("Comment")] 
		public string Comment { get; set; }

		/// <summary>
		/// Comment 2
		/// </summary>
		[XmlElement("Comment2")] 
		public string Comment2 { get; set; }

		/// <summary>
		/// Comment 3
		/// </summary>
		[XmlElement("Comment3")] 
		public string Comment3 { get; set; }

		/// <summary>
		/// Comment 4
		/// </summary>
		[XmlElement("Comment4")] 
		public string Comment4 { get; set; }

		/// <summary>
		/// Comment 5
		/// </summary>
		[XmlElement("Comment5")] 
		public string Comment5 { get; set; }

		/// <summary>
		/// Written to XML only when true, so an absent element reads back as false.
		/// </summary>
		[XmlElement("MainPart")] 
		public bool MainPart { get; set; }

		/// <summary>
		/// The constructor does not create this list, so it may be null;
		/// ShouldSerializeStartingPoints guards against that.
		/// </summary>
		[XmlArray("StartingPoints")]
		[XmlArrayItem("StartingPoint")]
		public List<StartingPoint> StartingPoints { get; set; }

		[XmlElement("ProfileGroup")] 
		public string ProfileGroup { get; set; }

		[XmlElement("Treatment")] 
		public string Treatment { get; set; }

		[XmlElement("PartType")] 
		public string PartType { get; set; }

		[XmlElement("Painting")] 
		public string Painting { get; set; }

		[XmlArray("Toolings")] 
		[XmlArrayItem("Tooling")] 
		public List<Tooling> Toolings { get; set; }

		[XmlElement("EdgeGaps")] 
		public EdgeGaps EdgeGaps { get; set; }

		/// <summary>
		/// Nullable so that "no priority" can be told apart from a priority of 0; only a null value
		/// is left out of the XML.
		/// </summary>
		[XmlElement("Priority")] 
		public int? Priority { get; set; }

		/// <summary>
		/// Left null by the constructor, like PartGuids. HasAssemblyGuid and HasPartGuid look
		/// inside these lists rather than only at their counts.
		/// </summary>
		[XmlArray("AssemblyGuids")]
		[XmlArrayItem("Guid")]
		public GuidInfoList AssemblyGuids { get; set; }

		[XmlArray("PartGuids")]
		[XmlArrayItem("Guid")]
		public GuidInfoList PartGuids { get; set; }

		[XmlElement("JobName")]
		public string JobName { get; set; }

		[XmlElement("PhaseName")]
		public string PhaseName { get; set; }

		[XmlElement("JobComment")]
		public string JobComment { get; set; }

		[XmlArray("SubAssemblyParts")]
		[XmlArrayItem("SubAssemblyPart")]
		public List<SubAssemblyPart> SubAssemblyParts { get; set; }

		/// <summary>
		/// XmlSerializer writes only public members, so these three internal properties never reach
		/// the XML and are lost on a round trip.
		/// </summary>
		internal Profile_Category ProfileCat { get; set; }

		internal int SubAssemblyPartId { get; set; }

		internal bool InternalQuantityEmpty { get; set; }

		public OrderPart()
		{
			// Length, Width, EdgeGaps and the two lists are created here so that callers and the
			// ShouldSerialize checks find objects rather than null after plain construction or
			// deserialization.
			Length = new Measurement();
			InternalQuantityEmpty = false;
			Quantity = default(int);
			Width = new Measurement();
			MainPart = false;
			SubAssemblyParts = new List<SubAssemblyPart>();
			Toolings = new List<Tooling>();
			EdgeGaps = new EdgeGaps();
		}

		/// <summary>
		/// Display the part by itself
		/// </summary>
		public override string ToString()
		{
			// Builds the display name from the four identifiers only; job, phase and quantities
			// are not shown.
			return StringFunctions.GetPartDisplayName(Project, Drawing, Assembly, Part);
		}

		/// <summary>
		/// XmlSerializer calls each public ShouldSerializeX method to decide whether to write
		/// element X. Strings that are null, empty or whitespace-only are skipped.
		/// </summary>
		public bool ShouldSerializeContract()
		{
			return !string.IsNullOrWhiteSpace(Contract);
		}

		public bool ShouldSerializeQuantity()
		{
			return Quantity > 0;
		}

		public bool ShouldSerializeJobQuantity()
		{
			return JobQuantity > 0;
		}

		public bool ShouldSerializeAssemblyQuantity()
		{
			return AssemblyQuantity > 0;
		}

		public bool ShouldSerializeAssemblyDescription()
		{
			return !string.IsNullOrWhiteSpace(AssemblyDescription);
		}

		public bool ShouldSerializeAssemblyComment1()
		{
			return !string.IsNullOrWhiteSpace(AssemblyComment1);
		}

		public bool ShouldSerializeAssemblyComment2()
		{
			return !string.IsNullOrWhiteSpace(AssemblyComment2);
		}

		public bool ShouldSerializeAssemblyComment3()
		{
			return !string.IsNullOrWhiteSpace(AssemblyComment3);
		}

		public bool ShouldSerializeMainPart()
		{
			return MainPart;
		}

		public bool ShouldSerializeGrade()
		{
			return !string.IsNullOrWhiteSpace(Grade);
		}

		public bool ShouldSerializeLength()
		{
			// A Length whose Value is 0 or negative is left out, as is a null Length.
			return Length != null && Length.Value > 0;
		}

		public bool ShouldSerializeWidth()
		{
			return Width != null && Width.Value > 0;
		}

		public bool ShouldSerializeProfile()
		{
			return !string.IsNullOrWhiteSpace(Profile);
		}

		public bool ShouldSerializeComment()
		{
			return !string.IsNullOrWhiteSpace(Comment);
		}

		public bool ShouldSerializeComment2()
		{
			return !string.IsNullOrWhiteSpace(Comment2);
		}

		public bool ShouldSerializeComment3()
		{
			return !string.IsNullOrWhiteSpace(Comment3);
		}

		public bool ShouldSerializeComment4()
		{
			return !string.IsNullOrWhiteSpace(Comment4);
		}

		public bool ShouldSerializeComment5()
		{
			return !string.IsNullOrWhiteSpace(Comment5);
		}

		public bool ShouldSerializeStartingPoints()
		{
			return StartingPoints != null && StartingPoints.Count > 0;
		}

		public bool ShouldSerializeProfileGroup()
		{
			return !string.IsNullOrWhiteSpace(ProfileGroup);
		}

		public bool ShouldSerializeTreatment()
		{
			return !string.IsNullOrWhiteSpace(Treatment);
		}

		public bool ShouldSerializePainting()
		{
			return !string.IsNullOrWhiteSpace(Painting);
		}

		public bool ShouldSerializeToolings()
		{
			return Toolings != null && Toolings.Count > 0;
		}

		public bool ShouldSerializeEdgeGaps()
		{
			// EdgeGaps decides for itself, through IsEmpty, whether it holds anything worth
			// writing.
			return EdgeGaps != null && !EdgeGaps.IsEmpty();
		}

		public bool ShouldSerializePriority()
		{
			return Priority.HasValue;
		}

		public bool ShouldSerializeAssemblyGuids()
		{
			return AssemblyGuids != null && AssemblyGuids.Count > 0;
		}

		public bool ShouldSerializePartGuids()
		{
			return PartGuids != null && PartGuids.Count > 0;
		}

		public bool ShouldSerializeJobName()
		{
			return !string.IsNullOrWhiteSpace(JobName);
		}

		public bool ShouldSerializePhaseName()
		{
			return !string.IsNullOrWhiteSpace(PhaseName);
		}

		public bool ShouldSerializeJobComment()
		{
			return !string.IsNullOrWhiteSpace(JobComment);
		}

		public bool ShouldSerializeSubAssemblyParts()
		{
			return SubAssemblyParts != null && SubAssemblyParts.Count > 0;
		}

		public bool ShouldSerializePartType()
		{
			// Unlike the other strings, PartType is written even when it is empty or whitespace;
			// only null is skipped.
			return PartType != null;
		}

		public bool HasAssemblyGuid()
		{
			// The Count check does not change the result, since Any is already false on an empty
			// list. The method returns true only when at least one entry is not empty by its own
			// IsEmpty test.
			return AssemblyGuids != null && AssemblyGuids.Count > 0 && AssemblyGuids.Any(assGuid => !assGuid.IsEmpty());
		}

		public bool HasPartGuid()
		{
			return PartGuids != null && PartGuids.Count > 0 && PartGuids.Any(pceGuid => !pceGuid.IsEmpty());
		}

		/// <summary>
		/// Compares the four identifiers with case-sensitive ordinal string equality. Unlike
		/// operator ==, it ignores PhaseName and JobName.
		/// </summary>
		public bool IsEqualTo(NestedPart other)
		{
			if ((object)this == null && (object)other == null)
			{
				return true;
			}

			if ((object)this == null)
			{
				return false;
			}

			if ((object)other == null)
			{
				return false;
			}

			if (this.Project == other.Project)
			{
				if (this.Drawing == other.Drawing)
				{
					if (this.Assembly == other.Assembly)
					{
						if (this.Part == other.Part)
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Upper-cases the five identifying strings in place using the current culture, skipping
		/// null or empty ones. After this call, the case-sensitive checks agree with the casing
		/// CreateKey produces.
		/// </summary>
		public void MakeElementNameUppercase()
		{
			if (!String.IsNullOrEmpty(Contract))
			{
				Contract = Contract.ToUpper();
			}
			if (!String.IsNullOrEmpty(Project))
			{
				Project = Project.ToUpper();
			}
			if (!String.IsNullOrEmpty(Drawing))
			{
				Drawing = Drawing.ToUpper();
			}
			if (!String.IsNullOrEmpty(Assembly))
			{
				Assembly = Assembly.ToUpper();
			}
			if (!String.IsNullOrEmpty(Part))
			{
				Part = Part.ToUpper();
			}
		}

		public string CreateKey()
		{			
			// Requires all four identifiers to be non-null, since ToUpper is called on each. For
			// example, Project "p1", Drawing "d2", Assembly "a" and Part "x" give the key
			// "P1|D2|A|X".
			return string.Format("{0}|{1}|{2}|{3}", Project.ToUpper(), Drawing.ToUpper(), Assembly.ToUpper(), Part.ToUpper());
		}

		/// <summary>
		/// Matches on Project and Part only, ignoring case, so parts on different drawings or
		/// assemblies with the same mark count as equivalent. Two null strings compare as equal.
		/// </summary>
		public bool IsEquivalentTo(NestedPart other)
		{
			if ((object)this == null && (object)other == null)
			{
				return true;
			}

			if ((object)this == null)
			{
				return false;
			}

			if ((object)other == null)
			{
				return false;
			}

			if (string.Compare(this.Project, other.Project, true) == 0)
			{
				if (string.Compare(this.Part, other.Part, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the same Project-and-Part, case-insensitive rule as the NestedPart overload.
		/// </summary>
		public bool IsEquivalentTo(CNCPart other)
		{
			if ((object)this == null && (object)other == null)
			{
				return true;
			}

			if ((object)this == null)
			{
				return false;
			}

			if ((object)other == null)
			{
				return false;
			}

			if (string.Compare(this.Project, other.Project, true) == 0)
			{
				if (string.Compare(this.Part, other.Part, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when both belong to the same project, ignoring case. No part-level field is
		/// checked.
		/// </summary>
		public bool IsEquivalentTo(OrderProject other)
		{
			if ((object)this == null && (object)other == null)
			{
				return true;
			}

			if ((object)this == null)
			{
				return false;
			}

			if ((object)other == null)
			{
				return false;
			}

			if (string.Compare(this.Project, other.Project, true) == 0)
			{
				return true;
			}
			return false;
		}		

		#region IEquatable<OrderPart> members

		/// <summary>
		/// Delegates to operator ==, so Equals, the IEquatable contract and == always give the same
		/// answer.
		/// </summary>
		public bool Equals(OrderPart other)
		{
			return this == other;
		}

		#endregion

		/// <summary>
		/// Anything that is not an OrderPart, including null, is unequal. Otherwise the result
		/// comes from operator ==.
		/// </summary>
		public override bool Equals(object other)
		{
			return other is OrderPart && (this == (OrderPart) other);
		}

		public override int GetHashCode()
		{
			// Returning the same value for every instance keeps hashing consistent with ==, which
			// compares six string fields. Hashed collections then tell instances apart only
			// through Equals.
			return 0;
		}

		/// <summary>
		/// Two null references are equal, and one null is unequal to any instance. Otherwise all of
		/// Project, Drawing, Assembly, Part, PhaseName and JobName must match by case-sensitive
		/// ordinal comparison. For example, parts that differ only in JobName are unequal here, yet
		/// IsEqualTo treats them as equal.
		/// </summary>
		public static bool operator ==(OrderPart left, OrderPart right)
		{
			if ((object)left == null && (object)right == null)
			{
				return true;
			}

			if ((object)left == null)
			{
				return false;
			}

			if ((object)right == null)
			{
				return false;
			}

			if (left.Project == right.Project)
			{
				if (left.Drawing == right.Drawing)
				{
					if (left.Assembly == right.Assembly)
					{
						if (left.Part == right.Part)
						{
							if (left.PhaseName == right.PhaseName)
							{
								if (left.JobName == right.JobName)
								{
									return true;
								}
							}
						}
					}
				}
			}
			return false;
		}

		public static bool operator !=(OrderPart left, OrderPart right)
		{
			// Defined as the exact negation of ==, so the two operators can never disagree.
			return !(left == right);
		}
	}
}
