/*
 * Maps the DESCRIPTIFEXP.DAT file onto a managed rec_descriptexp record, on top of BaseTable. Each
 * successful cursor move or key lookup copies the base record buffer into m_Enregistrement, field
 * by field, at the offsets Marshal reports for rec_descriptexp. InsertRec and UpdateRec do the
 * reverse, copying m_Enregistrement into that buffer before the base call. After a false result,
 * m_Enregistrement still holds its previous contents.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;


namespace Jalvavel.Btrieve.Data
{
	public class DescriptExp : BaseTable
	{
		#region Membres
		/// <summary>
		/// Cached layout type; every Marshal.OffsetOf lookup in this class uses it, so reads and
		/// writes agree on offsets.
		/// </summary>
		private System.Type EnregistrementType;
		/// <summary>
		/// Current record: refreshed only when a move or FindRec returns true, and read back by
		/// InsertRec and UpdateRec.
		/// </summary>
		public rec_descriptexp m_Enregistrement;
		#endregion  //Membres

		#region Constructeurs
		public DescriptExp()
		{
			 EnregistrementType = typeof(rec_descriptexp);
			 // The inherited record size comes from the unmanaged layout, which can differ from
			 // the managed size of the struct.
			 m_Enregistrement_Size = Marshal.SizeOf(EnregistrementType);
		}
		#endregion  //Constructeurs

		#region Accesseurs
		public override bool OpenFile(string PathWithoutFileName)
		{
			// A null path throws a NullReferenceException here, and an empty path ends up as
			// "\DESCRIPTIFEXP.DAT".
			PathWithoutFileName = PathWithoutFileName.Trim();
			string FullFileName="";
			// The separator is added only when missing, so both "C:\data" and "C:\data\" give
			// "C:\data\DESCRIPTIFEXP.DAT".
			if(PathWithoutFileName.EndsWith(@"\"))
			{
				FullFileName = PathWithoutFileName + "DESCRIPTIFEXP.DAT";
			}
			else
			{
				FullFileName = PathWithoutFileName + @"\" + "DESCRIPTIFEXP.DAT";
			}
			return base.OpenFile(FullFileName);
		}
		#endregion  //Accesseurs

		#region Transferts Buffer-->Structures
		/// <summary>
		/// Builds a new record from the current buffer, reading each string at its marshalled
		/// offset with a fixed length; these lengths must match the declared field sizes.
		/// </summary>
		private rec_descriptexp ReadStructureEnregistrement()
		{
			rec_descriptexp structure = new rec_descriptexp();

			IntPtr Decalage_Fic;

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "filler");
			structure.filler = ReadToString(Decalage_Fic.ToInt32(), 33);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "des");
			structure.des = ReadToString(Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "nom");
			structure.nom = ReadToString(Decalage_Fic.ToInt32(), 16);

			return structure;
		}
	

		#endregion  //Transferts Buffer-->Structures

		#region Transferts Structures-->Buffer
		/// <summary>
		/// Uses the same offsets and lengths as ReadStructureEnregistrement; each field lands at
		/// its own offset, so the write order need not follow the read order.
		/// </summary>
		private void WriteFromStructureEnregistrement(rec_descriptexp structure)
		{
			IntPtr Decalage_Fic;

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "nom");
			WriteFromString(structure.nom, Decalage_Fic.ToInt32(), 16);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "filler");
			WriteFromString(structure.filler, Decalage_Fic.ToInt32(), 33);

			Decalage_Fic = Marshal.OffsetOf(EnregistrementType, "des");
			WriteFromString(structure.des, Decalage_Fic.ToInt32(), 16);
		}
	
		#endregion //Transferts Structures-->Buffer

		#region CursorMoveMethods
		public bool FindRec(cle_descriptexp_0 structure)
		{
			System.Type cleType = structure.GetType();
			byte [] cleAFouiller = null;

			// The new array is zero-filled, so any key bytes not covered by nom or des stay zero.
			cleAFouiller = new byte[Marshal.SizeOf(cleType)];	
			AddToTabByte(ref cleAFouiller, structure.nom, Marshal.OffsetOf(cleType, "nom").ToInt32());				
			AddToTabByte(ref cleAFouiller, structure.des, Marshal.OffsetOf(cleType, "des").ToInt32());				

			// Calls the inherited byte-array overload; only on success is the found record
			// decoded.
			if (FindRec(cleAFouiller))
			{	
				m_Enregistrement = ReadStructureEnregistrement();
				
				return true;
			}
			else 
			{			
				// m_Enregistrement keeps the record it held before the failed lookup.
				return false;
			}	
		}
		/// <summary>
		/// All four moves follow one pattern: on true the new position is decoded into
		/// m_Enregistrement, and on false it is left untouched.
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
		public override bool InsertRec()
		{
			// The caller fills m_Enregistrement first, because its contents overwrite the buffer
			// before the base insert runs.
			WriteFromStructureEnregistrement(m_Enregistrement);
			return base.InsertRec();					
		}
		public override bool UpdateRec()
		{
			WriteFromStructureEnregistrement(m_Enregistrement);
			return base.UpdateRec();		
		}
		#endregion
	}

}
