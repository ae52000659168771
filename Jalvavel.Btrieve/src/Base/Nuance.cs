/*
 * Connects the Nuance.btr table to the rec_nuance layout, with four fields: des, filler, dens and
 * nom. Reads that succeed, whether a first, last, next or previous move or a key 0 lookup, rebuild
 * m_Enregistrement from the base record. InsertRec and UpdateRec push m_Enregistrement back into
 * the base record before delegating. Every offset comes from Marshal.OffsetOf on rec_nuance by
 * field name.
 */
using System;
namespace Jalvavel.Btrieve.Base
{
	public class Nuance : BaseTable
	{
		private Type m_Enregistrement_Type;
		/// <summary>
		/// Caller-facing record, replaced after each successful read and serialized on insert or
		/// update.
		/// </summary>
		public Rec.rec_nuance m_Enregistrement;
		
		public Nuance()
		{
			    m_Enregistrement_Type = typeof(Rec.rec_nuance);
			    // Unmanaged size of rec_nuance, recorded in the inherited m_Enregistrement_Size.
			    m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(m_Enregistrement_Type);
			
		}
		
		public override bool OpenFile(string PathWithoutFileName)
		{
			    // Trimming guards against stray spaces around the directory. A null directory
			    // throws NullReferenceException.
			    PathWithoutFileName = PathWithoutFileName.Trim();
			    string FullPathName = "";
			
			    // The separator is added only when absent, so C:\data becomes C:\data\Nuance.btr.
			    if (PathWithoutFileName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			    {
			        FullPathName = PathWithoutFileName + "Nuance.btr";
			    }
			    else
			    {
			        FullPathName = PathWithoutFileName + @"\Nuance.btr";
			    }
			
			    return base.OpenFile(FullPathName);
			
		}
		
		/// <summary>
		/// Reads four fields, each at its named offset: des and nom with width 32, filler with
		/// width 24, and dens as a double. A field name here that no longer exists in rec_nuance
		/// makes OffsetOf throw ArgumentException.
		/// </summary>
		private Jalvavel.Btrieve.Base.Rec.rec_nuance ReadStructureMemory()
		{
			    Type InitialStructure_type = null;
			    Jalvavel.Btrieve.Base.Rec.rec_nuance Structure = new Jalvavel.Btrieve.Base.Rec.rec_nuance();
			    InitialStructure_type = m_Enregistrement_Type;
			
			
			    IntPtr ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "des");
			    Structure.des = ReadToString(ptr.ToInt32(), 32);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    Structure.filler = ReadToString(ptr.ToInt32(), 24);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "dens");
			    Structure.dens = ReadToDouble(ptr.ToInt32());
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    Structure.nom = ReadToString(ptr.ToInt32(), 32);
			
			    return Structure;
			
		}
		
		/// <summary>
		/// Uses the same widths as the read, 32, 24 and 32, so a record written and read back keeps
		/// its field sizes. The call order is free because the offsets are independent.
		/// </summary>
		private void WriteStructureMemory(Jalvavel.Btrieve.Base.Rec.rec_nuance Structure)
		{
			    Type InitialStructure_type = m_Enregistrement_Type;
			    IntPtr ptr;
			
			    string _des = Structure.des;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "des");
			    WriteFromString(_des, ptr.ToInt32(), 32);
			    string _filler = Structure.filler;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    WriteFromString(_filler, ptr.ToInt32(), 24);
			    string _nom = Structure.nom;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    WriteFromString(_nom, ptr.ToInt32(), 32);
			    double _dens = Structure.dens;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "dens");
			    WriteFromDouble(_dens, ptr.ToInt32());
			
		}
		
		/// <summary>
		/// Only nom takes part in the key. It is copied into a zeroed buffer of cle_nuance_0's size
		/// at nom's offset. If the lookup fails, the previous m_Enregistrement stays.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_nuance_0 structure)
		{
			    byte[] bytes = null;
			    Type InitialStructure_type = typeof(Cle.cle_nuance_0);
			    IntPtr ptr;
			    bytes = new byte[System.Runtime.InteropServices.Marshal.SizeOf(InitialStructure_type)];
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    string _nom = structure.nom;
			    AddToTabByte(ref bytes, _nom, ptr.ToInt32());
			    if (FindRec(bytes) == true)
			    {
			        m_Enregistrement = ReadStructureMemory();
			        return true;
			    }
			    else
			    {
			        return false;
			    }
			
		}
		
		public override bool MoveToFirstRec()
		{
			    // On false, the earlier record stays in m_Enregistrement, so callers should check
			    // the return before using it.
			    if (base.MoveToFirstRec() == true)
			    {
			        m_Enregistrement = ReadStructureMemory();
			        return true;
			    }
			    else
			    {
			        return false;
			    }
			
		}
		
		public override bool MoveToLastRec()
		{
			    if (base.MoveToLastRec() == true)
			    {
			        m_Enregistrement = ReadStructureMemory();
			        return true;
			    }
			    else
			    {
			        return false;
			    }
			
		}
		
		public override bool MoveToNextRec()
		{
			    if (base.MoveToNextRec() == true)
			    {
			        m_Enregistrement = ReadStructureMemory();
			        return true;
			    }
			    else
			    {
			        return false;
			    }
			
		}
		
		public override bool MoveToPreviousRec()
		{
			    if (base.MoveToPreviousRec() == true)
			    {
			        m_Enregistrement = ReadStructureMemory();
			        return true;
			    }
			    else
			    {
			        return false;
			    }
			
		}
		
		public override bool InsertRec()
		{
			    // This write must come before base.InsertRec, since the base call has no parameter
			    // carrying the record.
			    WriteStructureMemory(m_Enregistrement);
			    return base.InsertRec();
			
		}
		
		public override bool UpdateRec()
		{
			    // Serializes m_Enregistrement first, for the same reason as in InsertRec.
			    WriteStructureMemory(m_Enregistrement);
			    return base.UpdateRec();
			
		}
		
	}
	
}
