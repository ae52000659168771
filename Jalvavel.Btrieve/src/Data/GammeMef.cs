/*
 * Maps one fixed-layout record struct onto the record buffer that BaseTable manages. Each field's
 * byte offset comes from Marshal.OffsetOf on the record type, and inherited helpers convert
 * between buffer bytes and struct fields. Key lookups and navigation call the base operation and,
 * only when it succeeds, copy the buffer into m_Enregistrement. Insert and update go the other way
 * and copy m_Enregistrement into the buffer before the base call. Callers therefore fill
 * m_Enregistrement before inserting or updating, and read it after a successful move or find.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;
namespace Jalvavel.Btrieve.Data
{
	
	
	
	public class GammeMef : BaseTable
	{
		
		/// <summary>
		/// Record type whose marshaled layout supplies every field offset and the record size. It
		/// is set once in the constructor and reused by all reads and writes.
		/// </summary>
		Type typeEnregistrement;
		
		
		
		/// <summary>
		/// Current record. It is replaced only after a successful find or move, and it is the
		/// source of data for InsertRec and UpdateRec.
		/// </summary>
		public Jalvavel.Btrieve.Data.Rec.rec_gammemef m_Enregistrement;
		
		public GammeMef()
		{
			typeEnregistrement = typeof(Jalvavel.Btrieve.Data.Rec.rec_gammemef);
			// The marshaled size counts the fixed-width string and filler fields as well as the
			// numeric fields, so it is the full byte length of one record layout.
			m_Enregistrement_Size =Marshal.SizeOf(typeEnregistrement);
		}

		
		public override bool OpenFile(string PathWithoutFileName)
		{
		    // Trimming first keeps trailing blanks from defeating the EndsWith test and from
		    // ending up inside the full name.
		    PathWithoutFileName = PathWithoutFileName.Trim();
		    string NomComplet = "";
		    // Chooses between two suffixes depending on how the trimmed path ends, so the name
		    // built here is always the path plus exactly one suffix.
		    if (PathWithoutFileName.EndsWith(d.hz(35690)))
		        NomComplet = PathWithoutFileName + d.hz(35692);
		    else
		        NomComplet = PathWithoutFileName + d.hz(35611);

		    // The result is whatever the base open reports for the full name.
		    return base.OpenFile(NomComplet);
		}
		
		
		
		
		
		
		/// <summary>
		/// Builds a new struct from the current buffer, one field at a time, at the offset of the
		/// named field. Marshal.OffsetOf throws ArgumentException if a name is not a field of the
		/// record type. Each read targets its own offset, so the order of the reads does not affect
		/// the result.
		/// </summary>
		private Jalvavel.Btrieve.Data.Rec.rec_gammemef LireEnregistrement()
		{
			Jalvavel.Btrieve.Data.Rec.rec_gammemef temp = new rec_gammemef();
			IntPtr ofs;
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35597));
			temp.tps = ReadToDouble(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35633));
			temp.pds = ReadToDouble(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35637));
			// String widths are passed explicitly (16, 92 and 32 here and below). They must match
			// the field widths used when writing, or neighbouring fields would be read as part of
			// the string.
			temp.des = ReadToString(ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35597));
			temp.prx = ReadToDouble(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35641));
			temp.filler = ReadToString(ofs.ToInt32(),92);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35618));
			temp.liv = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35622));
			temp.eqp = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35626));
			temp.cts = ReadToDouble(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35630));
			temp.finr = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(35799));
			temp.pce = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38663));
			temp.grp = ReadToString(ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38671));
			temp.flg = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38440));
			temp.tim = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38444));
			temp.deb = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38612));
			temp.prg = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38592));
			temp.fin = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38596));
			temp.srf = ReadToDouble(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38600));
			temp.mef = ReadToString(ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38604));
			temp.env = ReadToInt(ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38628));
			temp.bar = ReadToString(ofs.ToInt32(),32);
			return temp;
		}
		
		/// <summary>
		/// Copies every field of the given struct into the buffer at its marshaled offset, with the
		/// same fixed string widths used when reading. It writes only to the buffer, and the base
		/// InsertRec or UpdateRec call then uses that buffer.
		/// </summary>
		private void EcrireEnregistrement(Jalvavel.Btrieve.Data.Rec.rec_gammemef structure)
		{
			IntPtr ofs;
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38582));
			this.WriteFromString(structure.mef,ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38586));
			this.WriteFromInt(structure.env,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38590));
			this.WriteFromString(structure.grp,ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38562));
			this.WriteFromInt(structure.liv,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(38570));
			this.WriteFromInt(structure.tim,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37215));
			this.WriteFromDouble(structure.prx,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37187));
			this.WriteFromDouble(structure.tps,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37191));
			this.WriteFromString(structure.filler,ofs.ToInt32(),92);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37196));
			this.WriteFromDouble(structure.srf,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37232));
			this.WriteFromInt(structure.pce,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37236));
			this.WriteFromDouble(structure.pds,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37240));
			this.WriteFromDouble(structure.cts,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37244));
			this.WriteFromString(structure.bar,ofs.ToInt32(),32);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37216));
			this.WriteFromInt(structure.fin,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37220));
			this.WriteFromInt(structure.prg,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37224));
			this.WriteFromInt(structure.deb,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37228));
			this.WriteFromString(structure.des,ofs.ToInt32(),16);
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37136));
			this.WriteFromInt(structure.finr,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37143));
			this.WriteFromInt(structure.flg,ofs.ToInt32());
			ofs = System.Runtime.InteropServices.Marshal.OffsetOf(typeEnregistrement, d.hz(37147));
			this.WriteFromInt(structure.eqp,ofs.ToInt32());
		}
		
		
		
		/// <summary>
		/// Looks up a record by a two-part key. A byte array as long as the marshaled key struct is
		/// filled with mef and grp at their own offsets within that key layout, then passed to the
		/// byte-array FindRec overload.
		/// </summary>
		public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_gammemef_0 structure)
		{
		    byte[] tabbyte = null;
		    Type tempo = structure.GetType();
		    IntPtr ofs;
		    // A new byte array starts zero-filled, so any key bytes not covered by the two copied
		    // fields stay zero in the search key.
		    tabbyte = new Byte[Marshal.SizeOf(tempo)];
		    ofs = System.Runtime.InteropServices.Marshal.OffsetOf(tempo, d.hz(37170));
		    AddToTabByte(ref tabbyte, structure.mef, ofs.ToInt32());
		    ofs = System.Runtime.InteropServices.Marshal.OffsetOf(tempo, d.hz(37174));
		    AddToTabByte(ref tabbyte, structure.grp, ofs.ToInt32());
		    // On a failed lookup, m_Enregistrement keeps whatever record it held before.
		    if (!FindRec(tabbyte))
		        return false;
		    m_Enregistrement = LireEnregistrement();
		    return true;
		}

		
		
		
		
		
		
		/// <summary>
		/// Each move method follows the same pattern: the base move positions the buffer, and the
		/// record is decoded only when that move succeeds.
		/// </summary>
		public override bool MoveToFirstRec()
		{
		    if (!base.MoveToFirstRec())
		        return false;
		    m_Enregistrement = LireEnregistrement();
		    return true;
		}
		
		public override bool MoveToLastRec()
		{
		    if (!base.MoveToLastRec())
		        return false;
		    m_Enregistrement = LireEnregistrement();
		    return true;
		}
		
		public override bool MoveToNextRec()
		{
		    if (!base.MoveToNextRec())
		        return false;
		    m_Enregistrement = LireEnregistrement();
		    return true;
		}
		
		public override bool MoveToPreviousRec()
		{
		    if (!base.MoveToPreviousRec())
		        return false;
		    m_Enregistrement = LireEnregistrement();
		    return true;
		}
		
		/// <summary>
		/// The current record must be copied into the buffer first. Otherwise the base insert would
		/// store whatever the buffer last held from a read.
		/// </summary>
		public override bool InsertRec()
		{
		    EcrireEnregistrement(m_Enregistrement);
		    return base.InsertRec();
		}
		

		/// <summary>
		/// As with insert, the buffer is refreshed from m_Enregistrement so the base update writes
		/// the caller's changes rather than the last record read.
		/// </summary>
		public override bool UpdateRec()
		{
		    EcrireEnregistrement(m_Enregistrement);
		    return base.UpdateRec();
		}
	}
}
