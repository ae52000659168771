/*
 * Maps the fixed-layout profile record of profil.dbs to and from the byte buffer held by
 * BaseTable. Each field's position comes from Marshal.OffsetOf on rec_profil, so the struct layout
 * alone decides where each value sits. After a successful search or move, the buffer is decoded
 * into the public m_Enregistrement. Before an insert or update, m_Enregistrement is encoded back
 * into the buffer. Callers therefore edit m_Enregistrement and then call InsertRec or UpdateRec,
 * and read it only after a search or move returned true.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
	public class Profil : BaseTable
	{
		/// <summary>
		/// Record type whose marshaled layout supplies every field offset and the buffer size; it
		/// is set once in the constructor.
		/// </summary>
		private  System.Type TYPEOF;
		
		/// <summary>
		/// Current record as plain values. It is overwritten on each successful search or move and
		/// left as it was when those calls return false. InsertRec and UpdateRec write from it, so
		/// it must be filled before they are called.
		/// </summary>
		public Jalvavel.Btrieve.Base.Rec.rec_profil m_Enregistrement;
			
		public Profil()
		{
			//Debut
			TYPEOF = typeof(Jalvavel.Btrieve.Base.Rec.rec_profil);
			
			// Gives the base class the number of bytes in one record, the marshaled size of
			// rec_profil; every offset used below falls inside this size.
			m_Enregistrement_Size = Marshal.SizeOf(TYPEOF);
		}

		/// <summary>
		/// Exposes the record type so callers can compute the same offsets or sizes.
		/// </summary>
		public System.Type type
		{
			get { return TYPEOF;}
		}
		
		/// <summary>
		/// Builds the full file name from a directory: the path is trimmed, then a backslash is
		/// added only if it is not already the last character. For example " D:\base " becomes
		/// D:\base\profil.dbs, and D:\base\ gives the same result; the base class then opens that
		/// file.
		/// </summary>
		public override bool OpenFile(string PathWithoutFileName)
		{
			PathWithoutFileName = PathWithoutFileName.Trim();
			string strNameFile = "";
			
			if(PathWithoutFileName.EndsWith("\\")==true)
			{
				strNameFile = PathWithoutFileName + "profil.dbs";
			}
			else
			{
              	strNameFile = PathWithoutFileName + "\\profil.dbs";
			}
			
			return base.OpenFile(strNameFile);
		}

		
		#region invocation structure
		
		/// <summary>
		/// Decodes the base buffer into a new rec_profil, one field at a time. Each offset is
		/// looked up by field name, so a name here that does not match a field of rec_profil makes
		/// Marshal.OffsetOf throw ArgumentException. Doubles and single bytes are read at their
		/// offset, while strings are read with an explicit byte count that must equal the count
		/// used in StructureToBuffer.
		/// </summary>
		private Rec.rec_profil StructureFromBuffer()
		{
			Type blockType = null;
			IntPtr ptr;
			
			Rec.rec_profil  _record = new Rec.rec_profil();
			
			#region STRING to FIELDS
			blockType = TYPEOF;
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "a");
			_record.a = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "uni");
			_record.uni = ReadToChar(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "filler");
			// filler is read as 12 bytes, the same count written back in StructureToBuffer, so its
			// bytes round-trip on update.
			_record.filler = ReadToString(ptr.ToInt32(),12);

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "h");
			_record.h = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "h1");
			_record.h1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "b1");
			_record.b1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "c");
			_record.c = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r2");
			_record.r2 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "sec");
			_record.sec = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "c1");
			_record.c1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "cat");
			_record.cat = ReadToChar(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prc");
			_record.prc = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prc1");
			_record.prc1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "e");
			_record.e = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "e1");
			_record.e1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "tr1");
			_record.tr1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "des");
			// des and nom are both 31 bytes, both here and in StructureToBuffer.
			_record.des = ReadToString(ptr.ToInt32(),31);
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "ex");
			_record.ex = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "ey");
			_record.ey = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r");
			_record.r = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r1");
			_record.r1 = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "a1");
			_record.a1 = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "b");
			_record.b = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "srf");
			_record.srf = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "tr");
			_record.tr = ReadToDouble(ptr.ToInt32());
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			_record.nom = ReadToString(ptr.ToInt32(),31);

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "pds");
			_record.pds = ReadToDouble(ptr.ToInt32());
			
			#endregion
			
			return _record;
		}
		
		/// <summary>
		/// Encodes every field of the given record into the base buffer at its marshaled offset.
		/// The writes run in a different order from the reads, but each targets its own offset, so
		/// the order does not change the result. Because all fields are written, the buffer holds
		/// the whole record before an insert or update.
		/// </summary>
		private void StructureToBuffer(Rec.rec_profil _record)
		{
			Type blockType = TYPEOF;
			IntPtr ptr;

			double a = _record.a;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "a");
			WriteFromDouble(a,ptr.ToInt32());

			double a1 = _record.a1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "a1");
			WriteFromDouble(a1,ptr.ToInt32());
			
			byte uni = _record.uni;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "uni");
			WriteFromChar(uni,ptr.ToInt32());

			string filler = _record.filler;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "filler");
			WriteFromString(filler,ptr.ToInt32(), 12);

			double h = _record.h;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "h");
			WriteFromDouble(h,ptr.ToInt32());

			double h1 = _record.h1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "h1");
			WriteFromDouble(h1,ptr.ToInt32());

			double b1 = _record.b1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "b1");
			WriteFromDouble(b1,ptr.ToInt32());
			
			double c = _record.c;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "c");
			WriteFromDouble(c,ptr.ToInt32());

			double c1 = _record.c1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "c1");
			WriteFromDouble(c1,ptr.ToInt32());
			
			double ey = _record.ey;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "ey");
			WriteFromDouble(ey,ptr.ToInt32());

			string nom = _record.nom;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			WriteFromString(nom,ptr.ToInt32(), 31);
			
			double tr = _record.tr;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "tr");
			WriteFromDouble(tr,ptr.ToInt32());

			double tr1 = _record.tr1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "tr1");
			WriteFromDouble(tr1,ptr.ToInt32());

			double srf = _record.srf;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "srf");
			WriteFromDouble(srf,ptr.ToInt32());

			double prc1 = _record.prc1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prc1");
			WriteFromDouble(prc1,ptr.ToInt32());

			double r = _record.r;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r");
			WriteFromDouble(r,ptr.ToInt32());

			double r1 = _record.r1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r1");
			WriteFromDouble(r1,ptr.ToInt32());

			double r2 = _record.r2;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "r2");
			WriteFromDouble(r2,ptr.ToInt32());

			double sec = _record.sec;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "sec");
			WriteFromDouble(sec,ptr.ToInt32());

			double b = _record.b;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "b");
			WriteFromDouble(b,ptr.ToInt32());

			byte cat = _record.cat;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "cat");
			WriteFromChar(cat,ptr.ToInt32());

			double e = _record.e;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "e");
			WriteFromDouble(e,ptr.ToInt32());

			double e1 = _record.e1;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "e1");
			WriteFromDouble(e1,ptr.ToInt32());

			double ex = _record.ex;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "ex");
			WriteFromDouble(ex,ptr.ToInt32());

			string des = _record.des;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "des");
			WriteFromString(des,ptr.ToInt32(), 31);

			double prc = _record.prc;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prc");
			WriteFromDouble(prc,ptr.ToInt32());

			double pds = _record.pds;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "pds");
			WriteFromDouble(pds,ptr.ToInt32());
		}
		#endregion
		
		#region KEY 0 search
		
		/// <summary>
		/// Looks up a record by key 0, made of cat plus nom. Each key field is copied into a
		/// scratch buffer the size of cle_profil_0, at its offset within the key struct rather than
		/// the record struct. The base byte-array FindRec then does the search. On success the
		/// found record is decoded into m_Enregistrement; on failure m_Enregistrement keeps its
		/// earlier contents.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_profil_0 structure)
		{
			byte[] Enregistrement_A_Manipuler = new byte[1];
			IntPtr ptr;
			Type blockType = structure.GetType();
			
			// The one-byte array is always replaced here by one the marshaled size of the key
			// struct, and bytes not set below stay zero.
			if(Enregistrement_A_Manipuler.Length<=1) { Enregistrement_A_Manipuler = new byte[Marshal.SizeOf(blockType)];}
			
			byte cat = structure.cat;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "cat");
			BaseTable.AddToTabByte(ref Enregistrement_A_Manipuler, cat,ptr.ToInt32());
			
			string nom = structure.nom;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			BaseTable.AddToTabByte(ref Enregistrement_A_Manipuler, nom,ptr.ToInt32());
			
			// StructureFromBuffer reads the base buffer, so m_Enregistrement shows the found
			// record only after this search reports true.
			if(FindRec(Enregistrement_A_Manipuler)==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return true;
			}
			return false;
		}
		#endregion
		
		#region KEY 1 search - 1 only key
		
		/// <summary>
		/// Same steps as the key 0 search, but cle_profil_1 carries only nom, so the lookup is by
		/// name alone.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_profil_1 structure)
		{
			byte[] Enregistrement_A_Manipuler = new byte[1];
			IntPtr ptr;
			Type blockType = structure.GetType();
			
			if(Enregistrement_A_Manipuler.Length<=1) { Enregistrement_A_Manipuler = new byte[Marshal.SizeOf(blockType)];}
			
			string nom = structure.nom;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			BaseTable.AddToTabByte(ref Enregistrement_A_Manipuler, nom,ptr.ToInt32());
			
			if(FindRec(Enregistrement_A_Manipuler)==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return true;
			}
			return false;
		}
		#endregion
		#region Instructions pour le fichier

		/// <summary>
		/// Moves with the base class and, only if that returns true, decodes the buffer into
		/// m_Enregistrement; a false result leaves the previous record in place.
		/// </summary>
		public override bool MoveToFirstRec()
        {
			if(base.MoveToFirstRec()==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return(true);
			}
			return(false);
        }

		/// <summary>
		/// Same pattern as MoveToFirstRec: decode only after the base move succeeds.
		/// </summary>
		public override bool MoveToLastRec()
        {
			if(base.MoveToLastRec()==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return(true);
			}
			return(false);
        }

		/// <summary>
		/// Decodes the new current record only when the base move reports success.
		/// </summary>
		public override bool MoveToNextRec()
        {
			if(base.MoveToNextRec()==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return(true);
			}
			return(false);
        }

		/// <summary>
		/// As with the other moves, a failed base call skips the decode.
		/// </summary>
		public override bool MoveToPreviousRec()
        {
			if(base.MoveToPreviousRec()==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return(true);
			}
			return(false);
        }
		
        /// <summary>
        /// The buffer is filled from m_Enregistrement before the base insert, so the stored data is
        /// whatever the caller set there.
        /// </summary>
        public override bool InsertRec()
        {
			StructureToBuffer(m_Enregistrement);
			return(base.InsertRec());
        }

        /// <summary>
        /// Same order as InsertRec: encode m_Enregistrement first, then call the base update.
        /// </summary>
        public override bool UpdateRec()
        {
			StructureToBuffer(m_Enregistrement);
			return(base.UpdateRec());
        }
		#endregion
	}
}
