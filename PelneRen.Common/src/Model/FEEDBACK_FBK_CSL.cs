/*
 * Holds one feedback record as a flat set of properties that are exchanged through data-contract
 * serialization, and compares two such records field by field. Every property carries
 * [DataMember], and IsEqual checks each of them, so any new property needs both the attribute and
 * its own clause in IsEqual to keep serialization and comparison in step. The class has no
 * constructor logic or validation, so every value arrives exactly as the caller or deserializer
 * sets it.
 */
using System;
using System.Runtime.Serialization;

namespace PelneRen.Common.Model
{
	/// <summary>
	/// The contract namespace "FeedbackCloud" is part of the serialized XML identity, so both ends
	/// of an exchange must use the same namespace for instances to deserialize. [Serializable]
	/// additionally lets formatters that work on fields, not on [DataMember], handle the
	/// auto-property backing fields.
	/// </summary>
	[DataContract(Namespace = "FeedbackCloud")]
	[Serializable]
	public class FEEDBACK_FBK_CSL
	{
		/// <summary>
		/// DataContractSerializer writes only members marked with [DataMember]; a property added
		/// without it would be silently dropped from the payload.
		/// </summary>
		[DataMember]
		public int TEN_ID { get; set; }
		[DataMember]
		public int PLM_CPY_ID { get; set; }
		/// <summary>
		/// Nullable members may deserialize as null when absent from the payload, while
		/// non-nullable ones such as TEN_ID fall back to their default of zero.
		/// </summary>
		[DataMember]
		public int? PLM_WS_ID { get; set; }
		[DataMember]
		public int PLM_FFC_ID { get; set; }
		[DataMember]
		public byte PLM_FFC_FLG { get; set; }
		[DataMember]
		public DateTime PLM_FFC_DAT_DEB { get; set; }
		[DataMember]
		public DateTime PLM_FFC_DAT_FIN { get; set; }
		[DataMember]
		public int PLM_FFC_DURATION { get; set; }
		[DataMember]
		public int PLM_FFC_DAT { get; set; }
		[DataMember]
		public int PLM_FFC_TIM { get; set; }
		[DataMember]
		public string PLM_FFC_OPE { get; set; }
		[DataMember]
		public string PLM_FFC_TYP { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT1 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT2 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT3 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT4 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT5 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT6 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT7 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT8 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT9 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT10 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT11 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT12 { get; set; }
		[DataMember]
		public string PLM_FFC_COM { get; set; }
		[DataMember]
		public string PLM_FFC_DWG { get; set; }
		[DataMember]
		public string PLM_FFC_RP { get; set; }
		[DataMember]
		public string PLM_FFC_RS { get; set; }
		[DataMember]
		public string PLM_FFC_PRF { get; set; }
		[DataMember]
		public string PLM_FFC_MAT { get; set; }
		[DataMember]
		public string PLM_FFC_TRT { get; set; }
		[DataMember]
		public string PLM_FFC_CAT { get; set; }
		[DataMember]
		public double? PLM_FFC_LEN { get; set; }
		[DataMember]
		public double? PLM_FFC_WDT { get; set; }
		[DataMember]
		public double? PLM_FFC_THK { get; set; }
		[DataMember]
		public string PLM_FFC_CNC { get; set; }
		[DataMember]
		public string PLM_FFC_MEF { get; set; }
		[DataMember]
		public int? PLM_FFC_PER { get; set; }
		[DataMember]
		public int? PLM_FFC_PUN { get; set; }
		[DataMember]
		public int? PLM_FFC_MAR { get; set; }
		[DataMember]
		public int? PLM_FFC_CUT { get; set; }
		[DataMember]
		public double? PLM_FFC_CHU { get; set; }
		[DataMember]
		public int? PLM_FFC_NBP { get; set; }
		[DataMember]
		public int? PLM_FFC_BON { get; set; }
		[DataMember]
		public double? PLM_FFC_PDS { get; set; }
		[DataMember]
		public double? PLM_FFC_SRF { get; set; }
		[DataMember]
		public string PLM_FFC_DES { get; set; }
		[DataMember]
		public string PLM_FFC_CBR { get; set; }
		[DataMember]
		public int? PLM_FFC_DATD { get; set; }
		[DataMember]
		public int? PLM_FFC_TIMD { get; set; }
		[DataMember]
		public double? PLM_FFC_NP0 { get; set; }
		[DataMember]
		public double? PLM_FFC_HGT { get; set; }
		[DataMember]
		public int? PLM_FFC_QI { get; set; }
		[DataMember]
		public int? PLM_FFC_NP { get; set; }
		[DataMember]
		public string PLM_FFC_NT { get; set; }
		[DataMember]
		public double? PLM_FFC_CUST { get; set; }
		[DataMember]
		public string PLM_FFC_NEST { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT13 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT14 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT15 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT16 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT17 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT18 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT19 { get; set; }
		[DataMember]
		public double? PLM_FFC_RMT20 { get; set; }
		[DataMember]
		public string PLM_FFC_CL { get; set; }
		[DataMember]
		public string PLM_FFC_FO { get; set; }
		[DataMember]
		public int? PLM_FFC_TYPE_G { get; set; }
		[DataMember]
		public double? PLM_FFC_TOT_MAN { get; set; }
		[DataMember]
		public double? PLM_FFC_ECR { get; set; }
		[DataMember]
		public byte? PLM_FFC_PL { get; set; }

		/// <summary>
		/// DATA_AGR is a non-nullable byte, so a missing value reads as 0 and compares equal to an
		/// explicit 0.
		/// </summary>
		[DataMember]
		public byte DATA_AGR { get; set; }

		/// <summary>
		/// IsEqual does not override Object.Equals or GetHashCode, so collections, dictionaries and
		/// the == operator still use reference equality; callers must call this method explicitly
		/// to get value comparison.
		/// </summary>
		public bool IsEqual(object obj)
		{
			// A null argument is never equal, so calling IsEqual(null) on an instance returns
			// false rather than throwing.
			if (obj == null)
			{
				return false;
			}

			// Exact runtime type match is required, so an instance of a derived class is never
			// equal to a base instance even when every shared property matches.
			if (this.GetType() != obj.GetType())
			{
				return false;
			}

			// The cast cannot fail here because the type check above has already proven obj is
			// exactly this type.
			var feedback = (FEEDBACK_FBK_CSL)obj;

			// The chain short-circuits on the first differing property. Strings compare by ordinal
			// content, so null and "" differ and case matters. Nullable values are lifted: two
			// nulls match, null against a value does not, for example PLM_FFC_PER null versus 0
			// returns false. DateTime compares ticks only, so equal instants with different Kind
			// match. A double holding NaN makes its != test true, so a record with NaN in any
			// double property is unequal even to itself.
			if (this.DATA_AGR != feedback.DATA_AGR
				|| this.TEN_ID != feedback.TEN_ID
				|| this.PLM_CPY_ID != feedback.PLM_CPY_ID
				|| this.PLM_FFC_BON != feedback.PLM_FFC_BON
				|| this.PLM_FFC_CAT != feedback.PLM_FFC_CAT
				|| this.PLM_FFC_CBR != feedback.PLM_FFC_CBR
				|| this.PLM_FFC_CHU != feedback.PLM_FFC_CHU
				|| this.PLM_FFC_CL != feedback.PLM_FFC_CL
				|| this.PLM_FFC_CNC != feedback.PLM_FFC_CNC
				|| this.PLM_FFC_COM != feedback.PLM_FFC_COM
				|| this.PLM_FFC_CUST != feedback.PLM_FFC_CUST
				|| this.PLM_FFC_CUT != feedback.PLM_FFC_CUT
				|| this.PLM_FFC_DAT != feedback.PLM_FFC_DAT
				|| this.PLM_FFC_DAT_DEB != feedback.PLM_FFC_DAT_DEB
				|| this.PLM_FFC_DAT_FIN != feedback.PLM_FFC_DAT_FIN
				|| this.PLM_FFC_DATD != feedback.PLM_FFC_DATD
				|| this.PLM_FFC_DES != feedback.PLM_FFC_DES
				|| this.PLM_FFC_DURATION != feedback.PLM_FFC_DURATION
				|| this.PLM_FFC_DWG != feedback.PLM_FFC_DWG
				|| this.PLM_FFC_ECR != feedback.PLM_FFC_ECR
				|| this.PLM_FFC_FLG != feedback.PLM_FFC_FLG
				|| this.PLM_FFC_FO != feedback.PLM_FFC_FO
				|| this.PLM_FFC_HGT != feedback.PLM_FFC_HGT
				|| this.PLM_FFC_ID != feedback.PLM_FFC_ID
				|| this.PLM_FFC_LEN != feedback.PLM_FFC_LEN
				|| this.PLM_FFC_MAR != feedback.PLM_FFC_MAR
				|| this.PLM_FFC_MAT != feedback.PLM_FFC_MAT
				|| this.PLM_FFC_MEF != feedback.PLM_FFC_MEF
				|| this.PLM_FFC_NBP != feedback.PLM_FFC_NBP
				|| this.PLM_FFC_NEST != feedback.PLM_FFC_NEST
				|| this.PLM_FFC_NP != feedback.PLM_FFC_NP
				|| this.PLM_FFC_NP0 != feedback.PLM_FFC_NP0
				|| this.PLM_FFC_NT != feedback.PLM_FFC_NT
				|| this.PLM_FFC_OPE != feedback.PLM_FFC_OPE
				|| this.PLM_FFC_PDS != feedback.PLM_FFC_PDS
				|| this.PLM_FFC_PER != feedback.PLM_FFC_PER
				|| this.PLM_FFC_PRF != feedback.PLM_FFC_PRF
				|| this.PLM_FFC_PUN != feedback.PLM_FFC_PUN
				|| this.PLM_FFC_QI != feedback.PLM_FFC_QI
				|| this.PLM_FFC_RMT1 != feedback.PLM_FFC_RMT1
				|| this.PLM_FFC_RMT10 != feedback.PLM_FFC_RMT10
				|| this.PLM_FFC_RMT11 != feedback.PLM_FFC_RMT11
				|| this.PLM_FFC_RMT12 != feedback.PLM_FFC_RMT12
				|| this.PLM_FFC_RMT13 != feedback.PLM_FFC_RMT13
				|| this.PLM_FFC_RMT14 != feedback.PLM_FFC_RMT14
				|| this.PLM_FFC_RMT15 != feedback.PLM_FFC_RMT15
				|| this.PLM_FFC_RMT16 != feedback.PLM_FFC_RMT16
				|| this.PLM_FFC_RMT17 != feedback.PLM_FFC_RMT17
				|| this.PLM_FFC_RMT18 != feedback.PLM_FFC_RMT18
				|| this.PLM_FFC_RMT19 != feedback.PLM_FFC_RMT19
				|| this.PLM_FFC_RMT2 != feedback.PLM_FFC_RMT2
				|| this.PLM_FFC_RMT20 != feedback.PLM_FFC_RMT20
				|| this.PLM_FFC_RMT3 != feedback.PLM_FFC_RMT3
				|| this.PLM_FFC_RMT4 != feedback.PLM_FFC_RMT4
				|| this.PLM_FFC_RMT5 != feedback.PLM_FFC_RMT5
				|| this.PLM_FFC_RMT6 != feedback.PLM_FFC_RMT6
				|| this.PLM_FFC_RMT7 != feedback.PLM_FFC_RMT7
				|| this.PLM_FFC_RMT8 != feedback.PLM_FFC_RMT8
				|| this.PLM_FFC_RMT9 != feedback.PLM_FFC_RMT9
				|| this.PLM_FFC_RP != feedback.PLM_FFC_RP
				|| this.PLM_FFC_RS != feedback.PLM_FFC_RS
				|| this.PLM_FFC_SRF != feedback.PLM_FFC_SRF
				|| this.PLM_FFC_THK != feedback.PLM_FFC_THK
				|| this.PLM_FFC_TIM != feedback.PLM_FFC_TIM
				|| this.PLM_FFC_TIMD != feedback.PLM_FFC_TIMD
				|| this.PLM_FFC_TOT_MAN != feedback.PLM_FFC_TOT_MAN
				|| this.PLM_FFC_TRT != feedback.PLM_FFC_TRT
				|| this.PLM_FFC_TYP != feedback.PLM_FFC_TYP
				|| this.PLM_FFC_TYPE_G != feedback.PLM_FFC_TYPE_G
				|| this.PLM_FFC_WDT != feedback.PLM_FFC_WDT
				|| this.PLM_WS_ID != feedback.PLM_WS_ID
				|| this.PLM_FFC_PL != feedback.PLM_FFC_PL)
			{
				// Reached as soon as any single property differs; the remaining clauses are not
				// evaluated.
				return false;
			}

			// Reached only when every listed property matched.
			return true;
		}
	}

}
