/*
 * Binds the Famille.btr table to the rec_famille record layout on top of BaseTable. Each
 * navigation or key lookup that succeeds copies the current record into the public
 * m_Enregistrement field. Each insert or update first copies that field back into the base record,
 * so callers read and edit m_Enregistrement rather than raw bytes. Every field position comes from
 * Marshal.OffsetOf on rec_famille.
 */
using System;
namespace Jalvavel.Btrieve.Base
{
	public class Famille : BaseTable
	{
		private Type m_Enregistrement_Type;
		/// <summary>
		/// Current record as seen by callers: refreshed only after a successful read, and the
		/// source of the data for InsertRec and UpdateRec.
		/// </summary>
		public Rec.rec_famille m_Enregistrement;
		
		public Famille()
		{
			    m_Enregistrement_Type = typeof(Rec.rec_famille);
			    // Marshalled byte size of rec_famille, stored in the inherited
			    // m_Enregistrement_Size.
			    m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(m_Enregistrement_Type);
			
		}
		
		public override bool OpenFile(string PathWithoutFileName)
		{
			    // Trimming first means " C:\data " still gives C:\data\Famille.btr. A null path
			    // throws NullReferenceException here.
			    PathWithoutFileName = PathWithoutFileName.Trim();
			    string FullPathName = "";
			
			    // When a trailing separator is already present, the name is appended directly, so
			    // C:\data\ gives C:\data\Famille.btr with no doubled separator.
			    if (PathWithoutFileName.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
			    {
			        FullPathName = PathWithoutFileName + "Famille.btr";
			    }
			    else
			    {
			        FullPathName = PathWithoutFileName + @"\Famille.btr";
			    }
			
			    return base.OpenFile(FullPathName);
			
		}
		
		/// <summary>
		/// Fills a new rec_famille one field at a time, each read at the offset Marshal.OffsetOf
		/// returns for that field name. Renaming a field in rec_famille without changing these
		/// strings makes OffsetOf throw ArgumentException at run time.
		/// </summary>
		private Jalvavel.Btrieve.Base.Rec.rec_famille ReadStructureMemory()
		{
			    Type InitialStructure_type = null;
			    Jalvavel.Btrieve.Base.Rec.rec_famille Structure = new Jalvavel.Btrieve.Base.Rec.rec_famille();
			    InitialStructure_type = m_Enregistrement_Type;
			
			
			    IntPtr ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "des");
			    Structure.des = ReadToString(ptr.ToInt32(), 31);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "arr");
			    Structure.arr = ReadToChar(ptr.ToInt32());
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    Structure.nom = ReadToString(ptr.ToInt32(), 16);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    Structure.filler = ReadToString(ptr.ToInt32(), 20);
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "mul");
			    Structure.mul = ReadToDouble(ptr.ToInt32());
			
			    return Structure;
			
		}
		
		/// <summary>
		/// Writes the same five fields with the same widths as ReadStructureMemory uses. Each write
		/// targets its own offset, so the order of the calls does not matter.
		/// </summary>
		private void WriteStructureMemory(Jalvavel.Btrieve.Base.Rec.rec_famille Structure)
		{
			    Type InitialStructure_type = m_Enregistrement_Type;
			    IntPtr ptr;
			
			    byte _arr = Structure.arr;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "arr");
			    WriteFromChar(_arr, ptr.ToInt32());
			    double _mul = Structure.mul;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "mul");
			    WriteFromDouble(_mul, ptr.ToInt32());
			    string _des = Structure.des;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "des");
			    WriteFromString(_des, ptr.ToInt32(), 31);
			    string _nom = Structure.nom;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "nom");
			    WriteFromString(_nom, ptr.ToInt32(), 16);
			    string _filler = Structure.filler;
			    ptr = System.Runtime.InteropServices.Marshal.OffsetOf(InitialStructure_type, "filler");
			    WriteFromString(_filler, ptr.ToInt32(), 20);
			
		}
		
		/// <summary>
		/// Searches on key 0 by placing only nom, at its offset, into a zeroed buffer sized to
		/// cle_famille_0, then calling the byte-array FindRec overload. A miss leaves
		/// m_Enregistrement unchanged.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_famille_0 structure)
		{
			    byte[] bytes = null;
			    Type InitialStructure_type = typeof(Cle.cle_famille_0);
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
			    // Reloads m_Enregistrement only on success. A false return keeps the previous
			    // record's values.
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
			    // The base call takes no record argument, so edits to m_Enregistrement reach it
			    // only through this write, which must come first.
			    WriteStructureMemory(m_Enregistrement);
			    return base.InsertRec();
			
		}
		
		public override bool UpdateRec()
		{
			    WriteStructureMemory(m_Enregistrement);
			    return base.UpdateRec();
			
		}
		
	}
	
}
