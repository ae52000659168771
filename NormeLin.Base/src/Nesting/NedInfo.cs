using System;
using System.Diagnostics;

namespace NormeLin.Base.Nesting {
	/// <summary>
	/// Builds the ON clause joining fabrication detail to nesting detail on fab id, piece id and
	/// layer number.
	/// </summary>
	public static class JoinCondition {
		/// <summary>
		/// The caller prefixes table aliases. The text expects fabdet and nestdet to be in scope.
		/// </summary>
		public static string GetJoinFabdetNestdet(bool withLanId = true) {
			string sJoinPart = "on (nestdet.fabid = fabdet.fabid and nestdet.pceid = fabdet.pceid and nestdet.nbrsym = fabdet.nflay) ";
			// When Param.bPhase is true, only the three id columns are matched.
			if ( ! ValvoNia.Base.Param.bPhase) {
				if (withLanId) {
					// When withLanId is false, rows in every language match, still restricted to
					// native rows.
					sJoinPart += " AND NESTDET.NESTING_LAN_ID = FABDET.NESTING_LAN_ID "; // le remplissage reste conditionné à la langue, mais les donnée stockée se basent sur la langue native.
				}
				sJoinPart += " and FABDET.IS_NATIF = 1 and NESTDET.IS_NATIF = 1 "; // on recherche l'uuid en implantation native
			}
			return sJoinPart; // comme le match se base sur l'uuid, on a pas besoin de matcher le matid, qli est plus susceptible d'etre conditionné à la langue
		}
	}
						

	/// <summary>
	/// Identifies one nesting detail by its id, material, workstation and piece.
	/// </summary>
	[DebuggerDisplay("NedId={this.NedId}, MaterialId={this.MaterialId}, WsId={this.WsId}, PceId={this.PceId}")]
	public class NedInfo : IEquatable<NedInfo>, ITabGenericIntIntIntFloat {
		int m_nedId;
		public int NedId {
			get { return m_nedId; }
			set { m_nedId = value; }
		}
		int m_matId;
		public int MaterialId {
			get { return m_matId; }
			set { m_matId = value; }
		}
		int m_wsId;
		public int WsId {
			get { return m_wsId; }
			set { m_wsId = value; }
		}
		int m_pceId;
		public int PceId {
			get { return m_pceId; }
			set { m_pceId = value; }
		}
		public NedInfo(int nedId, int matId, int wsId, int pceId) {
			NedId = nedId;
			MaterialId = matId;
			WsId = wsId;
			PceId = pceId;
		}

		/// <summary>
		/// Equality compares all four ids through the == operator, so two distinct instances with
		/// equal ids are equal.
		/// </summary>
		public bool Equals(NedInfo other) {
			return this == other;
		}

		public override bool Equals(object other) {
			return other is NedInfo && this == (other as NedInfo);
		}

		/// <summary>
		/// Every instance hashes to 0. Dictionaries and sets therefore compare each entry with
		/// Equals, which stays correct for mutable ids but grows linearly.
		/// </summary>
		public override int GetHashCode() {
			return 0;
		}

		public static bool operator ==(NedInfo left, NedInfo right) {
			// The casts to object avoid calling this operator again, which would recurse.
			if ((object)left == null && (object)right == null) {
				return true;
			}
			if ((object)left == null) {
				return false;
			}
			if ((object)right == null) {
				return false;
			}
			if (left.NedId == right.NedId
				&& left.PceId == right.PceId
				&& left.WsId == right.WsId
				&& left.MaterialId == right.MaterialId) {
				return true;
			}
			return false;
		}

		public static bool operator !=(NedInfo left, NedInfo right) {
			return !(left == right);
		}

		/// <summary>
		/// Exposes the ids through the generic int-int-int-float shape: nesting id, material and
		/// workstation as the ints, piece id as the float.
		/// </summary>
		public int? Int1 { get { return NedId; } }
		public int? Int2 { get { return MaterialId; } }
		public int? Int3 { get { return WsId; } }
		public double? Float { get { return PceId; } }
	}
}
