/*
 * Maps one fixed-layout record type, rec_suivip, between a raw record buffer handled by BaseTable
 * and the public m_Enregistrement field. Each field is located with Marshal.OffsetOf on the struct
 * type, so the buffer layout must match rec_suivip's marshaled layout exactly. Navigation and
 * keyed lookups call the base operation first and, only on success, decode the buffer into
 * m_Enregistrement through doStructure. Inserts and updates go the other way: DoStructure encodes
 * m_Enregistrement into the buffer before the base call, so callers fill m_Enregistrement first.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
	public class SuiviP : BaseTable
	{
		/// <summary>
		/// Cached struct type used for every OffsetOf lookup, so reads and writes share one layout.
		/// </summary>
		System.Type m_type;

		/// <summary>
		/// Holds the last record decoded by a successful find or move, and is the source for
		/// InsertRec and UpdateRec; a failed call leaves it unchanged.
		/// </summary>
		public rec_suivip m_Enregistrement;

		public SuiviP()
		{
			m_type = typeof(rec_suivip);
			// The record size comes from the marshaled size of rec_suivip, so adding or resizing a
			// struct field changes the size handed to the base class.
			m_Enregistrement_Size = Marshal.SizeOf(m_type);
		}
		/// <summary>
		/// Builds the full path by adding FSUIVIP.DBF to the given directory, inserting a backslash
		/// only when one is missing: "D:\x" and "D:\x\" both become "D:\x\FSUIVIP.DBF". A null
		/// argument fails at Trim, and an empty one yields "\FSUIVIP.DBF".
		/// </summary>
		public override bool OpenFile(string PathWithoutFileName)
		{
            PathWithoutFileName = PathWithoutFileName.Trim();
            string CloneFileFullName = "";
            if(PathWithoutFileName.EndsWith(@"\"))
            {
			    CloneFileFullName = PathWithoutFileName + "FSUIVIP.DBF";
            }
            else
            {
                CloneFileFullName = PathWithoutFileName + @"\FSUIVIP.DBF";
            }
			return base.OpenFile(CloneFileFullName);
		}


		/// <summary>
		/// Decodes the whole buffer into a new rec_suivip, one field at a time at its marshaled
		/// offset. Strings are read with an explicit width (16, 32 or 72), while ints and doubles
		/// take no width.
		/// </summary>
		private rec_suivip doStructure()
		{

			rec_suivip m_Record;
			m_Record = new rec_suivip();
			IntPtr m_offset;

			// Each string width passed here must equal the width DoStructure writes for the same
			// field, or a read-back will not match what was stored.
			m_offset = Marshal.OffsetOf(m_type, "des");
			m_Record.des = ReadToString(m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "mat");
			m_Record.mat = ReadToString(m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "pce");
			m_Record.pce = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "qrp");
			m_Record.qrp = ReadToInt(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "dwg");
			m_Record.dwg = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "ass");
			m_Record.ass = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "trt");
			m_Record.trt = ReadToString(m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "anl");
			m_Record.anl = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "typ");
			m_Record.typ = ReadToInt(m_offset.ToInt32());

			// The filler field is also read as a 72-wide string, so its bytes round-trip through
			// m_Enregistrement instead of being dropped.
			m_offset = Marshal.OffsetOf(m_type, "filler");
			m_Record.filler = ReadToString(m_offset.ToInt32(), 72);

			m_offset = Marshal.OffsetOf(m_type, "len");
			m_Record.len = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "wdt");
			m_Record.wdt = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "sup");
			m_Record.sup = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "exp");
			m_Record.exp = ReadToInt(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "fab");
			m_Record.fab = ReadToString(m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "prf");
			m_Record.prf = ReadToString(m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "thk");
			m_Record.thk = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "wgh");
			m_Record.wgh = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "mef");
			m_Record.mef = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "com");
			m_Record.com = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "qrs");
			m_Record.qrs = ReadToInt(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "qty");
			m_Record.qty = ReadToInt(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "fas");
			m_Record.fas = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "job");
			m_Record.job = ReadToString(m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "pre");
			m_Record.pre = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "rea");
			m_Record.rea = ReadToDouble(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "dat");
			m_Record.dat = ReadToInt(m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "tim");
			m_Record.tim = ReadToInt(m_offset.ToInt32());

			return m_Record;
		}


		/// <summary>
		/// Encodes every field of m_Record into the buffer at its marshaled offset, with the same
		/// widths doStructure reads. The fields come in a different order than in doStructure;
		/// since each write goes to the field's own offset, the order matters only if two fields'
		/// ranges overlap.
		/// </summary>
		private void DoStructure(rec_suivip m_Record)
		{
			IntPtr m_offset;

			m_offset = Marshal.OffsetOf(m_type, "mef");
			WriteFromString(m_Record.mef, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "mat");
			WriteFromString(m_Record.mat, m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "trt");
			WriteFromString(m_Record.trt, m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "com");
			WriteFromString(m_Record.com, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "fas");
			WriteFromString(m_Record.fas, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "prf");
			WriteFromString(m_Record.prf, m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "des");
			WriteFromString(m_Record.des, m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "exp");
			WriteFromInt(m_Record.exp, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "typ");
			WriteFromInt(m_Record.typ, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "wdt");
			WriteFromDouble(m_Record.wdt, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "thk");
			WriteFromDouble(m_Record.thk, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "rea");
			WriteFromDouble(m_Record.rea, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "fab");
			WriteFromString(m_Record.fab, m_offset.ToInt32(), 32);

			m_offset = Marshal.OffsetOf(m_type, "qty");
			WriteFromInt(m_Record.qty, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "dat");
			WriteFromInt(m_Record.dat, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "ass");
			WriteFromString(m_Record.ass, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "pce");
			WriteFromString(m_Record.pce, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "wgh");
			WriteFromDouble(m_Record.wgh, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "sup");
			WriteFromDouble(m_Record.sup, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "anl");
			WriteFromString(m_Record.anl, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "len");
			WriteFromDouble(m_Record.len, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "tim");
			WriteFromInt(m_Record.tim, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "pre");
			WriteFromDouble(m_Record.pre, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "qrp");
			WriteFromInt(m_Record.qrp, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "qrs");
			WriteFromInt(m_Record.qrs, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(m_type, "job");
			WriteFromString(m_Record.job, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "dwg");
			WriteFromString(m_Record.dwg, m_offset.ToInt32(), 16);

			m_offset = Marshal.OffsetOf(m_type, "filler");
			// Writing filler back puts the value kept in m_Enregistrement into those 72 positions
			// on insert and update.
			WriteFromString(m_Record.filler, m_offset.ToInt32(), 72);


		}

		#region Structure de Données

		/// <summary>
		/// Builds a search key from a cle_suivip_0 value: a zero-filled byte array sized to the key
		/// struct's marshaled size, with each key field copied in at that struct's own offset. Any
		/// bytes no field covers stay zero. The byte-array FindRec overload does the search, and
		/// only a hit refreshes m_Enregistrement.
		/// </summary>
		public bool FindRec(cle_suivip_0 structure)
		{
			byte[] key = null;
			System.Type structType = structure.GetType();

			IntPtr m_offset;

			// The array length comes from the key struct, not the record, so each key overload
			// sends a key whose size matches its own struct.
			key = new byte[Marshal.SizeOf(structType)];

			m_offset = Marshal.OffsetOf(structType, "ass");
			AddToTabByte(ref key, structure.ass, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "com");
			AddToTabByte(ref key, structure.com, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "dwg");
			AddToTabByte(ref key, structure.dwg, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "fas");
			AddToTabByte(ref key, structure.fas, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "job");
			AddToTabByte(ref key, structure.job, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "mef");
			AddToTabByte(ref key, structure.mef, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "pce");
			AddToTabByte(ref key, structure.pce, m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "typ");
			AddToTabByte(ref key, structure.typ, m_offset.ToInt32());

			if (!FindRec(key))
                return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			}
		}


		/// <summary>
		/// Same steps for cle_suivip_1. It copies the same eight fields as the cle_suivip_0
		/// overload, so the two differ only in the offsets and size of their own key struct.
		/// </summary>
		public bool FindRec(cle_suivip_1 structure)
		{
			byte[] key = null;
			System.Type structType = structure.GetType();

			IntPtr m_offset;

			key = new byte[Marshal.SizeOf(structType)];

			m_offset = Marshal.OffsetOf(structType, "ass");
			AddToTabByte(ref key, structure.ass , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "com");
			AddToTabByte(ref key, structure.com , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "dwg");
			AddToTabByte(ref key, structure.dwg , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "fas");
			AddToTabByte(ref key, structure.fas , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "job");
			AddToTabByte(ref key, structure.job , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "mef");
			AddToTabByte(ref key, structure.mef , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "pce");
			AddToTabByte(ref key, structure.pce , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "typ");
			AddToTabByte(ref key, structure.typ , m_offset.ToInt32());

			if (!FindRec(key))
                return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			}
		}


		/// <summary>
		/// Copies only ass, com, mef and pce into the key; every byte of cle_suivip_2 outside those
		/// fields stays zero.
		/// </summary>
		public bool FindRec(cle_suivip_2 structure)
		{
			byte[] key = null;
			System.Type structType = structure.GetType();

			IntPtr m_offset;

			key = new byte[Marshal.SizeOf(structType)];

			m_offset = Marshal.OffsetOf(structType, "ass");
			AddToTabByte(ref key, structure.ass , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "com");
			AddToTabByte(ref key, structure.com , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "mef");
			AddToTabByte(ref key, structure.mef , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "pce");
			AddToTabByte(ref key, structure.pce , m_offset.ToInt32());

			if (!FindRec(key))
                return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			}
		}


		/// <summary>
		/// The shortest key, made of ass, com and mef. Offsets are taken from cle_suivip_3 itself,
		/// so its layout alone fixes where each part lands in the array.
		/// </summary>
		public bool FindRec(cle_suivip_3 structure)
		{
			byte[] key = null;
			System.Type structType = structure.GetType();

			IntPtr m_offset;

			key = new byte[Marshal.SizeOf(structType)];

			m_offset = Marshal.OffsetOf(structType, "ass");
			AddToTabByte(ref key, structure.ass , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "com");
			AddToTabByte(ref key, structure.com , m_offset.ToInt32());

			m_offset = Marshal.OffsetOf(structType, "mef");
			AddToTabByte(ref key, structure.mef , m_offset.ToInt32());

			if (!FindRec(key))
                return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			}
		}
		#endregion

		/// <summary>
		/// Moves to the first record through the base class and decodes it into m_Enregistrement
		/// only if the move succeeded.
		/// </summary>
		public override bool MoveToFirstRec()
		{
			if (!base.MoveToFirstRec())
				return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			} // if

		} //fonction


		/// <summary>
		/// Mirrors MoveToFirstRec for the last record: a failed move keeps the previous
		/// m_Enregistrement.
		/// </summary>
		public override bool MoveToLastRec()
		{
			if (!base.MoveToLastRec())
				return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			} // if

		} //fonction


		/// <summary>
		/// On success the buffer now holds the next record and is decoded at once, so
		/// m_Enregistrement always tracks the current position after a successful step.
		/// </summary>
		public override bool MoveToNextRec()
		{
			if (!base.MoveToNextRec())
				return false; // pas d'enregistrement suivant
			else
			{
				m_Enregistrement = doStructure();
				return true;
			} // if

		} //fonction


		/// <summary>
		/// Same pattern backwards. Callers must check the result, because on false m_Enregistrement
		/// still shows the record it held before the call.
		/// </summary>
		public override bool MoveToPreviousRec()
		{
			if (!base.MoveToPreviousRec())
				return false;
			else
			{
				m_Enregistrement = doStructure();
				return true;
			} // if

		} //fonction


		/// <summary>
		/// Copies m_Enregistrement into the buffer before the base insert, so the values inserted
		/// are the ones set on m_Enregistrement, not whatever the buffer last read.
		/// </summary>
		public override bool InsertRec()
		{
			DoStructure(m_Enregistrement);
			return base.InsertRec();

		}//fonction


		/// <summary>
		/// Same encoding step as InsertRec before the base update. Skipping DoStructure would leave
		/// the buffer as the last read left it, so edits made to m_Enregistrement would not reach
		/// the update.
		/// </summary>
		public override bool UpdateRec()
		{
			DoStructure(m_Enregistrement);
			return base.UpdateRec();

		}//fonction


	}//classe

}//namespace
