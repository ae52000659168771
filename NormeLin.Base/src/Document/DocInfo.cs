/*
 * Identifies a document by number, company id and revision. Instances compare equal when all three
 * values match, and the three values also fill the integer slots of ITabGenericIntIntIntFloat,
 * whose float slot stays null.
 */
using System;

using ValvoNia.Single;

namespace NormeLin.Base.Document
{
	[System.Diagnostics.DebuggerDisplay("DocNum={this.DocNum}, CompanyId={this.CompanyId}, Revision={this.Revision}")]
	public class DocInfo : IEquatable<DocInfo>, ITabGenericIntIntIntFloat
	{
		/// <summary>
		/// Revision defaults to -1 when omitted, so new DocInfo(5, 2) equals only another instance
		/// whose revision is also -1.
		/// </summary>
		public DocInfo(int docNum, int cpyId, int revision = -1)
		{
			this.DocNum = docNum;
			this.CompanyId = cpyId;
			this.Revision = revision;
		}

		public bool Equals(DocInfo other)
		{
			bool result;
			if (this == other)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public override bool Equals(object other)
		{
			return other is DocInfo && this == (DocInfo) other;
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Two nulls are equal and a single null is unequal; otherwise DocNum, CompanyId and
		/// Revision must all match, so (5, 2, 1) and (5, 2, -1) differ. Both Equals overloads route
		/// here.
		/// </summary>
		public static bool operator == (DocInfo left, DocInfo right)
		{
			if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
			{
				return true;
			}
			if (ReferenceEquals(left, null))
			{
				return false;
			}
			if (ReferenceEquals(right, null))
			{
				return false;
			}
			bool result;
			if (left.DocNum == right.DocNum && left.CompanyId == right.CompanyId && left.Revision == right.Revision)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		public static bool operator != (DocInfo left, DocInfo right)
		{
			return !(left == right);
		}

		public int DocNum { get; set; }

		public int CompanyId { get; set; }

		public int Revision { get; set; }

		public int? Int1 => this.DocNum;

		public int? Int2 => this.CompanyId;

		public int? Int3 => this.Revision;

		public double? Float => null;
	}
}
