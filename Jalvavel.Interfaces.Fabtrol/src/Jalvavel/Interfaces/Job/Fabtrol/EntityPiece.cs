/*
 * Holds one fabrication part record, with name fields such as Affaire, Assemblage, Drawing and
 * Piece, bar and nesting data, and numeric ids for project, drawing, assembly and part. Identity
 * rests on two layers: a non-blank UniqueKey on both sides decides equality alone, otherwise the
 * four ids ProjectId, DrawingId, AssemblyId and PartId must all match. IsValid checks that those
 * four ids are set, and IsSame compares only the four names. AllProperties flattens most fields
 * into one delimited string, and ToString builds a display name from the four name fields.
 */
using System;
using ValvoNia.Base.Extensions;
using System.Diagnostics;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Job.Fabtrol
{
	/// <summary>
	/// The debugger view shows the name fields and the quantities. Equality and hashing use only
	/// UniqueKey and the numeric ids, never these names.
	/// </summary>
	[DebuggerDisplay("Affaire={this.Affaire}, Assemblage={this.Assemblage}, Drawing={this.Drawing}, Piece={this.Piece}, Quan={this.Quan}, Nestbar={this.Nestbar}")]
	public class EntityPiece : IEquatable<EntityPiece>
	{
		/// <summary>
		/// A non-blank UniqueKey on both operands overrides the id comparison in operator ==. The
		/// constructor does not set it, so it starts null and id comparison applies until a key is
		/// assigned.
		/// </summary>
		private string uniqueKey;

		/// <summary>
		/// Backing store for Barlen; the field name differs from the property name.
		/// </summary>
		private string length;

		private string barquan;

		private string quan;

		private string linear;

		private string piece;

		private string profile_type;

		private string dim;

		private string metric;

		private string notes;

		private string drawing;

		private string heatcert;

		private string ponumber;

		private string ponote;

		private string gradename;

		private string sc;

		private string sp;

		private string sl;

		private string nestid;

		private string affaireKey;

		private string affaire;

		private string projname;

		private string barunique;

		private string barnumber;

		private string nestbar;

		private string remnt;

		private string nestname;

		private string pph_name;

		private string lot_name;

		/// <summary>
		/// The constructor sets this to -1, so it reads as unset like the ids below, even though
		/// its declaration has no initializer.
		/// </summary>
		private int nuance_id;

		private string assemblage;

		private string profil;

		private string area;

		private string phase;

		/// <summary>
		/// Each id starts at -1 as an "unset" value. IsValid treats any value of 0 or less as
		/// missing, and a value of -1 on both sides still compares as equal in IsSimilarPrivate.
		/// </summary>
		private int profil_id = -1;

		private int projectId = -1;

		private int drawingId = -1;

		private int assemblyId = -1;

		private int partId = -1;

		private int fasId = -1;

		private int jobId = -1;

		private int lanId = -1;

		/// <summary>
		/// Unlike the -1 ids, this and NED_ID start at 0 because no initializer or constructor step
		/// sets them. Neither takes part in equality, hashing or AllProperties.
		/// </summary>
		public int wsId
		{
			get;
			set;
		}

		public int NED_ID
		{
			get;
			set;
		}

		/// <summary>
		/// Joins 35 values in a fixed order, separated by the string returned by
		/// SolutionMaterialBarMemberPartLength.oe(33217). String fields go through
		/// ObjectExtensions.ToString with an empty default. Int ids use ToString with an empty
		/// format, which yields plain digits, so an unset id appears as "-1". UniqueKey, Ponumber,
		/// Lot_name, FasId, JobId, LanId, wsId and NED_ID are not part of it. Consumers that split
		/// the result depend on this order.
		/// </summary>
		public string AllProperties => 
			ObjectExtensions.ToString(Affaire, string.Empty) +
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Area, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Assemblage, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ AssemblyId.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Barlen, string.Empty) +
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Barnumber, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Barquan, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Barunique, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Dim, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Drawing, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ DrawingId.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Gradename, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Heatcert, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Linear, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Metric, string.Empty) +
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Nestbar, string.Empty) +
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Nestid, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Nestname, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Notes, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ Nuance_Id.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ PartId.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Phase, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Piece, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Ponote, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Pph_name, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Profil, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ Profil_Id.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Profile_type, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ProjectId.ToString(string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Projname, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Quan, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(Remnt, string.Empty) +
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(SC, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(SL, string.Empty) + 
SolutionMaterialBarMemberPartLength.oe(33217)+ ObjectExtensions.ToString(SP, string.Empty);

		public string UniqueKey
		{
			get
			{
				return uniqueKey;
			}
			set
			{
				uniqueKey = value;
			}
		}

		public string Barlen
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

		public string Barquan
		{
			get
			{
				return barquan;
			}
			set
			{
				barquan = value;
			}
		}

		public string Quan
		{
			get
			{
				return quan;
			}
			set
			{
				quan = value;
			}
		}

		public string Linear
		{
			get
			{
				return linear;
			}
			set
			{
				linear = value;
			}
		}

		public string Piece
		{
			get
			{
				return piece;
			}
			set
			{
				piece = value;
			}
		}

		public string Profile_type
		{
			get
			{
				return profile_type;
			}
			set
			{
				profile_type = value;
			}
		}

		public string Dim
		{
			get
			{
				return dim;
			}
			set
			{
				dim = value;
			}
		}

		public string Metric
		{
			get
			{
				return metric;
			}
			set
			{
				metric = value;
			}
		}

		public string Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes = value;
			}
		}

		public string Affaire
		{
			get
			{
				return affaire;
			}
			set
			{
				affaire = value;
			}
		}

		public string Projname
		{
			get
			{
				return projname;
			}
			set
			{
				projname = value;
			}
		}

		public string Heatcert
		{
			get
			{
				return heatcert;
			}
			set
			{
				heatcert = value;
			}
		}

		public string Ponumber
		{
			get
			{
				return ponumber;
			}
			set
			{
				ponumber = value;
			}
		}

		public string Ponote
		{
			get
			{
				return ponote;
			}
			set
			{
				ponote = value;
			}
		}

		public string Gradename
		{
			get
			{
				return gradename;
			}
			set
			{
				gradename = value;
			}
		}

		public string SC
		{
			get
			{
				return sc;
			}
			set
			{
				sc = value;
			}
		}

		public string SP
		{
			get
			{
				return sp;
			}
			set
			{
				sp = value;
			}
		}

		public string SL
		{
			get
			{
				return sl;
			}
			set
			{
				sl = value;
			}
		}

		public string Remnt
		{
			get
			{
				return remnt;
			}
			set
			{
				remnt = value;
			}
		}

		public string Pph_name
		{
			get
			{
				return pph_name;
			}
			set
			{
				pph_name = value;
			}
		}

		public string Lot_name
		{
			get
			{
				return lot_name;
			}
			set
			{
				lot_name = value;
			}
		}

		public string Nestname
		{
			get
			{
				return nestname;
			}
			set
			{
				nestname = value;
			}
		}

		public string Nestbar
		{
			get
			{
				return nestbar;
			}
			set
			{
				nestbar = value;
			}
		}

		public string Nestid
		{
			get
			{
				return nestid;
			}
			set
			{
				nestid = value;
			}
		}

		public string Barunique
		{
			get
			{
				return barunique;
			}
			set
			{
				barunique = value;
			}
		}

		public string Barnumber
		{
			get
			{
				return barnumber;
			}
			set
			{
				barnumber = value;
			}
		}

		public int Nuance_Id
		{
			get
			{
				return nuance_id;
			}
			set
			{
				nuance_id = value;
			}
		}

		public int Profil_Id
		{
			get
			{
				return profil_id;
			}
			set
			{
				profil_id = value;
			}
		}

		public string Assemblage
		{
			get
			{
				return assemblage;
			}
			set
			{
				assemblage = value;
			}
		}

		public string Profil
		{
			get
			{
				return profil;
			}
			set
			{
				profil = value;
			}
		}

		public string Area
		{
			get
			{
				return area;
			}
			set
			{
				area = value;
			}
		}

		public string Phase
		{
			get
			{
				return phase;
			}
			set
			{
				phase = value;
			}
		}

		public string Drawing
		{
			get
			{
				return drawing;
			}
			set
			{
				drawing = value;
			}
		}

		public int ProjectId
		{
			get
			{
				return projectId;
			}
			set
			{
				projectId = value;
			}
		}

		public int DrawingId
		{
			get
			{
				return drawingId;
			}
			set
			{
				drawingId = value;
			}
		}

		public int AssemblyId
		{
			get
			{
				return assemblyId;
			}
			set
			{
				assemblyId = value;
			}
		}

		public int PartId
		{
			get
			{
				return partId;
			}
			set
			{
				partId = value;
			}
		}

		public int FasId
		{
			get
			{
				return fasId;
			}
			set
			{
				fasId = value;
			}
		}

		public int JobId
		{
			get
			{
				return jobId;
			}
			set
			{
				jobId = value;
			}
		}

		public int LanId
		{
			get
			{
				return lanId;
			}
			set
			{
				lanId = value;
			}
		}

		/// <summary>
		/// Gives every string field except uniqueKey and ponote an empty string, so most name
		/// comparisons such as IsSame see "" rather than null on a new instance. Nuance_Id and
		/// Profil_Id are set to -1.
		/// </summary>
		public EntityPiece()
		{
			length = string.Empty;
			barquan = string.Empty;
			quan = string.Empty;
			linear = string.Empty;
			piece = string.Empty;
			profile_type = string.Empty;
			dim = string.Empty;
			metric = string.Empty;
			notes = string.Empty;
			drawing = string.Empty;
			heatcert = string.Empty;
			ponumber = string.Empty;
			gradename = string.Empty;
			sc = string.Empty;
			sp = string.Empty;
			sl = string.Empty;
			nestid = string.Empty;
			affaireKey = string.Empty;
			affaire = string.Empty;
			projname = string.Empty;
			nestbar = string.Empty;
			remnt = string.Empty;
			barunique = string.Empty;
			nestname = string.Empty;
			pph_name = string.Empty;
			lot_name = string.Empty;
			nuance_id = -1;
			profil_id = -1;
			assemblage = string.Empty;
			profil = string.Empty;
			area = string.Empty;
			phase = string.Empty;
		}

		/// <summary>
		/// True only when ProjectId, DrawingId, AssemblyId and PartId are all positive. For
		/// example, project 5, drawing 0, assembly 3 and part 9 returns false at the drawing check.
		/// A new instance with all ids at -1 is invalid.
		/// </summary>
		public bool IsValid()
		{
			if (projectId > 0)
			{
				if (drawingId <= 0)
				{
					return false;
				}
				if (assemblyId <= 0)
				{
					return false;
				}
				return partId > 0;
			}
			return false;
		}

		/// <summary>
		/// Compares only the four ids and ignores UniqueKey. other must be non-null, because
		/// IsSimilarPrivate reads its properties directly.
		/// </summary>
		public bool IsSimilar(EntityPiece other)
		{
			return IsSimilarPrivate(this, other);
		}

		/// <summary>
		/// Delegates to operator ==, so null, key and id handling are the same as for that
		/// operator.
		/// </summary>
		public bool Equals(EntityPiece other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			if (!(other is EntityPiece))
			{
				return false;
			}
			return this == (EntityPiece)other;
		}

		/// <summary>
		/// Hashes the key when one is present, otherwise XORs the four id hashes. Because XOR is
		/// symmetric, swapping two id values, for example drawing 2 with assembly 3, gives the same
		/// hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (!string.IsNullOrWhiteSpace(UniqueKey))
			{
				return UniqueKey.GetHashCode();
			}
			return ProjectId.GetHashCode() ^ DrawingId.GetHashCode() ^ AssemblyId.GetHashCode() ^ PartId.GetHashCode();
		}

		/// <summary>
		/// Two nulls are equal, and null against an instance is unequal. When both operands have
		/// non-blank keys, an ordinal key comparison decides and the ids are ignored. If either key
		/// is blank, the result falls back to the id comparison. So two fresh instances, both with
		/// no key and all ids at -1, compare equal.
		/// </summary>
		public static bool operator ==(EntityPiece left, EntityPiece right)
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
			if (!string.IsNullOrWhiteSpace(left.UniqueKey) && !string.IsNullOrWhiteSpace(right.UniqueKey))
			{
				return left.UniqueKey == right.UniqueKey;
			}
			if (IsSimilarPrivate(left, right))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks the ids in order: project, drawing, assembly, then part. A mismatch returns false
		/// at the first differing id. Neither argument may be null.
		/// </summary>
		private static bool IsSimilarPrivate(EntityPiece c, EntityPiece e)
		{
			if (c.ProjectId == e.ProjectId)
			{
				if (c.DrawingId != e.DrawingId)
				{
					return false;
				}
				if (c.AssemblyId != e.AssemblyId)
				{
					return false;
				}
				return c.PartId == e.PartId;
			}
			return false;
		}

		/// <summary>
		/// Compares Affaire, Drawing, Assemblage and Piece with case-sensitive ordinal string
		/// equality and ignores all ids and keys. Both arguments must be non-null, since their
		/// properties are read without a check.
		/// </summary>
		public static bool IsSame(EntityPiece left, EntityPiece right)
		{
			if (left.Affaire == right.Affaire && left.Drawing == right.Drawing && left.Assemblage == right.Assemblage)
			{
				return left.Piece == right.Piece;
			}
			return false;
		}

		/// <summary>
		/// Defined as the negation of ==, so it inherits the key-first, then-id rules.
		/// </summary>
		public static bool operator !=(EntityPiece left, EntityPiece right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Passes the same four name fields that IsSame compares, in the order Affaire, Drawing,
		/// Assemblage, Piece.
		/// </summary>
		public override string ToString()
		{
			return StringFunctions.GetPartDisplayName(Affaire, Drawing, Assemblage, Piece);
		}
	}
}
