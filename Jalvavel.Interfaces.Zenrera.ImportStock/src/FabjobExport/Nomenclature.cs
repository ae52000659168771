/*
 * Holds one record of project, drawing, assembly and part data as plain get/set properties, and
 * gives it value semantics keyed on just four names: ProjectName, DrawingName, AssemblyName and
 * PartName. Equality, hashing and ordering read only these four, so quantities, dimensions,
 * weights, dates and the other text fields never affect them. The relational operators go through
 * CompareTo, while == and Equals(object) go through Equals(Nomenclature), so changing the key
 * means editing CompareTo, Equals(Nomenclature) and GetHashCode together.
 */
using System;

namespace Jalvavel.Interfaces.Zenrera.FabjobExport
{
	public class Nomenclature : IComparable<Nomenclature>
	{
		private string projectName;
		private string drawingName;
		private string drawingDescription;
		private string drawingDesigner;
		private DateTime drawingDelivery;
		private string assemblyName;
		private int assemblyQuantity;
		private string assemblyCmt1;
		private string assemblyCmt2;
		private double assemblyLength;
		private double assemblyWidth;
		private double assemblyDepth;
		private string partName;
		private int partQuantity;
		private string profile;
		private string material;
		private double length;
		private double width;
		private double weight;
		private double surface;
		private string partCmt1;
		private string treatment;
		private string painting;
		public string ProjectName
		{
			get
			{
				return projectName;
			}
			set
			{
				projectName = value;
			}
		}

		public string DrawingName
		{
			get
			{
				return drawingName;
			}
			set
			{
				drawingName = value;
			}
		}

		public string DrawingDescription
		{
			get
			{
				return drawingDescription;
			}
			set
			{
				drawingDescription = value;
			}
		}

		public string DrawingDesigner
		{
			get
			{
				return drawingDesigner;
			}
			set
			{
				drawingDesigner = value;
			}
		}

		public DateTime DrawingDelivery
		{
			get
			{
				return drawingDelivery;
			}
			set
			{
				drawingDelivery = value;
			}
		}

		public string AssemblyName
		{
			get
			{
				return assemblyName;
			}
			set
			{
				assemblyName = value;
			}
		}

		public int AssemblyQuantity
		{
			get
			{
				return assemblyQuantity;
			}
			set
			{
				assemblyQuantity = value;
			}
		}

		public string AssemblyCmt1
		{
			get
			{
				return assemblyCmt1;
			}
			set
			{
				assemblyCmt1 = value;
			}
		}

		public string AssemblyCmt2
		{
			get
			{
				return assemblyCmt2;
			}
			set
			{
				assemblyCmt2 = value;
			}
		}

		public double AssemblyLength
		{
			get
			{
				return assemblyLength;
			}
			set
			{
				assemblyLength = value;
			}
		}

		public double AssemblyWidth
		{
			get
			{
				return assemblyWidth;
			}
			set
			{
				assemblyWidth = value;
			}
		}

		public double AssemblyDepth
		{
			get
			{
				return assemblyDepth;
			}
			set
			{
				assemblyDepth = value;
			}
		}

		public string PartName
		{
			get
			{
				return partName;
			}
			set
			{
				partName = value;
			}
		}

		public int PartQuantity
		{
			get
			{
				return partQuantity;
			}
			set
			{
				partQuantity = value;
			}
		}

		public string Profile
		{
			get
			{
				return profile;
			}
			set
			{
				profile = value;
			}
		}

		public string Material
		{
			get
			{
				return material;
			}
			set
			{
				material = value;
			}
		}

		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		public double Weight
		{
			get
			{
				return weight;
			}
			set
			{
				weight = value;
			}
		}

		public double Surface
		{
			get
			{
				return surface;
			}
			set
			{
				surface = value;
			}
		}

		public string PartCmt1
		{
			get
			{
				return partCmt1;
			}
			set
			{
				partCmt1 = value;
			}
		}

		public string Treatment
		{
			get
			{
				return treatment;
			}
			set
			{
				treatment = value;
			}
		}

		public string Painting
		{
			get
			{
				return painting;
			}
			set
			{
				painting = value;
			}
		}

		/// <summary>
		/// Leaves every string null, every number zero and the date at DateTime.MinValue; CompareTo
		/// and Equals build such an instance to compare against when they are given null.
		/// </summary>
		public Nomenclature()
		{
		}

		/// <summary>
		/// XORs the four name hashes, with a null name contributing 0; instances that Equals
		/// accepts have the same four names and therefore the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return (ProjectName?.GetHashCode() ?? 0) ^ (DrawingName?.GetHashCode() ?? 0) ^ (AssemblyName?.GetHashCode() ?? 0) ^ (PartName?.GetHashCode() ?? 0);
		}

		/// <summary>
		/// An argument that is not a Nomenclature becomes null through the as cast and is then
		/// compared like an instance whose names are all null.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo(obj as Nomenclature);
		}

		/// <summary>
		/// Orders by project, then drawing, then assembly, then part, and the first nonzero
		/// string.Compare result wins. Example: with both ProjectName values "P" and DrawingName
		/// "D1" against "D2", the result is negative and the assembly and part names are never
		/// read.
		/// </summary>
		public int CompareTo(Nomenclature other)
		{
			// string.Compare sorts null before any non-null string, so a non-null this compares
			// positive against null unless all four of its names are null, in which case the
			// result is 0.
			if ((object)other == null)
			{
				other = new Nomenclature();
			}
			int num = string.Compare(ProjectName, other.ProjectName);
			if (num == 0)
			{
				num = string.Compare(DrawingName, other.DrawingName);
			}
			if (num == 0)
			{
				num = string.Compare(AssemblyName, other.AssemblyName);
			}
			if (num == 0)
			{
				num = string.Compare(PartName, other.PartName);
			}
			return num;
		}

		/// <summary>
		/// Compares the four names with string ==, which is ordinal; a null other is compared as an
		/// instance whose names are all null.
		/// </summary>
		public bool Equals(Nomenclature other)
		{
			if ((object)other == null)
			{
				other = new Nomenclature();
			}
			return ProjectName == other.ProjectName
				&& DrawingName == other.DrawingName
				&& AssemblyName == other.AssemblyName
				&& PartName == other.PartName;
		}

		public override bool Equals(object other)
		{
			// The type test makes null and objects of other types unequal before == compares the
			// names.
			return other is Nomenclature && this == (Nomenclature)other;
		}

		/// <summary>
		/// Two null references are equal and one null is unequal; only when both exist does the
		/// call reach Equals(Nomenclature).
		/// </summary>
		public static bool operator ==(Nomenclature obj1, Nomenclature obj2)
		{
			if ((object)obj1 == null && (object)obj2 == null)
			{
				return true;
			}
			if ((object)obj1 == null || (object)obj2 == null)
			{
				return false;
			}
			return obj1.Equals(obj2);
		}

		public static bool operator !=(Nomenclature obj1, Nomenclature obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// When the left operand is null, the comparison is flipped onto the right operand with the
		/// sign inverted. Example: for null &gt; x where x.ProjectName is "A", x.CompareTo(null)
		/// compares "A" with null and is positive, so the result is false.
		/// </summary>
		public static bool operator >(Nomenclature obj1, Nomenclature obj2)
		{
			if ((object)obj1 == null && (object)obj2 == null)
			{
				return false;
			}
			if ((object)obj1 == null)
			{
				return obj2.CompareTo(obj1) < 0;
			}
			return obj1.CompareTo(obj2) > 0;
		}

		public static bool operator <(Nomenclature obj1, Nomenclature obj2)
		{
			if ((object)obj1 == null && (object)obj2 == null)
			{
				return false;
			}
			if ((object)obj1 == null)
			{
				return obj2.CompareTo(obj1) > 0;
			}
			return obj1.CompareTo(obj2) < 0;
		}

		/// <summary>
		/// Two nulls count as equal, so this operator and &lt;= return true for them, while &gt;
		/// and &lt; return false.
		/// </summary>
		public static bool operator >=(Nomenclature obj1, Nomenclature obj2)
		{
			if ((object)obj1 == null && (object)obj2 == null)
			{
				return true;
			}
			if ((object)obj1 == null)
			{
				return obj2.CompareTo(obj1) <= 0;
			}
			return obj1.CompareTo(obj2) >= 0;
		}

		public static bool operator <=(Nomenclature obj1, Nomenclature obj2)
		{
			if ((object)obj1 == null && (object)obj2 == null)
			{
				return true;
			}
			if ((object)obj1 == null)
			{
				return obj2.CompareTo(obj1) >= 0;
			}
			return obj1.CompareTo(obj2) <= 0;
		}
	}
}
