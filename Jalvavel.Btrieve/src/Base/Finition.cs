/*
 * Maps the Finition.btr table onto the rec_finition layout, with three fields: nom, filler and
 * thk. Successful moves and key lookups unpack the current record into m_Enregistrement. InsertRec
 * and UpdateRec pack m_Enregistrement back before calling the base operation, so that public field
 * is the only interface for record data.
 */
using System;
namespace Jalvavel.Btrieve.Base
{
	public class Finition : BaseTable
	{
		private Type m_Enregistrement_Type;
		/// <summary>
		/// Filled only by a successful read. Its contents are what InsertRec and UpdateRec send to
		/// the base table.
		/// </summary>
		public Rec.rec_finition m_Enregistrement;
		
		public Finition()
		{
			    m_Enregistrement_Type = typeof(Rec.rec_finition);
			    // Byte size of rec_finition's unmanaged layout, held in the inherited size field.
			    m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(m_Enregistrement_Type);
			
		}
		
		public override bool OpenFile(string PathWithoutFileName)
		{
			    // Surrounding spaces are removed first. A null argument throws
			    // NullReferenceException.
			    PathWithoutFileName = PathWithoutFileName.Trim();
			    string FullPathName = "";
			
			    // Only a missing trailing separator gets one added, so both C:\data and C:\data\
			    // yield C:\data\Finition.btr.
			    if (PathWithoutFileName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			    {
			        FullPathName = PathWithoutFileName + "Finition.btr";
			    }
			    else
			    {
			        FullPathName = PathWithoutFileName + @"\Finition.btr";
			    }
			
			    return base.OpenFile(FullPathName);
			
		}
		
		/// <summary>
		/// Field offsets are looked up by name through Marshal.OffsetOf, so these strings must stay
		/// in step with rec_finition's field names, or OffsetOf throws ArgumentException. The
		/// widths 32 and 20 match those used in WriteStructureMemory.
		/// </summary>
		private Jalvavel.Btrieve.Base.Rec.rec_finition ReadStructureMemory()
		{
			    Type InitialStructure_type = null;
			    Jalvavel.Btrieve.Base.Rec.rec_finition Structure = new Jalvavel.Btrieve.Base.Rec.rec_finition();
			    InitialStructure_type = m_Enregistrement_Type;
			
			
			    IntPtr ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    Structure.nom = ReadToString(ptr.ToInt32(), 32);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    Structure.filler = ReadToString(ptr.ToInt32(), 20);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "thk");
			    Structure.thk = ReadToDouble(ptr.ToInt32());
			
			    return Structure;
			
		}
		
		/// <summary>
		/// Reverse of ReadStructureMemory. Since every value goes to its own offset, filler being
		/// written before nom has no effect on the result.
		/// </summary>
		private void WriteStructureMemory(Jalvavel.Btrieve.Base.Rec.rec_finition Structure)
		{
			    Type InitialStructure_type = m_Enregistrement_Type;
			    IntPtr ptr;
			
			    string _filler = Structure.filler;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    WriteFromString(_filler, ptr.ToInt32(), 20);
			    string _nom = Structure.nom;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    WriteFromString(_nom, ptr.ToInt32(), 32);
			    double _thk = Structure.thk;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "thk");
			    WriteFromDouble(_thk, ptr.ToInt32());
			
		}
		
		/// <summary>
		/// Builds a zero-filled key buffer of cle_finition_0's size holding only nom, then hands it
		/// to the byte-array overload. On a miss, m_Enregistrement is left as it was.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_finition_0 structure)
		{
			    byte[] bytes = null;
			    Type InitialStructure_type = typeof(Cle.cle_finition_0);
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
			    // A failed move leaves m_Enregistrement holding the record from the last
			    // successful read.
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
			    // Packs the caller's edits first, because the base insert works without receiving
			    // the record itself.
			    WriteStructureMemory(m_Enregistrement);
			    return base.InsertRec();
			
		}
		
		public override bool UpdateRec()
		{
			    // Same order as InsertRec: write the fields, then update.
			    WriteStructureMemory(m_Enregistrement);
			    return base.UpdateRec();
			
		}
		
	}
	
}
