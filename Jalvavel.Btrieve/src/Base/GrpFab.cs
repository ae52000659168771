/*
 * Moves one fixed-layout record between the raw byte buffer managed by BaseTable and the managed
 * struct m_Enregistrement. Each byte position comes from Marshal.OffsetOf on the struct types, so
 * the struct layout decides where every field sits. The ten dorrevik blocks are nested structs:
 * their member offsets are added to the offset of the outer field. Navigation and find calls
 * decode the buffer into m_Enregistrement only when the base call succeeds. InsertRec and
 * UpdateRec encode m_Enregistrement into the buffer first, so callers edit that field and then
 * call one of them.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
	public class GrpFab : BaseTable
	{
		/// <summary>
		/// Layout source for every top-level field offset and for the record size set in the
		/// constructor.
		/// </summary>
		private Type m_RecordType;

		/// <summary>
		/// Layout of one nested dorrevik block. Its offsets are relative to the start of that
		/// block, not to the start of the record.
		/// </summary>
		private Type m_StockType;

		/// <summary>
		/// Current record. It is left unchanged when a move or find fails, so after a false return
		/// it still holds the previously loaded record.
		/// </summary>
		public Rec.rec_grpfab m_Enregistrement;

		public GrpFab()
		{
			m_RecordType = typeof(Rec.rec_grpfab);
			// The record length comes from the marshalled struct size, so changing the struct
			// layout also changes the record length.
			m_Enregistrement_Size = Marshal.SizeOf(m_RecordType);
			m_StockType = typeof(Rec.grp_dorrevik);
		}

		/// <summary>
		/// Trims the path, appends one of two suffixes and opens the result through the base class.
		/// </summary>
		public override bool OpenFile(string PathWithoutFileName)
		{
			PathWithoutFileName = PathWithoutFileName.Trim();
			string text = "";
			// The suffix that gets appended depends on whether the trimmed path already ends with
			// the d.hz(48789) value.
			if (PathWithoutFileName.EndsWith(d.hz(48789)))
			{
				text = PathWithoutFileName + d.hz(48768);
			}
			else
			{
				text = PathWithoutFileName + d.hz(48820);
			}
			return base.OpenFile(text);
		}

		/// <summary>
		/// Gets absolute positions by adding the outer field offset to each member offset. For
		/// example, if the named field sat at 200 and seuil at 8 inside the block, seuil would be
		/// read from byte 208.
		/// </summary>
		private Rec.grp_dorrevik ReadStock(string attributeName)
		{
			Rec.grp_dorrevik result = default(Rec.grp_dorrevik);
			// attributeName must name a field of rec_grpfab. Marshal.OffsetOf throws
			// ArgumentException for an unknown field name.
			IntPtr intPtr = Marshal.OffsetOf(m_RecordType, attributeName);
			int val = intPtr.ToInt32();
			intPtr = Marshal.OffsetOf(m_StockType, "lgc");
			result.lgc = ReadToDouble(intPtr.ToInt32() + val);
			intPtr = Marshal.OffsetOf(m_StockType, "seuil");
			result.seuil = ReadToInt(intPtr.ToInt32() + val);
			intPtr = Marshal.OffsetOf(m_StockType, "appro");
			result.appro = ReadToInt(intPtr.ToInt32() + val);
			return result;
		}

		/// <summary>
		/// Mirror of ReadStock. The same offset sums apply, so a block is written back to exactly
		/// the bytes it was read from.
		/// </summary>
		private void WriteStock(Rec.grp_dorrevik dorrevik, string strAttributeName)
		{
			IntPtr intPtr = Marshal.OffsetOf(m_RecordType, strAttributeName);
			int val = intPtr.ToInt32();
			double unknown3 = dorrevik.lgc;
			intPtr = Marshal.OffsetOf(m_StockType, "lgc");
			WriteFromDouble(unknown3, intPtr.ToInt32() + val);
			int unknown2 = dorrevik.seuil;
			intPtr = Marshal.OffsetOf(m_StockType, "seuil");
			WriteFromInt(unknown2, intPtr.ToInt32() + val);
			int unknown = dorrevik.appro;
			intPtr = Marshal.OffsetOf(m_StockType, "appro");
			WriteFromInt(unknown, intPtr.ToInt32() + val);
		}

		/// <summary>
		/// Offsets follow the struct layout, but the string lengths 16, 36, 26 and 96 are passed in
		/// by hand. They have to agree with the field sizes in rec_grpfab, or a string read spills
		/// into its neighbour.
		/// </summary>
		private Rec.rec_grpfab ReadRecord()
		{
			Rec.rec_grpfab result = default(Rec.rec_grpfab);
			Type type = m_RecordType;
			IntPtr intPtr = Marshal.OffsetOf(type, "nom");
			result.nom = ReadToString(intPtr.ToInt32(), 16);
			intPtr = Marshal.OffsetOf(type, "des");
			result.des = ReadToString(intPtr.ToInt32(), 36);
			intPtr = Marshal.OffsetOf(type, "uni");
			result.uni = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "rgt0");
			result.rgt0 = ReadToString(intPtr.ToInt32(), 26);
			intPtr = Marshal.OffsetOf(type, "rgt1");
			result.rgt1 = ReadToString(intPtr.ToInt32(), 26);
			intPtr = Marshal.OffsetOf(type, "lgm0");
			result.lgm0 = ReadToDouble(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "lgm1");
			result.lgm1 = ReadToDouble(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "pdm0");
			result.pdm0 = ReadToDouble(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "pdm1");
			result.pdm1 = ReadToDouble(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "inc");
			result.inc = ReadToDouble(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "min");
			result.min = ReadToDouble(intPtr.ToInt32());
			// The ten blocks are addressed by field name, so renaming a struct field breaks the
			// matching string at run time rather than at compile time.
			result.dorrevik0 = ReadStock("dorrevik0");
			result.dorrevik1 = ReadStock("dorrevik1");
			result.dorrevik2 = ReadStock("dorrevik2");
			result.dorrevik3 = ReadStock("dorrevik3");
			result.dorrevik4 = ReadStock("dorrevik4");
			result.dorrevik5 = ReadStock("dorrevik5");
			result.dorrevik6 = ReadStock("dorrevik6");
			result.dorrevik7 = ReadStock("dorrevik7");
			result.dorrevik8 = ReadStock("dorrevik8");
			result.dorrevik9 = ReadStock("dorrevik9");
			intPtr = Marshal.OffsetOf(type, "ndia0");
			result.ndia0 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia1");
			result.ndia1 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia2");
			result.ndia2 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia3");
			result.ndia3 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ang0");
			result.ang0 = ReadToFloat(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ang1");
			result.ang1 = ReadToFloat(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "dia0");
			result.dia0 = ReadToFloat(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "dia1");
			result.dia1 = ReadToFloat(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny0");
			result.ny0 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny1");
			result.ny1 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny2");
			result.ny2 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny3");
			result.ny3 = ReadToChar(intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "filler");
			result.filler = ReadToString(intPtr.ToInt32(), 96);
			return result;
		}

		/// <summary>
		/// Writes every field, including filler. The whole record area is therefore rebuilt from
		/// the struct rather than patched field by field.
		/// </summary>
		private void WriteRecord(Rec.rec_grpfab unknown_0)
		{
			Type type = m_RecordType;
			IntPtr intPtr = Marshal.OffsetOf(type, "nom");
			WriteFromString(unknown_0.nom, intPtr.ToInt32(), 16);
			intPtr = Marshal.OffsetOf(type, "des");
			WriteFromString(unknown_0.des, intPtr.ToInt32(), 36);
			intPtr = Marshal.OffsetOf(type, "uni");
			WriteFromChar(unknown_0.uni, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "rgt0");
			WriteFromString(unknown_0.rgt0, intPtr.ToInt32(), 26);
			intPtr = Marshal.OffsetOf(type, "rgt1");
			WriteFromString(unknown_0.rgt1, intPtr.ToInt32(), 26);
			intPtr = Marshal.OffsetOf(type, "lgm0");
			WriteFromDouble(unknown_0.lgm0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "lgm1");
			WriteFromDouble(unknown_0.lgm1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "pdm0");
			WriteFromDouble(unknown_0.pdm0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "pdm1");
			WriteFromDouble(unknown_0.pdm1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "inc");
			WriteFromDouble(unknown_0.inc, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "min");
			WriteFromDouble(unknown_0.min, intPtr.ToInt32());
			WriteStock(unknown_0.dorrevik0, "dorrevik0");
			WriteStock(unknown_0.dorrevik1, "dorrevik1");
			WriteStock(unknown_0.dorrevik2, "dorrevik2");
			WriteStock(unknown_0.dorrevik3, "dorrevik3");
			WriteStock(unknown_0.dorrevik4, "dorrevik4");
			WriteStock(unknown_0.dorrevik5, "dorrevik5");
			WriteStock(unknown_0.dorrevik6, "dorrevik6");
			WriteStock(unknown_0.dorrevik7, "dorrevik7");
			WriteStock(unknown_0.dorrevik8, "dorrevik8");
			WriteStock(unknown_0.dorrevik9, "dorrevik9");
			intPtr = Marshal.OffsetOf(type, "ndia0");
			WriteFromChar(unknown_0.ndia0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia1");
			WriteFromChar(unknown_0.ndia1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia2");
			WriteFromChar(unknown_0.ndia2, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ndia3");
			WriteFromChar(unknown_0.ndia3, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ang0");
			WriteFromFloat(unknown_0.ang0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ang1");
			WriteFromFloat(unknown_0.ang1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "dia0");
			WriteFromFloat(unknown_0.dia0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "dia1");
			WriteFromFloat(unknown_0.dia1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny0");
			WriteFromChar(unknown_0.ny0, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny1");
			WriteFromChar(unknown_0.ny1, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny2");
			WriteFromChar(unknown_0.ny2, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "ny3");
			WriteFromChar(unknown_0.ny3, intPtr.ToInt32());
			intPtr = Marshal.OffsetOf(type, "filler");
			WriteFromString(unknown_0.filler, intPtr.ToInt32(), 96);
		}

		/// <summary>
		/// Builds a key buffer sized to the key struct and places nom at its offset; the other
		/// bytes stay zero. It then calls the byte-array FindRec overload and loads the record on
		/// success.
		/// </summary>
		public bool FindRec(Cle.cle_grpfab_0 structure)
		{
			Type type = structure.GetType();
			// The new array starts zero-filled, which is what leaves the unset key bytes as zero.
			byte[] val = new byte[Marshal.SizeOf(type)];
			IntPtr intPtr = Marshal.OffsetOf(type, "nom");
			BaseTable.AddToTabByte(ref val, structure.nom, intPtr.ToInt32());
			if (FindRec(val))
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Every move override follows the same pattern: decode only after the base move succeeds,
		/// so a failed move leaves m_Enregistrement untouched.
		/// </summary>
		public override bool MoveToFirstRec()
		{
			if (base.MoveToFirstRec())
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}

		public override bool MoveToLastRec()
		{
			if (base.MoveToLastRec())
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}

		public override bool MoveToNextRec()
		{
			if (base.MoveToNextRec())
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}

		public override bool MoveToPreviousRec()
		{
			if (base.MoveToPreviousRec())
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Encoding comes before the base call, so edits made to m_Enregistrement reach the buffer
		/// before the insert runs.
		/// </summary>
		public override bool InsertRec()
		{
			WriteRecord(m_Enregistrement);
			return base.InsertRec();
		}

		public override bool UpdateRec()
		{
			// Same order as InsertRec. Without the write, the update would act on whatever the
			// buffer last held.
			WriteRecord(m_Enregistrement);
			return base.UpdateRec();
		}
	}
}
