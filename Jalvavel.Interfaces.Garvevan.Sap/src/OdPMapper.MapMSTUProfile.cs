/*
 * Turns SAP characteristic collections for MSTU items into a tube profile (SpProfile) and a
 * material grade (SpMaterial). Each mapper walks the characteristics, parses each Atnam into
 * SapMSTUProfileCharacteristic and skips names that do not parse. It keeps only the recognised
 * entries, as typed fields and as copied SpCharacteristic entries, and then builds a display name
 * from those fields. Filters4MSTUProfile reads MS_SPESS_TU strings for one row id from a metadata
 * table, and the instance lists hold mapped results.
 */
using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Globalization;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;
using NormeLin.Plm.MetaData;
using NormeLin.Plm.Part;

namespace Jalvavel.Interfaces.Garvevan.Sap {
	internal partial class OdPMapper : IDisposable {
		/// <summary>
		/// Builds the profile in two passes: the loop fills Cat, H, B, R and A, and the steps after
		/// it derive the completeness flag, the section type and the name from those values.
		/// </summary>
		private static SpProfile MapMSTUProfile(DataServiceCollection<Char> b) {
			SpProfile profile = new SpProfile {
				ProfileClass = SapProfileClass.MSTU
			};
			foreach (Char c in b) {
				SapMSTUProfileCharacteristic msRoCharName = SapMSTUProfileCharacteristic.Unknown;
				if (!Enum.TryParse(c.Atnam, out msRoCharName)) {
					continue;
				}
				// The flag is set true only in the default case, so only the five geometry
				// characteristics are copied into Characteristics and any other parsed name is
				// dropped.
				bool alreadyAdded = false;
				switch (msRoCharName) {
					case SapMSTUProfileCharacteristic.MS_PROFILO_TU:
						profile.Cat = c.StringValue;
						break;
					case SapMSTUProfileCharacteristic.MS_DMAG_TU:
						profile.H = c.DoublelValue;
						break;
					case SapMSTUProfileCharacteristic.MS_DMIN_TU:
						profile.B = c.DoublelValue;
						break;
					case SapMSTUProfileCharacteristic.MS_RC:
						profile.R = c.DoublelValue;
						break;
					case SapMSTUProfileCharacteristic.MS_SPESS_TU:
						profile.A = c.DoublelValue;
						break;
					default:
						alreadyAdded = true;
						break;
				}
				if (!alreadyAdded)
					profile.Characteristics.Add(new SpCharacteristic(c));
			}
			// Only Cat, H and A are required; B and R may stay at zero without making the profile
			// incomplete.
			profile.IsComplete = !string.IsNullOrWhiteSpace(profile.Cat) && profile.H > 0 && profile.A > 0;
			string sectionName = string.Empty;
			// The category picks the branch, and a category in none of the three sets leaves
			// sectionName empty and the section types unset.
			if (Constants.SapMSTUrShaped.Contains(profile.Cat)) {
				sectionName = Param.RoundTubesPrefix;
				profile.SectionType = SectionType.Pipe;
				profile.SectionSubType = SectionSubType.CenterLineRadius;
			}
			else if (Constants.SapMSTUsShaped.Contains(profile.Cat)) {
				sectionName = Param.RectangularTubesPrefix;
				// A missing smaller dimension means a square tube, so B takes H; for example, H=40
				// and B=0 give B=40 and the square prefix.
				if (profile.B <= 0) {
					sectionName = Param.SquareTubesPrefix;
					profile.B = profile.H;
				}
				profile.SectionType = SectionType.RectangularTube;
				profile.SectionSubType = SectionSubType.CenterLineRadius;
			}
			else if (Constants.SapMSTUoShaped.Contains(profile.Cat)) {
				sectionName = Param.RectangularTubesPrefix;
				profile.SectionType = SectionType.RectangularTube;
				profile.SectionSubType = SectionSubType.CenterLineRadius;
				// The radius is derived here and replaces any MS_RC value; for example, B=60 and
				// A=3 give R=27.
				profile.R = profile.B / 2 - profile.A;
			}

			// The name is prefix, Cat, then ⌀H, ⌀B only when B>0, and ⌀A, with G formatting in the
			// current culture; for example, H=40, B=20 and A=2 give "…⌀40⌀20⌀2".
			if (profile.IsComplete)
				profile.Name = string.Format(@"{0}{1}⌀{2:G}", sectionName, profile.Cat, profile.H) + (profile.B > 0 ? string.Format(@"⌀{0:G}", profile.B) : "") + string.Format(@"⌀{0:G}", profile.A);
			else
				profile.Name = @"??????Profilo Incompleto??????";
			return profile;
		}

		/// <summary>
		/// Maps quality, finish, forming and resilience, then composes Name as the base grade, the
		/// resilience suffix, the forming text and "/finish", in that order.
		/// </summary>
		private static SpMaterial MapMSTUGrade(DataServiceCollection<Char> b) {
			SpMaterial material = new SpMaterial {
				ProfileClass = SapProfileClass.MSTU
			};
			foreach (Char c in b) {
				SapMSTUProfileCharacteristic msRoCharName = SapMSTUProfileCharacteristic.Unknown;
				if (!Enum.TryParse(c.Atnam, out msRoCharName)) {
					continue;
				}
				bool alreadyAdded = false;
				switch (msRoCharName) {
					case SapMSTUProfileCharacteristic.MS_QUALITA_TU:
						material.Quality = c.StringValue;
						// Atnam is rewritten on the input item itself before the copy is made, so
						// both the collection and the stored SpCharacteristic carry the shared
						// name.
						c.Atnam = SapSharedMaterialCharacteristicsName.MS_QUALITA_.ToString();
						break;
					case SapMSTUProfileCharacteristic.MS_FORNIT_TU:
						material.Finish = c.StringValue;
						// An empty finish is not stored as a characteristic, though the Finish
						// field still holds the empty value.
						if (!string.IsNullOrWhiteSpace(material.Finish))
							c.Atnam = SapSharedMaterialCharacteristicsName.MS_FORNIT_.ToString();
						else
							alreadyAdded = true;
						break;
					case SapMSTUProfileCharacteristic.MS_FORMAT_TU:
						material.Forming = c.StringValue;
						c.Atnam = SapSharedMaterialCharacteristicsName.MS_FORMAT_.ToString();
						break;
					case SapMSTUProfileCharacteristic.MS_RESIL_TU:
						material.Resilience = c.StringValue;
						c.Atnam = SapSharedMaterialCharacteristicsName.MS_RESIL_.ToString();
						break;
					default:
						alreadyAdded = true;
						break;
				}
				if (!alreadyAdded)
					material.Characteristics.Add(new SpCharacteristic(c));
			}

			string nameResult = material.Quality;

			// A quality with no matching case leaves Name unset, so the later += steps start from
			// null, which C# concatenation treats as empty.
			switch (nameResult) {
				case Constants.SapAcrQ235:
					material.Name = @"ACR Q235";
					break;
				case Constants.SapCorQPD245:
					material.Name = @"COR Q.PD 245";
					break;
				case Constants.SapCor355:
					material.Name = @"COR 355";
					break;
				case Constants.SapC45:
					material.Name = @"C45";
					break;
				case Constants.SapQ550:
					material.Name = @"Q550";
					break;
				case Constants.SapS235:
					material.Name = @"S235";
					break;
				case Constants.SapS275:
					material.Name = @"S275";
					break;
				case Constants.SapS355:
					material.Name = @"S355";
					break;
				case Constants.SapS460:
					material.Name = @"S460";
					break;
			}

			// "-" replaces the whole name instead of appending, yet the forming and finish steps
			// below still append to that replacement.
			switch (material.Resilience) {
				case "W":
					material.Name += @"W";
					break;
				case "Z":
					material.Name += @"Z";
					break;
				case "M":
					material.Name += @"M";
					break;
				case "NW":
					material.Name += @"NW";
					break;
				case "WR":
					material.Name += @"WR";
					break;
				case "KWR":
					material.Name += @"KWR";
					break;
				case "KW":
					material.Name += @"KW";
					break;
				case "K1":
					material.Name += @"K1";
					break;
				case "K2":
					material.Name += @"K2";
					break;
				case "2J":
					material.Name += @"2J";
					break;
				case "0J":
					material.Name += @"0J";
					break;
				case "GJ1":
					material.Name += @"GJ1";
					break;
				case "GJ2":
					material.Name += @"GJ2";
					break;
				case "KJ2":
					material.Name += @"KJ2";
					break;
				case "KJ3":
					material.Name += @"KJ3";
					break;
				case "KJ4":
					material.Name += @"KJ4";
					break;
				case "0":
					material.Name += @"0";
					break;
				case "R":
					material.Name += @"R";
					break;
				case "-":
					material.Name = @"??????Resilenza Non Mappata??????";
					break;
				default:
					break;
			}

			switch (material.Forming) {
				// This forming is appended only when a finish is present, while the other two
				// listed formings are always appended.
				case Constants.SapLaminatoACaldo:
					if (!string.IsNullOrWhiteSpace(material.Finish))
						material.Name += material.Forming;
					break;
				case Constants.SapTondo:
					material.Name += material.Forming;
					break;
				case Constants.SapPiattino:
					material.Name += material.Forming;
					break;
				default:
					break;
			}

			// The finish is appended last after a slash; for example, a name "S355" with finish
			// "X" becomes "S355/X".
			if (!string.IsNullOrWhiteSpace(material.Finish)) {
				material.Name += @"/" + material.Finish;
			}
			return material;
		}

		/// <summary>
		/// I filtri sono derivati dagli attributi delle righe dello spreadsheet SAP
		/// </summary>
		internal static List<string> Filters4MSTUProfile(MetaData_Table profileMetadataTable, int prfId) {
			NumberFormatInfo commaDec = new NumberFormatInfo();
			commaDec.NumberDecimalSeparator = @",";
			// Rows are matched by row id and by the MS_SPESS_TU code, and their short strings are
			// returned unparsed; the comma-decimal format above is not used.
			return (from m in profileMetadataTable
				where m.MDT_ROW_ID.ToInt32(0) == prfId && m.MDT_CODE.ToString() == SapMSTUProfileCharacteristic.MS_SPESS_TU.ToString()
				select m.MDT_C.ToString()).ToList();
		}

		/// <summary>
		/// These per-instance lists start empty with each mapper.
		/// </summary>
		private List<SpProfile> allProfiles = new List<SpProfile>();
		private List<SpMaterial> allGrades = new List<SpMaterial>();
		private List<SpTreatment> allTreatments = new List<SpTreatment>();
		private List<SpCustomer> allCustomers = new List<SpCustomer>();
	}
}
