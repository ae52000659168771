/*
 * Maps the treatment record of traitem.dbs between the BaseTable byte buffer and the public
 * m_Enregistrement field, following the same steps as Profil. Field positions come from
 * Marshal.OffsetOf on rec_traitemt, and strings use fixed byte counts of 32, 32, 16 and 35 that
 * are identical in both directions. Successful searches and moves decode the buffer, while
 * InsertRec and UpdateRec encode m_Enregistrement first.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
	public class Traitement : BaseTable
	{
		private  System.Type TYPEOF;
		
		/// <summary>
		/// Current record. It is replaced only when a search or move succeeds, and it is read by
		/// InsertRec and UpdateRec.
		/// </summary>
		public Jalvavel.Btrieve.Base.Rec.rec_traitemt m_Enregistrement;
			
		public Traitement()
		{
			//Debut
			TYPEOF = typeof(Jalvavel.Btrieve.Base.Rec.rec_traitemt);
			
			// Record size in bytes for the base class, taken from the marshaled layout of
			// rec_traitemt.
			m_Enregistrement_Size = Marshal.SizeOf(TYPEOF);
		}

		/// <summary>
		/// Trims the directory and adds a backslash only when needed, so D:\base and D:\base\ both
		/// yield D:\base\traitem.dbs.
		/// </summary>
		public override bool OpenFile(string PathWithoutFileName)
		{
			PathWithoutFileName = PathWithoutFileName.Trim();
			string strNameFile = "";
			
			if(PathWithoutFileName.EndsWith("\\")==true)
			{
				strNameFile = PathWithoutFileName + "traitem.dbs";
			}
			else
			{
              	strNameFile = PathWithoutFileName + "\\traitem.dbs";
			}
			
			return base.OpenFile(strNameFile);
		}

		
		#region invocation structure
		
		/// <summary>
		/// Decodes nom, filler, uni, anl, prx and des from the buffer by offset. Each name must
		/// match a field of rec_traitemt, or OffsetOf throws.
		/// </summary>
		private Rec.rec_traitemt StructureFromBuffer()
		{
			Type blockType = null;
			IntPtr ptr;
			
			Rec.rec_traitemt  _record = new Rec.rec_traitemt();
			
			#region STRING to FIELDS
			blockType = TYPEOF;
			
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			_record.nom = ReadToString(ptr.ToInt32(),32);

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "filler");
			_record.filler = ReadToString(ptr.ToInt32(),32);

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "uni");
			_record.uni = ReadToChar(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "anl");
			_record.anl = ReadToString(ptr.ToInt32(),16);

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prx");
			_record.prx = ReadToDouble(ptr.ToInt32());

			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "des");
			_record.des = ReadToString(ptr.ToInt32(),35);
			
			#endregion
			
			return _record;
		}
		
		/// <summary>
		/// Writes the record into the base buffer by field offset.
		/// </summary>
		private void StructureToBuffer(Rec.rec_traitemt _record)
		{
			// Writes all six fields. Each goes to its own offset, so writing in a different order
			// from the decode has no effect.
			Type blockType = TYPEOF;
			IntPtr ptr;
			
			byte uni = _record.uni;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "uni");
			WriteFromChar(uni,ptr.ToInt32());

			string filler = _record.filler;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "filler");
			WriteFromString(filler,ptr.ToInt32(), 32);

			string anl = _record.anl;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "anl");
			WriteFromString(anl,ptr.ToInt32(), 16);

			double prx = _record.prx;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "prx");
			WriteFromDouble(prx,ptr.ToInt32());

			string nom = _record.nom;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "nom");
			WriteFromString(nom,ptr.ToInt32(), 32);

			string des = _record.des;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "des");
			WriteFromString(des,ptr.ToInt32(), 35);
		}
		#endregion
		
		#region KEY 0 search
		
		/// <summary>
		/// Searches by key 0, built by placing anl and nom at their offsets within cle_traitemt_0
		/// in a buffer of that struct's size. On success the found record replaces
		/// m_Enregistrement; otherwise the earlier record is kept.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_traitemt_0 structure)
		{
			byte[] Enregistrement_A_Manipuler = new byte[1];
			IntPtr ptr;
			Type blockType = structure.GetType();
			
			if(Enregistrement_A_Manipuler.Length<=1) { Enregistrement_A_Manipuler = new byte[Marshal.SizeOf(blockType)];}
			
			string anl = structure.anl;
			ptr = System.Runtime.InteropServices.Marshal.OffsetOf(blockType, "anl");
			BaseTable.AddToTabByte(ref Enregistrement_A_Manipuler, anl,ptr.ToInt32());
			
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
		/// Decodes into m_Enregistrement only when the base move returns true.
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
		/// Same pattern: a failed base move leaves m_Enregistrement unchanged.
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

		public override bool MoveToNextRec()
        {
			if(base.MoveToNextRec()==true)
			{
				m_Enregistrement = StructureFromBuffer();
				return(true);
			}
			return(false);
        }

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
        /// Encodes m_Enregistrement into the buffer before the base insert, so the caller must fill
        /// it first.
        /// </summary>
        public override bool InsertRec()
        {
			StructureToBuffer(m_Enregistrement);
			return(base.InsertRec());
        }

        /// <summary>
        /// Same order as InsertRec: encode, then call the base update.
        /// </summary>
        public override bool UpdateRec()
        {
			StructureToBuffer(m_Enregistrement);
			return(base.UpdateRec());
        }
		#endregion
	}
}
