/*
 * Maps the records of one table onto the managed struct rec_lanmef, on top of the operations
 * inherited from BaseTable. Each successful navigation or key lookup copies the current record's
 * fields into m_Enregistrement through ReadRecord. InsertRec and UpdateRec go the other way: they
 * first copy m_Enregistrement out through WriteRecord and then call the base operation. Field
 * positions come from Marshal.OffsetOf on the struct types, so the structs' declared layouts must
 * match the file's byte layout.
 */
using System.Runtime.InteropServices;
using System;
using static System.Runtime.InteropServices.Marshal;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;
namespace Jalvavel.Btrieve.Data 
{
	public class LanMef : BaseTable
	{
		private Type m_Structure = null;

		/// <summary>
		/// Public current record: reads fill it, and InsertRec and UpdateRec take their values from
		/// it, so callers set it before those calls.
		/// </summary>
		public rec_lanmef m_Enregistrement;
		
		public LanMef() 
		{
			m_Structure = typeof(rec_lanmef);
			// The unmanaged size of rec_lanmef is stored in the inherited m_Enregistrement_Size
			// field.
			m_Enregistrement_Size = SizeOf(m_Structure);
		}
		
		public override bool OpenFile(string PathWithoutFileName) 
		{
			// Trim throws on a null path. One of two suffixes is appended depending on how the
			// trimmed path ends, and the combined name is passed to the base OpenFile.
			PathWithoutFileName = PathWithoutFileName.Trim();
			string FileName = "";
			if (PathWithoutFileName.EndsWith(d.hz(40801)))
			{
				FileName = PathWithoutFileName + d.hz(40807);
			}
			else
			{
				FileName = PathWithoutFileName + d.hz(40720);
			}
			return base.OpenFile(FileName);
		}

		private rec_lanmef ReadRecord()
		{
			// Each field is read from the offset that OffsetOf reports for it in rec_lanmef. The
			// lengths 16, 32 and 104 are fixed here and must agree with the struct's field sizes,
			// and qty is read as an integer rather than a string.
			rec_lanmef Enregistrement = new rec_lanmef();
			IntPtr Offset = IntPtr.Zero;
			Offset = OffsetOf(m_Structure, d.hz(40732));
			Enregistrement.job = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(40754));
			Enregistrement.com = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(40758));
			Enregistrement.qty = ReadToInt(Offset.ToInt32());
			Offset = OffsetOf(m_Structure, d.hz(40762));
			Enregistrement.fas = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(39034));
			Enregistrement.pce = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(39851));
			Enregistrement.ass = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(39619));
			Enregistrement.filler = ReadToString(Offset.ToInt32(), 104);
			Offset = OffsetOf(m_Structure, d.hz(39675));
			Enregistrement.cmt = ReadToString(Offset.ToInt32(), 32);
			Offset = OffsetOf(m_Structure, d.hz(39582));
			Enregistrement.dwg = ReadToString(Offset.ToInt32(), 16);
			Offset = OffsetOf(m_Structure, d.hz(42327));
			Enregistrement.mef = ReadToString(Offset.ToInt32(), 16);
			return Enregistrement;
		}
		
		private void WriteRecord(rec_lanmef Enregistrement)
		{
			// Writes the same ten fields as ReadRecord, in a different order. Each write goes to
			// its own field's offset, with the same fixed lengths as the read.
			Type Structure = m_Structure;
			IntPtr Offset = IntPtr.Zero;
			Offset = OffsetOf(Structure, d.hz(42131));
			WriteFromString(Enregistrement.cmt, Offset.ToInt32(), 32);
			Offset = OffsetOf(Structure, d.hz(42139));
			WriteFromString(Enregistrement.ass, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(42143));
			WriteFromString(Enregistrement.com, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(42115));
			WriteFromString(Enregistrement.pce, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(42119));
			WriteFromString(Enregistrement.mef, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(41249));
			WriteFromString(Enregistrement.filler, Offset.ToInt32(), 104);
			Offset = OffsetOf(Structure, d.hz(41254));
			WriteFromString(Enregistrement.fas, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(41460));
			WriteFromInt(Enregistrement.qty, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41464));
			WriteFromString(Enregistrement.job, Offset.ToInt32(), 16);
			Offset = OffsetOf(Structure, d.hz(41468));
			WriteFromString(Enregistrement.dwg, Offset.ToInt32(), 16);
		}

		public bool FindRec(cle_lanmef_0 structure)
		{
			IntPtr Offset = IntPtr.Zero;
			Type Structure = structure.GetType();
			// The key buffer is sized by the key struct's unmanaged size and starts zeroed. Seven
			// fields of cle_lanmef_0 are copied in at their offsets before the byte-array FindRec
			// is called.
			byte[] pCle = new byte[SizeOf(Structure)];
			Offset = OffsetOf(Structure, d.hz(41357));
			AddToTabByte(ref pCle, structure.job, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41397));
			AddToTabByte(ref pCle, structure.pce, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41798));
			AddToTabByte(ref pCle, structure.ass, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41802));
			AddToTabByte(ref pCle, structure.mef, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41730));
			AddToTabByte(ref pCle, structure.dwg, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41690));
			AddToTabByte(ref pCle, structure.fas, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41666));
			AddToTabByte(ref pCle, structure.com, Offset.ToInt32());
			if (FindRec(pCle))
			{
				// Only a successful lookup replaces m_Enregistrement; on failure it keeps the
				// previous record.
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}
		public bool FindRec(cle_lanmef_1 structure)
		{
			IntPtr Offset = IntPtr.Zero;
			Type Structure = structure.GetType();
			// This key is built the same way, but from only four fields of cle_lanmef_1: pce, ass,
			// com and dwg.
			byte[] pCle = new byte[SizeOf(Structure)];
			Offset = OffsetOf(Structure, d.hz(41697));
			AddToTabByte(ref pCle, structure.pce, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41704));
			AddToTabByte(ref pCle, structure.ass, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41708));
			AddToTabByte(ref pCle, structure.com, Offset.ToInt32());
			Offset = OffsetOf(Structure, d.hz(41616));
			AddToTabByte(ref pCle, structure.dwg, Offset.ToInt32());
			if (FindRec(pCle))
			{
				m_Enregistrement = ReadRecord();
				return true;
			}
			return false;
		}
		
		public override bool MoveToFirstRec()
		{
			// Each of the four navigation overrides refreshes m_Enregistrement only when the base
			// move succeeds, so after a failed move it still holds the last record read.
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

		public override bool InsertRec()
		{
			// WriteRecord runs before the base call so that the values in m_Enregistrement are in
			// place when the base insert runs.
			WriteRecord(m_Enregistrement);
			return base.InsertRec();
		}
		public override bool UpdateRec()
		{
			// As in InsertRec, the record is written out before the base update is called.
			WriteRecord(m_Enregistrement);
			return base.UpdateRec();
		}
		
	}
}
