/*
 * Stores the inspection, process and reference-text values of one weld's tail, along with a link
 * to the owning AssemblyWeld, and turns them into symbol text. Instances compare by value over
 * inspection, process and reference text only. Process text is looked up in a table rebuilt on
 * every call from the AssemblyWeldProcess values, which yields either an AWS-style name or an ISO
 * code depending on the representation mode. Inspection text is simply the enum member name.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.WeldingSymbol;

namespace ValvoNia.Cad.Cam3D.Toolings
{
	/// <summary>
	/// Value-compared tail data; Clone goes through the copy constructor, so both produce the same
	/// field set.
	/// </summary>
	public class AssemblyWeldTail : ICloneable , IEquatable<AssemblyWeldTail> {
		/// <summary>
		/// Weld is the only field that refers to another object; the other three are plain values
		/// that drive equality and code output.
		/// </summary>
		private AssemblyWeldNdtInspection ndtInspection;
		private AssemblyWeldProcess process;
		private string referenceText;
		private AssemblyWeld weld;
		public AssemblyWeldNdtInspection NdtInspection {
			get { return ndtInspection; }
			set { ndtInspection = value; }
		}

		public AssemblyWeldProcess Process {
			get { return process; }
			set { process = value; }
		}

		public string ReferenceText {
			get { return referenceText; }
			set { referenceText = value; }
		}

		public AssemblyWeld Weld {
			get { return weld; }
			set { weld = value; }
		}

		/// <summary>
		/// A fresh tail starts with no inspection, no process and empty reference text, so code
		/// lookups on it return empty strings until values are set.
		/// </summary>
		public AssemblyWeldTail(AssemblyWeld weld) {
			ndtInspection = AssemblyWeldNdtInspection.None;
			this.weld = weld;
			referenceText = string.Empty;
			process = AssemblyWeldProcess.None;
		}

		/// <summary>
		/// Copies inspection, process and reference text only; Weld is not part of the copy and
		/// stays null on the new instance.
		/// </summary>
		public AssemblyWeldTail(AssemblyWeldTail clone) {
			ndtInspection = clone.NdtInspection;
			process = clone.Process;
			// A null ReferenceText on the source becomes an empty string, so a copy never carries
			// null text.
			if (clone.ReferenceText != null)
				referenceText = (string) clone.ReferenceText.Clone();
			else referenceText = string.Empty;
		}

		#region ICloneable Members

		public object Clone() {
			return new AssemblyWeldTail(this);
		}

		#endregion

		/// <summary>
		/// The casts to object keep these null checks from calling this operator again and
		/// recursing.
		/// </summary>
		public static bool operator ==(AssemblyWeldTail left, AssemblyWeldTail right) {
			if ((object) left == null && (object) right == null) return true;
			if ((object) left == null || (object) right == null) return false;
			// Weld is not compared, so two tails on different welds with the same three values are
			// equal.
			if (left.NdtInspection == right.NdtInspection && left.Process == right.Process &&
			    left.ReferenceText == right.ReferenceText) return true;
			return false;
		}

		public static bool operator !=(AssemblyWeldTail left, AssemblyWeldTail right) {
			return !(left == right);
		}

		#region IEquatable<AssemblyWeldTail> Members

		/// <summary>
		/// Delegates to the == operator, so a null argument yields false here.
		/// </summary>
		public bool Equals(AssemblyWeldTail other) {
			return this == other;
		}

		/// <summary>
		/// Any non-AssemblyWeldTail argument, including null, returns false before the cast is
		/// attempted.
		/// </summary>
		public override bool Equals(object other) {
			return other is AssemblyWeldTail && this == (AssemblyWeldTail) other;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Instance shortcut that passes this tail's current process to the static lookup.
		/// </summary>
		public string GetProcessCode(WeldingSymbolRepresentationMode mode) {
			return GetProcessCode(mode, process);
		}

		/// <summary>
		/// Instance shortcut that passes this tail's current inspection to the static lookup.
		/// </summary>
		public string GetNDTInspectectionCode() {
			return GetNDTInspectectionCode(ndtInspection);
		}

		/// <summary>
		/// Returns empty for None, for a process with no table entry, and for any mode other than
		/// AWS24 or ISO2553.
		/// </summary>
		public static string GetProcessCode(WeldingSymbolRepresentationMode mode, AssemblyWeldProcess process) {
			if (process != AssemblyWeldProcess.None) {
				// The table is built anew on each call, so each lookup pays for a full pass over
				// the enum.
				Dictionary<AssemblyWeldProcess, Tuple<string, string>> dict = GetProcessCodeDict();
				if (dict != null && dict.Count > 0) {
					if (dict.ContainsKey(process)) {
						// Item1 serves AWS24 and Item2 serves ISO2553; for SMAW, AWS24 gives
						// "SMAW" and ISO2553 gives "111".
						if (mode == WeldingSymbolRepresentationMode.AWS24)
							return dict[process].Item1;
						if (mode == WeldingSymbolRepresentationMode.ISO2553)
							return dict[process].Item2;
					}
				}
			}
			// The single fallback for every unmatched case, so callers get an empty string and
			// never null.
			return string.Empty;
		}

		/// <summary>
		/// Builds a map from each process to a pair of texts: the enum member name first, then the
		/// ISO code.
		/// </summary>
		private static Dictionary<AssemblyWeldProcess, Tuple<string, string>> GetProcessCodeDict() {
			Dictionary<AssemblyWeldProcess, Tuple<string, string>> dict = new Dictionary<AssemblyWeldProcess, Tuple<string, string>>();
			// Only members matched by a case below get an entry; None and any other member are
			// left out, so the lookup treats them as having no code.
			foreach (object obj in Enum.GetValues(typeof (AssemblyWeldProcess))) {
				AssemblyWeldProcess process = (AssemblyWeldProcess) obj;
				switch (process) {
					case AssemblyWeldProcess.SMAW:
						// Item1 is always the member's own name from Enum.GetName, so the AWS text
						// follows the enum spelling.
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), "111"));
						break;
					case AssemblyWeldProcess.BMAW:
						// For this and the following cases the ISO text comes from jm.fwd with a
						// per-process number, instead of a literal as for SMAW and SAW.
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54190)));
						break;
					case AssemblyWeldProcess.SAW:
						// SAW maps to the literal ISO code "120".
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), "120"));
						break;
					case AssemblyWeldProcess.GMAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54206)));
						break;
					case AssemblyWeldProcess.FCAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54194)));
						break;
					case AssemblyWeldProcess.GTAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54222)));
						break;
					case AssemblyWeldProcess.AHW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54210)));
						break;
					case AssemblyWeldProcess.PAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54214)));
						break;
					case AssemblyWeldProcess.CAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54233)));
						break;
					case AssemblyWeldProcess.MIAB:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54229)));
						break;
					case AssemblyWeldProcess.RSW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54249)));
						break;
					case AssemblyWeldProcess.RSEW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54254)));
						break;
					case AssemblyWeldProcess.PW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54265)));
						break;
					case AssemblyWeldProcess.FW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54268)));
						break;
					case AssemblyWeldProcess.UW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54271)));
						break;
					case AssemblyWeldProcess.OAW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54258)));
						break;
					case AssemblyWeldProcess.OHW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54262)));
						break;
					case AssemblyWeldProcess.USW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54026)));
						break;
					case AssemblyWeldProcess.FRW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54029)));
						break;
					case AssemblyWeldProcess.FOW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54016)));
						break;
					case AssemblyWeldProcess.EXW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54043)));
						break;
					case AssemblyWeldProcess.DFW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54047)));
						break;
					case AssemblyWeldProcess.HPW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54034)));
						break;
					case AssemblyWeldProcess.CW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54037)));
						break;
					case AssemblyWeldProcess.EBW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54056)));
						break;
					case AssemblyWeldProcess.LBW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54060)));
						break;
					case AssemblyWeldProcess.TW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54048)));
						break;
					case AssemblyWeldProcess.ESW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54051)));
						break;
					case AssemblyWeldProcess.EGW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54077)));
						break;
					case AssemblyWeldProcess.IW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54138)));
						break;
					case AssemblyWeldProcess.PEW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54141)));
						break;
					case AssemblyWeldProcess.SW:
						dict.Add(process, new Tuple<string, string>(Enum.GetName(typeof (AssemblyWeldProcess), process), jm.fwd(54128)));
						break;
				}
			}
			// Each call returns a new dictionary, so callers may change it without affecting later
			// lookups.
			return dict;
		}

		/// <summary>
		/// Returns the enum member name for any inspection other than None, which maps to an empty
		/// string.
		/// </summary>
		public static string GetNDTInspectectionCode(AssemblyWeldNdtInspection ndtInspection) {
			if (ndtInspection != AssemblyWeldNdtInspection.None) return Enum.GetName(typeof (AssemblyWeldNdtInspection), ndtInspection);
			return String.Empty;
		}
	}

}
