/*
 * Builds a fixed catalogue of DonneesTypes entries as a List subclass filled by one static
 * factory. GetList creates a new list on each call and adds entries in a set order, grouped by
 * Nomenclature.Types: Affaire, then Plan, then Assemblage, then Piece. Each entry pairs a number
 * with a key made of "CLE" and that same number, a label, a format name and its group. Labels are
 * translated while GetList runs, and one Plan entry depends on a parameter read at that moment, so
 * two calls can return different lists.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
	/// <summary>
	/// The class adds no state of its own, so callers use the List API directly, and index
	/// positions follow the insertion order in GetList.
	/// </summary>
	public class DonneesTypesList: List<DonneesTypes>
	{
		/// <summary>
		/// Creates an empty list; entries come only from GetList or from the caller's own Add
		/// calls.
		/// </summary>
		public DonneesTypesList (): base ()
		{
		}
		
		/// <summary>
		/// Returns a new list on every call, so a caller can modify it without affecting later
		/// calls. Without the optional entry it holds 54 entries: 18 Affaire, 9 Plan, 12 Assemblage
		/// and 15 Piece; with it, 55. Numbers are not added in ascending order and have gaps (13,
		/// 20, 30, 44 and 45 never appear), so a lookup by number must search the list rather than
		/// use the number as an index. No number is added twice.
		/// </summary>
		public static DonneesTypesList GetList()
		{
			DonneesTypesList dtl = new DonneesTypesList ( );

			// The Affaire group starts here: its first five entries use Format1 and the rest use
			// Format2. Labels repeat across groups (for example "Libellé 2" also appears under
			// Plan, Assemblage and Piece), so a label alone does not identify an entry.
			dtl.Add(new DonneesTypes(41	, "CLE41"	, ValvoNia.Base.Traduction.TradWord("Libellé 1")		, "Format1"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(52	, "CLE52"	, ValvoNia.Base.Traduction.TradWord("Libellé 2")		, "Format1"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(53	, "CLE53"	, ValvoNia.Base.Traduction.TradWord("Libellé 3")		, "Format1"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(54	, "CLE54"	, ValvoNia.Base.Traduction.TradWord("Libellé 4")		, "Format1"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(55	, "CLE55"	, ValvoNia.Base.Traduction.TradWord("Libellé 5")		, "Format1"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(0	, "CLE0"	, ValvoNia.Base.Traduction.TradWord("Libellé 6")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(5	, "CLE5"	, ValvoNia.Base.Traduction.TradWord("Libellé 2")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(49	, "CLE49"	, ValvoNia.Base.Traduction.TradWord("Libellé 3")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(50	, "CLE50"	, ValvoNia.Base.Traduction.TradWord("Libellé 4")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(51	, "CLE51"	, ValvoNia.Base.Traduction.TradWord("Libellé 5")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(7	, "CLE7"	, ValvoNia.Base.Traduction.TradWord("Libellé 7")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(6	, "CLE6"	, ValvoNia.Base.Traduction.TradWord("Libellé 8")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(8	, "CLE8"	, ValvoNia.Base.Traduction.TradWord("Libellé 9")		, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(1	, "CLE1"	, ValvoNia.Base.Traduction.TradWord("Libellé 10")	, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(2	, "CLE2"	, ValvoNia.Base.Traduction.TradWord("Libellé 11")	, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(3	, "CLE3"	, ValvoNia.Base.Traduction.TradWord("Libellé 12")	, "Format2"	, Nomenclature.Types.Affaire));
			dtl.Add(new DonneesTypes(4	, "CLE4"	, ValvoNia.Base.Traduction.TradWord("Libellé 13")	, "Format2"	, Nomenclature.Types.Affaire));
			// Only the inner word goes through TradWord. The parenthesised suffix stays as written
			// in the format string, so the result is the translated word followed by " (Libellé
			// 24)".
			dtl.Add(new DonneesTypes(9	, "CLE9"	, string.Format("{0} (Libellé 24)", ValvoNia.Base.Traduction.TradWord("Libellé 14")), "Format2"	, Nomenclature.Types.Affaire));
			// The Plan group starts here, and every Plan entry uses Format3.
			dtl.Add(new DonneesTypes(10	, "CLE10"	, ValvoNia.Base.Traduction.TradWord("Libellé 15")	, "Format3"	, Nomenclature.Types.Plan));

			// The flag is read on every call. When it is true, entry 56 becomes the second Plan
			// entry, right after 10, and every later entry moves down one index. Code that relies
			// on fixed positions therefore breaks when the flag changes.
			if (ValvoNia.Base.Param.bQuantitePlan)
			{
				dtl.Add(new DonneesTypes(56	, "CLE56"	, ValvoNia.Base.Traduction.TradWord("Libellé 16")	, "Format3"	, Nomenclature.Types.Plan));
			}

			dtl.Add(new DonneesTypes(11	, "CLE11"	, ValvoNia.Base.Traduction.TradWord("Libellé 2")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(37	, "CLE37"	, ValvoNia.Base.Traduction.TradWord("Libellé 3")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(38	, "CLE38"	, ValvoNia.Base.Traduction.TradWord("Libellé 4")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(39	, "CLE39"	, ValvoNia.Base.Traduction.TradWord("Libellé 5")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(43	, "CLE43"	, ValvoNia.Base.Traduction.TradWord("Libellé 7")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(40	, "CLE40"	, ValvoNia.Base.Traduction.TradWord("Libellé 8")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(42	, "CLE42"	, ValvoNia.Base.Traduction.TradWord("Libellé 9")		, "Format3"	, Nomenclature.Types.Plan));
			dtl.Add(new DonneesTypes(12	, "CLE12"	, ValvoNia.Base.Traduction.TradWord("Libellé 10")	, "Format3"	, Nomenclature.Types.Plan));

			// The Assemblage group uses Format4 throughout and ends with 57, 58 and 59, the
			// highest numbers in the list.
			dtl.Add(new DonneesTypes(14	, "CLE14"	, ValvoNia.Base.Traduction.TradWord("Libellé 17")	, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(15	, "CLE15"	, ValvoNia.Base.Traduction.TradWord("Libellé 16")	, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(16	, "CLE16"	, ValvoNia.Base.Traduction.TradWord("Libellé 2")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(17	, "CLE17"	, ValvoNia.Base.Traduction.TradWord("Libellé 3")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(18	, "CLE18"	, ValvoNia.Base.Traduction.TradWord("Libellé 4")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(46	, "CLE46"	, ValvoNia.Base.Traduction.TradWord("Libellé 5")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(48	, "CLE48"	, ValvoNia.Base.Traduction.TradWord("Libellé 7")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(47	, "CLE47"	, ValvoNia.Base.Traduction.TradWord("Libellé 8")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(19	, "CLE19"	, ValvoNia.Base.Traduction.TradWord("Libellé 9")		, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(57	, "CLE57"	, ValvoNia.Base.Traduction.TradWord("Libellé 18")	, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(58	, "CLE58"	, ValvoNia.Base.Traduction.TradWord("Libellé 19")	, "Format4"	, Nomenclature.Types.Assemblage));
			dtl.Add(new DonneesTypes(59	, "CLE59"	, ValvoNia.Base.Traduction.TradWord("Libellé 20")	, "Format4"	, Nomenclature.Types.Assemblage));

			// The Piece group mixes Format5 and Format6 instead of keeping one format per group,
			// so the format must be read from each entry rather than inferred from its group.
			dtl.Add(new DonneesTypes(21	, "CLE21"	, ValvoNia.Base.Traduction.TradWord("Libellé 21")	, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(22	, "CLE22"	, ValvoNia.Base.Traduction.TradWord("Libellé 16")	, "Format5"	, Nomenclature.Types.Piece));
			// The label is the literal key text, not a TradWord result, so this entry shows the
			// same text in every language.
			dtl.Add(new DonneesTypes(34	, "CLE34"	, "CLE34"											, "Format6"	, Nomenclature.Types.Piece));
			// Entries 27 and 35 share the same translated label and format and differ only by
			// number and key.
			dtl.Add(new DonneesTypes(27	, "CLE27"	, ValvoNia.Base.Traduction.TradWord("Libellé 22")	, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(35	, "CLE35"	, ValvoNia.Base.Traduction.TradWord("Libellé 22")	, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(28	, "CLE28"	, ValvoNia.Base.Traduction.TradWord("Libellé 18")	, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(23	, "CLE23"	, ValvoNia.Base.Traduction.TradWord("Libellé 2")		, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(31	, "CLE31"	, ValvoNia.Base.Traduction.TradWord("Libellé 3")		, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(32	, "CLE32"	, ValvoNia.Base.Traduction.TradWord("Libellé 4")		, "Format6"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(33	, "CLE33"	, ValvoNia.Base.Traduction.TradWord("Libellé 5")		, "Format6"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(36	, "CLE36"	, ValvoNia.Base.Traduction.TradWord("Libellé 23")	, "Format6"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(25	, "CLE25"	, ValvoNia.Base.Traduction.TradWord("Libellé 7")		, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(24	, "CLE24"	, ValvoNia.Base.Traduction.TradWord("Libellé 8")		, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(26	, "CLE26"	, ValvoNia.Base.Traduction.TradWord("Libellé 9")		, "Format5"	, Nomenclature.Types.Piece));
			dtl.Add(new DonneesTypes(29	, "CLE29"	, ValvoNia.Base.Traduction.TradWord("Libellé 19")	, "Format5"	, Nomenclature.Types.Piece));
			
			return dtl;
		} 
	}
}
