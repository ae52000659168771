/*
 * Converts records of a Btrieve data file between their raw bytes and a managed rec_meb value. Meb
 * extends BaseTable: OpenFile builds the file's full path, and each key lookup or navigation call
 * lets the base class position on a record before decoding it into m_Enregistrement. InsertRec and
 * UpdateRec go the other way, encoding m_Enregistrement before delegating to the base class. Every
 * byte position is taken from Marshal.OffsetOf on rec_meb or on the nested structure type, so the
 * declared layout of those structs defines the record format. Callers read a record, edit
 * m_Enregistrement, then insert or update.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
	public class Meb: BaseTable
	{
		/// <summary>
		/// Cached rec_meb type, used as the layout source for every field offset in the record and
		/// for the record size set in the constructor.
		/// </summary>
		private Type Rec_Type;
		/// <summary>
		/// Cached type of the nested structure, whose member offsets are added to the start of each
		/// dorrevik field.
		/// </summary>
		private Type Structure_Type;

		/// <summary>
		/// Current record. It is replaced only after a successful lookup or move; a failed call
		/// leaves the earlier value in place. InsertRec and UpdateRec encode whatever it holds at
		/// the time of the call.
		/// </summary>
		public rec_meb m_Enregistrement;

		public Meb()
		{
			Rec_Type = typeof(rec_meb);
			Structure_Type = typeof(structure);
			// The inherited size is the marshaled size of rec_meb, so it follows that struct's
			// layout, including any padding the layout produces, rather than the sum of the field
			// widths used below.
			m_Enregistrement_Size = Marshal.SizeOf(Rec_Type);
		}

		public override bool OpenFile(string PathWithoutFileName)
		{
			// Trimming before the EndsWith test keeps a trailing space from hiding a trailing
			// backslash. A null argument throws here, before any path is built.
			PathWithoutFileName = PathWithoutFileName.Trim();
			string PathWithFileName = "";

			// Both forms give the same result, for example "C:\data\" and "C:\data" both become
			// "C:\data\B7/MEB_0.dat". An empty string becomes "\B7/MEB_0.dat".
			if(PathWithoutFileName.EndsWith(@"\"))
				PathWithFileName = PathWithoutFileName + "B7/MEB_0.dat";
			else
				PathWithFileName = PathWithoutFileName + @"\B7/MEB_0.dat";
			

			// The base class opens the combined path, and its result is returned unchanged.
			return base.OpenFile(PathWithFileName);
		}
		
		/// <summary>
		/// Offset is where this structure starts inside the record. Each member lands at that start
		/// plus its own offset within structure. For example, if dorrevik4 starts at 200 and qte sits 4
		/// bytes into structure, qte is written at byte 204.
		/// </summary>
		private void WriteFromstructure(structure D, int Offset)
		{
			WriteFromInt(D.idt,Marshal.OffsetOf(Structure_Type, "idt").ToInt32() + Offset);
			WriteFromInt(D.qte,Marshal.OffsetOf(Structure_Type, "qte").ToInt32() + Offset);
		}
		
		/// <summary>
		/// Reads back the two members written by WriteFromstructure, using the same offset rule.
		/// Both members of the local are assigned before it is returned, which C# requires for an
		/// uninitialised struct local.
		/// </summary>
		private structure ReadTostructure(int Offset)
		{
			structure D;

			 D.idt = ReadToInt(Marshal.OffsetOf(Structure_Type, "idt").ToInt32() + Offset);
			 D.qte = ReadToInt(Marshal.OffsetOf(Structure_Type, "qte").ToInt32() + Offset);

			return D;
		}
		
		private rec_meb ReadToEnregistrement()
		{
			// Each field is read at its absolute offset, so the order of these lines does not
			// matter. For string fields, the length argument is the number of bytes taken from
			// that offset (32, 16, 12 or 3). It has to match the field's size in rec_meb, or the
			// read reaches into the next field's bytes.
			rec_meb D = new rec_meb();

			IntPtr O;

O = Marshal.OffsetOf(Rec_Type, "cod"); D.cod = ReadToString(O.ToInt32(),32);
O = Marshal.OffsetOf(Rec_Type, "rmq"); D.rmq = ReadToString(O.ToInt32(),32);
O = Marshal.OffsetOf(Rec_Type, "cat"); D.cat = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "len"); D.len = ReadToDouble(O.ToInt32());

// Each dorrevik field holds a nested structure. Its start in the record becomes the base offset
// for ReadTostructure, which adds the member offsets to it.
O = Marshal.OffsetOf(Rec_Type, "dorrevik15"); D.dorrevik15 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik16"); D.dorrevik16 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik17"); D.dorrevik17 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik18"); D.dorrevik18 = ReadTostructure(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "pctr"); D.pctr = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "mef"); D.mef = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "cut_00"); D.cut_00 = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "cut_10"); D.cut_10 = ReadToDouble(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "fas"); D.fas = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "ass"); D.ass = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "job"); D.job = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "dwg"); D.dwg = ReadToString(O.ToInt32(),16);

O = Marshal.OffsetOf(Rec_Type, "wgh"); D.wgh = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "sup"); D.sup = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "qty"); D.qty = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "tol"); D.tol = ReadToDouble(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "cut_01"); D.cut_01 = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "cut_11"); D.cut_11 = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "tr0"); D.tr0 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "tr1"); D.tr1 = ReadToInt(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "dorrevik11"); D.dorrevik11 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik12"); D.dorrevik12 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik13"); D.dorrevik13 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik14"); D.dorrevik14 = ReadTostructure(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "tr2"); D.tr2 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "tr3"); D.tr3 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dia0"); D.dia0 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dia1"); D.dia1 = ReadToInt(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "tps"); D.tps = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik_art"); D.dorrevik_art = ReadToString(O.ToInt32(),12);
O = Marshal.OffsetOf(Rec_Type, "dorrevik_com"); D.dorrevik_com = ReadToString(O.ToInt32(),12);
O = Marshal.OffsetOf(Rec_Type, "mod"); D.mod = ReadToByte(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "cnc"); D.cnc = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "mat"); D.mat = ReadToString(O.ToInt32(),32);
O = Marshal.OffsetOf(Rec_Type, "prf"); D.prf = ReadToString(O.ToInt32(),32);
O = Marshal.OffsetOf(Rec_Type, "trt"); D.trt = ReadToString(O.ToInt32(),32);

O = Marshal.OffsetOf(Rec_Type, "sc"); D.sc = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "sp"); D.sp = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "sl"); D.sl = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "srs"); D.srs = ReadToDouble(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "sidt"); D.sidt = ReadToInt(O.ToInt32());
// The dorrevik fields are read in groups scattered through the method, not in numeric order. All
// twenty, dorrevik0 through dorrevik19, are covered across the method.
O = Marshal.OffsetOf(Rec_Type, "dorrevik0"); D.dorrevik0 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik1"); D.dorrevik1 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik2"); D.dorrevik2 = ReadTostructure(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "dorrevik3"); D.dorrevik3 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik4"); D.dorrevik4 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik5"); D.dorrevik5 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik6"); D.dorrevik6 = ReadTostructure(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "pce"); D.pce = ReadToString(O.ToInt32(),16);
O = Marshal.OffsetOf(Rec_Type, "pqty"); D.pqty = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "plg"); D.plg = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "ret"); D.ret = ReadToByte(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "dia2"); D.dia2 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dia3"); D.dia3 = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "qb"); D.qb = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "ord"); D.ord = ReadToInt(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "dorrevik19"); D.dorrevik19 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "tec"); D.tec = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "R90"); D.R90 = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "asl"); D.asl = ReadToByte(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "dorrevik7"); D.dorrevik7 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik8"); D.dorrevik8 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik9"); D.dorrevik9 = ReadTostructure(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "dorrevik10"); D.dorrevik10 = ReadTostructure(O.ToInt32());

O = Marshal.OffsetOf(Rec_Type, "ctr"); D.ctr = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "idt"); D.idt = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "per"); D.per = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "com"); D.com = ReadToString(O.ToInt32(),16);

O = Marshal.OffsetOf(Rec_Type, "typ"); D.typ = ReadToByte(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "chu"); D.chu = ReadToDouble(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "bon"); D.bon = ReadToInt(O.ToInt32());
O = Marshal.OffsetOf(Rec_Type, "nbr"); D.nbr = ReadToInt(O.ToInt32());

// The filler bytes are read as a string as well, so they are written back unchanged by
// WriteFromEnregistrement when the record is saved.
O = Marshal.OffsetOf(Rec_Type, "filler"); D.filler = ReadToString(O.ToInt32(),3);

			// The returned value is a new instance built entirely from the current record bytes,
			// and nothing from the previous m_Enregistrement carries over.
			return D;
		}
		
		/// <summary>
		/// Writes the same set of fields that ReadToEnregistrement reads, in a different order.
		/// Each write targets its own offset, so order has no effect unless two fields overlap in
		/// rec_meb. Bytes not covered by any field, such as layout padding, are not touched by this
		/// method.
		/// </summary>
		private void WriteFromEnregistrement(rec_meb D)
		{
			int Offset;

			// String widths here mirror the read side (cnc 16, prf/mat/trt/cod/rmq 32,
			// dorrevik_art/dorrevik_com 12, filler 3). A changed field size has to be updated in
			// both methods.
			Offset = Marshal.OffsetOf(Rec_Type, "cnc").ToInt32(); WriteFromString(D.cnc, Offset,16);

			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik4").ToInt32(); WriteFromstructure(D.dorrevik4, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik5").ToInt32(); WriteFromstructure(D.dorrevik5, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik6").ToInt32(); WriteFromstructure(D.dorrevik6, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik7").ToInt32(); WriteFromstructure(D.dorrevik7, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "cut_11").ToInt32(); WriteFromDouble(D.cut_11, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "tr0").ToInt32(); WriteFromInt(D.tr0, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "tr1").ToInt32(); WriteFromInt(D.tr1, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "tr2").ToInt32(); WriteFromInt(D.tr2, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "pqty").ToInt32(); WriteFromInt(D.pqty, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "plg").ToInt32(); WriteFromDouble(D.plg, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "ret").ToInt32(); WriteFromByte(D.ret, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "pctr").ToInt32(); WriteFromByte(D.pctr, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "mef").ToInt32(); WriteFromString(D.mef, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "cut_00").ToInt32(); WriteFromDouble(D.cut_00, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "cut_10").ToInt32(); WriteFromDouble(D.cut_10, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "cut_01").ToInt32(); WriteFromDouble(D.cut_01, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "prf").ToInt32(); WriteFromString(D.prf, Offset,32);
			Offset = Marshal.OffsetOf(Rec_Type, "mat").ToInt32(); WriteFromString(D.mat, Offset,32);
			Offset = Marshal.OffsetOf(Rec_Type, "trt").ToInt32(); WriteFromString(D.trt, Offset,32);
			Offset = Marshal.OffsetOf(Rec_Type, "cod").ToInt32(); WriteFromString(D.cod, Offset,32);
			Offset = Marshal.OffsetOf(Rec_Type, "chu").ToInt32(); WriteFromDouble(D.chu, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "bon").ToInt32(); WriteFromInt(D.bon, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "nbr").ToInt32(); WriteFromInt(D.nbr, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "ctr").ToInt32(); WriteFromByte(D.ctr, Offset);
			// Nested structures are written through WriteFromstructure with the field's start
			// offset as the base. Each call writes that structure's idt and qte.
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik0").ToInt32(); WriteFromstructure(D.dorrevik0, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik1").ToInt32(); WriteFromstructure(D.dorrevik1, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik2").ToInt32(); WriteFromstructure(D.dorrevik2, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik3").ToInt32(); WriteFromstructure(D.dorrevik3, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "sup").ToInt32(); WriteFromDouble(D.sup, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "qty").ToInt32(); WriteFromInt(D.qty, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "tol").ToInt32(); WriteFromDouble(D.tol, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "sc").ToInt32(); WriteFromDouble(D.sc, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "idt").ToInt32(); WriteFromInt(D.idt, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "per").ToInt32(); WriteFromDouble(D.per, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "com").ToInt32(); WriteFromString(D.com, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "pce").ToInt32(); WriteFromString(D.pce, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik8").ToInt32(); WriteFromstructure(D.dorrevik8, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik9").ToInt32(); WriteFromstructure(D.dorrevik9, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik10").ToInt32(); WriteFromstructure(D.dorrevik10, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik11").ToInt32(); WriteFromstructure(D.dorrevik11, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dia3").ToInt32(); WriteFromInt(D.dia3, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "qb").ToInt32(); WriteFromInt(D.qb, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "ord").ToInt32(); WriteFromInt(D.ord, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "sidt").ToInt32(); WriteFromInt(D.sidt, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "job").ToInt32(); WriteFromString(D.job, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "dwg").ToInt32(); WriteFromString(D.dwg, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "ass").ToInt32(); WriteFromString(D.ass, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "tps").ToInt32(); WriteFromDouble(D.tps, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik15").ToInt32(); WriteFromstructure(D.dorrevik15, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik16").ToInt32(); WriteFromstructure(D.dorrevik16, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik17").ToInt32(); WriteFromstructure(D.dorrevik17, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik18").ToInt32(); WriteFromstructure(D.dorrevik18, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik19").ToInt32(); WriteFromstructure(D.dorrevik19, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik12").ToInt32(); WriteFromstructure(D.dorrevik12, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik13").ToInt32(); WriteFromstructure(D.dorrevik13, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik14").ToInt32(); WriteFromstructure(D.dorrevik14, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "sp").ToInt32(); WriteFromDouble(D.sp, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "sl").ToInt32(); WriteFromDouble(D.sl, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "srs").ToInt32(); WriteFromDouble(D.srs, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "typ").ToInt32(); WriteFromByte(D.typ, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "tr3").ToInt32(); WriteFromInt(D.tr3, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dia0").ToInt32(); WriteFromInt(D.dia0, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dia1").ToInt32(); WriteFromInt(D.dia1, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dia2").ToInt32(); WriteFromInt(D.dia2, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik_art").ToInt32(); WriteFromString(D.dorrevik_art, Offset,12);
			Offset = Marshal.OffsetOf(Rec_Type, "dorrevik_com").ToInt32(); WriteFromString(D.dorrevik_com, Offset,12);
			Offset = Marshal.OffsetOf(Rec_Type, "mod").ToInt32(); WriteFromByte(D.mod, Offset);
			// filler is written back with the 3-byte width it was read with, so a record that was
			// read and then updated keeps those bytes as they were.
			Offset = Marshal.OffsetOf(Rec_Type, "filler").ToInt32(); WriteFromString(D.filler, Offset,3);
			Offset = Marshal.OffsetOf(Rec_Type, "tec").ToInt32(); WriteFromByte(D.tec, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "R90").ToInt32(); WriteFromByte(D.R90, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "asl").ToInt32(); WriteFromByte(D.asl, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "fas").ToInt32(); WriteFromString(D.fas, Offset,16);
			Offset = Marshal.OffsetOf(Rec_Type, "rmq").ToInt32(); WriteFromString(D.rmq, Offset,32);
			Offset = Marshal.OffsetOf(Rec_Type, "cat").ToInt32(); WriteFromByte(D.cat, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "len").ToInt32(); WriteFromDouble(D.len, Offset);
			Offset = Marshal.OffsetOf(Rec_Type, "wgh").ToInt32(); WriteFromDouble(D.wgh, Offset);
		}

		//Methodes B

		public bool FindRec(cle_meb_0 structure)
		{
			// Builds the key as a byte array sized to cle_meb_0's marshaled layout. Each key
			// member is copied to its own offset, so bytes between or after the members stay zero.
			// For example, if bon sat at offset 16 in cle_meb_0, its bytes would start at K[16].
			Type Type_index = structure.GetType();
			byte[] K = new byte[Marshal.SizeOf(Type_index)];

			IntPtr O;
			O = Marshal.OffsetOf(Type_index, "mef"); AddToTabByte(ref K, structure.mef, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "bon"); AddToTabByte(ref K, structure.bon, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "ord"); AddToTabByte(ref K, structure.ord, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "idt"); AddToTabByte(ref K, structure.idt, O.ToInt32());

			// A miss returns false before decoding, so m_Enregistrement still holds the previous
			// record. Callers have to check the result before trusting it.
			if(!FindRec(K)) return false;
			// On a hit, the located record is decoded immediately, so m_Enregistrement matches the
			// record the lookup found.
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		/// <summary>
		/// Same construction as the cle_meb_0 overload, but built from the com, bon, idt and pce
		/// members of cle_meb_1. Member offsets come from that key's own layout, not from the
		/// record's.
		/// </summary>
		public bool FindRec(cle_meb_1 structure)
		{
			Type Type_index = structure.GetType();
			byte[] K = new byte[Marshal.SizeOf(Type_index)];

			IntPtr O;
			O = Marshal.OffsetOf(Type_index, "com"); AddToTabByte(ref K, structure.com, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "bon"); AddToTabByte(ref K, structure.bon, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "idt"); AddToTabByte(ref K, structure.idt, O.ToInt32());
			O = Marshal.OffsetOf(Type_index, "pce"); AddToTabByte(ref K, structure.pce, O.ToInt32());

			// Only the key bytes reach the base lookup. The key type picks this overload at
			// compile time, and the base FindRec(byte[]) receives just the array.
			if(!FindRec(K)) return false;
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		//Methodes C
		public override bool MoveToFirstRec()
		{
			// Every navigation override follows one pattern: the base class moves, and only on
			// success is the new record decoded into m_Enregistrement. On failure, such as past
			// the last record, the old value remains.
			if(!base.MoveToFirstRec()) return false;
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		public override bool MoveToLastRec()
		{
			// Same pattern as MoveToFirstRec, for the last record.
			if(!base.MoveToLastRec()) return false;
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		public override bool MoveToNextRec()
		{
			// Repeated calls from MoveToFirstRec walk forward, with m_Enregistrement refreshed
			// after each successful step.
			if(!base.MoveToNextRec()) return false;
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		public override bool MoveToPreviousRec()
		{
			// Mirror of MoveToNextRec, moving backward. A false return leaves the last decoded
			// record in m_Enregistrement.
			if(!base.MoveToPreviousRec()) return false;
			m_Enregistrement = ReadToEnregistrement(); return true;
		}

		public override bool InsertRec()
		{
			// base.InsertRec takes no arguments, so encoding m_Enregistrement first is how the
			// caller's edits reach the insert. Skipping this step would hand the base class
			// whatever bytes were last read or written.
			WriteFromEnregistrement(this.m_Enregistrement);
			return base.InsertRec();
		}

		public override bool UpdateRec()
		{
			// Every field is rewritten from m_Enregistrement. A value that was not loaded by a
			// prior read replaces all stored fields, filler included, with its own contents.
			WriteFromEnregistrement(this.m_Enregistrement);
			return base.UpdateRec();
		}
	}
}
