/*
 * Maps ELTBOUL.DAT onto rec_eltboul records, which mix fixed-length strings, doubles and an
 * integer. Each field is copied between BaseTable's record buffer and m_Enregistrement at the
 * offset Marshal reports for it. Cursor moves and the cle_eltboul_0 key lookup decode the buffer
 * into m_Enregistrement only when the base call returns true. InsertRec and UpdateRec encode
 * m_Enregistrement into the buffer before delegating. The key lookup packs eight key fields into a
 * zeroed byte array and hands it to the inherited byte-array FindRec.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;


namespace Jalvavel.Btrieve.Data
{
	public class EltBoul : BaseTable
	{
		#region Membres
		/// <summary>
		/// Layout type that every OffsetOf and SizeOf call in this class reads, so record offsets
		/// come from rec_eltboul's marshalling attributes.
		/// </summary>
		private System.Type EnregistrementType;
		/// <summary>
		/// Holds the last record decoded after a true move or lookup; it is also the only source of
		/// the bytes written by InsertRec and UpdateRec.
		/// </summary>
		public rec_eltboul m_Enregistrement;
		#endregion  //Membres

		#region Constructeurs
		public EltBoul()
		{
			 EnregistrementType = typeof(rec_eltboul);
			 // Gives the base class the unmanaged byte length of one rec_eltboul record.
			 m_Enregistrement_Size = Marshal.SizeOf(EnregistrementType);
		}
		#endregion  //Constructeurs

		#region Accesseurs
		public override bool OpenFile(string PathWithoutFileName)
		{
			// Trimming means "D:\plans " becomes "D:\plans\ELTBOUL.DAT"; a null argument throws a
			// NullReferenceException before any file is opened.
			PathWithoutFileName = PathWithoutFileName.Trim();
			string FullFileName="";
			// Appends the separator only when the trimmed path lacks a trailing backslash, so the
			// file name is never joined without one.
			if(PathWithoutFileName.EndsWith(@"\"))
			{
				FullFileName = PathWithoutFileName + "ELTBOUL.DAT";
			}
			else
			{
				FullFileName = PathWithoutFileName + @"\" + "ELTBOUL.DAT";
			}
			return base.OpenFile(FullFileName);
		}
		#endregion  //Accesseurs

		#region Transferts Buffer-->Structures
		/// <summary>
		/// Decodes thirteen fields from the buffer: len and dia through ReadToDouble, qty through
		/// ReadToInt, and the rest as strings of 32, 16 or 20 characters. These lengths have to
		/// stay in step with the struct declaration and with WriteFromStructureEnregistrement.
		/// </summary>
		private rec_eltboul ReadStructureEnregistrement()
		{
			rec_eltboul structure = new rec_eltboul();

			IntPtr Decalage_Fic;

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "len");
			structure.len = ReadToDouble(Decalage_Fic.ToInt32());

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "pre");
			structure.pre = ReadToString(Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "fam");
			structure.fam = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "qty");
			structure.qty = ReadToInt(Decalage_Fic.ToInt32());

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "ass");
			structure.ass = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "cla");
			structure.cla = ReadToString(Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "com");
			structure.com = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "filler");
			structure.filler = ReadToString(Decalage_Fic.ToInt32(), 20);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "typ");
			structure.typ = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "dwg");
			structure.dwg = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "trt");
			structure.trt = ReadToString(Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "rmq");
			structure.rmq = ReadToString(Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "dia");
			structure.dia = ReadToDouble(Decalage_Fic.ToInt32());

			return structure;
		}
	

		#endregion  //Transferts Buffer-->Structures

		#region Transferts Structures-->Buffer
		/// <summary>
		/// Writes the same thirteen fields in a different order; because each target offset comes
		/// from OffsetOf, the order has no effect on where bytes land.
		/// </summary>
		private void WriteFromStructureEnregistrement(rec_eltboul structure)
		{
			IntPtr Decalage_Fic;

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "com");
			WriteFromString(structure.com, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "dwg");
			WriteFromString(structure.dwg, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "qty");
			WriteFromDouble(structure.qty, Decalage_Fic.ToInt32());

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "ass");
			WriteFromString(structure.ass, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "rmq");
			WriteFromString(structure.rmq, Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "len");
			WriteFromDouble(structure.len, Decalage_Fic.ToInt32());

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "cla");
			WriteFromString(structure.cla, Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "filler");
			WriteFromString(structure.filler, Decalage_Fic.ToInt32(), 20);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "typ");
			WriteFromString(structure.typ, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "fam");
			WriteFromString(structure.fam, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "pre");
			WriteFromString(structure.pre, Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "trt");
			WriteFromString(structure.trt, Decalage_Fic.ToInt32(), 32);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "dia");
			WriteFromDouble(structure.dia, Decalage_Fic.ToInt32());
		}
	
		#endregion //Transferts Structures-->Buffer

		#region CursorMoveMethods
		/// <summary>
		/// Offsets here come from cle_eltboul_0, not rec_eltboul, so key positions follow the key
		/// struct's own layout. AddToTabByte is called with both string fields and the double
		/// fields len and dia.
		/// </summary>
		public bool FindRec(cle_eltboul_0 structure)
		{
			System.Type cleType = structure.GetType();
			byte [] cleAFouiller = null;

			// A fresh zero-filled array sized by the key's marshalled size, so bytes between or
			// after the eight fields stay zero.
			cleAFouiller = new byte[Marshal.SizeOf(cleType)];	
			AddToTabByte(ref cleAFouiller, structure.dwg, Marshal.OffsetOf(cleType, "dwg").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.trt, Marshal.OffsetOf(cleType, "trt").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.com, Marshal.OffsetOf(cleType, "com").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.typ, Marshal.OffsetOf(cleType, "typ").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.fam, Marshal.OffsetOf(cleType, "fam").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.ass, Marshal.OffsetOf(cleType, "ass").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.len, Marshal.OffsetOf(cleType, "len").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.dia, Marshal.OffsetOf(cleType, "dia").ToInt32());				

			// The inherited overload receives the raw key bytes; only after it succeeds is the
			// record at the found position decoded.
			if (FindRec(cleAFouiller))
			{	
				m_Enregistrement = ReadStructureEnregistrement();
				
				return true;
			}
			else 
			{			
				// On a miss, m_Enregistrement still describes the earlier record, so callers
				// should check the result before reading it.
				return false;
			}	
		}
		/// <summary>
		/// Positions on the first record and decodes it; on an empty or unopened file the base
		/// returns false and nothing is decoded.
		/// </summary>
		public override bool MoveToFirstRec()
		{			
			if (base.MoveToFirstRec() == true)
			{
				m_Enregistrement = ReadStructureEnregistrement();
				return true;
			}
			else 
				return false;
		}
		public override bool MoveToLastRec()
		{
			
			if (base.MoveToLastRec() == true)
			{
				m_Enregistrement = ReadStructureEnregistrement();
				return true;		
			}
			else 
				return false;
		}
		/// <summary>
		/// A full scan calls MoveToFirstRec and then MoveToNextRec while it returns true; after the
		/// final false, m_Enregistrement still holds the last record reached.
		/// </summary>
		public override bool MoveToNextRec()
		{
			if (base.MoveToNextRec() == true)
			{
				m_Enregistrement = ReadStructureEnregistrement();
				return true;			
			}
			else 
				return false;
		}
		/// <summary>
		/// Mirrors MoveToNextRec in the opposite direction, with the same rule of decoding only on
		/// success.
		/// </summary>
		public override bool MoveToPreviousRec()
		{
			if (base.MoveToPreviousRec() == true)
			{
				m_Enregistrement = ReadStructureEnregistrement();
				return true;			
			}
			else 
				return false;
		}
		#endregion  //CursorMoveMethods

		#region InsertRecAndUpdateRec
		/// <summary>
		/// Encodes m_Enregistrement into the buffer, then inserts it; a new record must therefore
		/// be built in m_Enregistrement beforehand.
		/// </summary>
		public override bool InsertRec()
		{
			WriteFromStructureEnregistrement(m_Enregistrement);
			return base.InsertRec();					
		}
		/// <summary>
		/// Typically follows a successful move or FindRec, so the edited m_Enregistrement replaces
		/// the current position's record.
		/// </summary>
		public override bool UpdateRec()
		{
			WriteFromStructureEnregistrement(m_Enregistrement);
			return base.UpdateRec();		
		}
		#endregion
	}

}
