/*
 * Maps records of the Select.dat file to and from a rec_select value, on top of the generic
 * BaseTable that holds the open file and a single record buffer. Reads go one way. FindRec, by
 * either of two key structs, or a Move call positions the base table, and on success
 * GetCurrentRecord decodes the buffer field by field into the public m_Enregistrement. Writes go
 * the other way. InsertRec and UpdateRec first encode m_Enregistrement into the same buffer with
 * _WriteCurrentRecord and then call the base operation. Every byte position comes from
 * Marshal.OffsetOf on the struct types, so the struct layouts define the byte format.
 */
using System;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Select overrides OpenFile, the four Move methods, InsertRec and UpdateRec of BaseTable, and
    /// adds two FindRec overloads. Each override wraps the base call in a decode or encode step, so
    /// m_Enregistrement and the base buffer stay in step. The base buffer is shared state: a decode
    /// reads whatever the last base operation left there, and an encode overwrites it before the
    /// base write uses it.
    /// </summary>
    public class Select : Jalvavel.Btrieve.BaseTable
    {
        /// <summary>
        /// Holds the rec_select type once, so every offset lookup in the read and write methods
        /// uses the same layout description.
        /// </summary>
        private System.Type df;
        /// <summary>
        /// The record last loaded by a successful find or move, and the source of the data for
        /// InsertRec and UpdateRec. Callers edit its fields directly before writing.
        /// </summary>
        public rec_select m_Enregistrement;

       /// <summary>
       /// The constructor does not open a file, so OpenFile must be called before any find, move or
       /// write. Both df and m_Enregistrement_Size are set here, and every later offset lookup in
       /// the class depends on df already holding the record type.
       /// </summary>
       public Select()
        {
            // Marshal.OffsetOf takes the field name as a string, so a misspelled or renamed field
            // in rec_select is not caught at compile time. Instead, OffsetOf throws an
            // ArgumentException at run time the first time the read or write for that field runs.
            df = typeof(rec_select);
            // The record size is taken from the marshalled size of rec_select, so it includes any
            // padding the struct layout adds between fields. The base table relies on this value
            // to size the record buffer exchanged with the file.
            m_Enregistrement_Size = Marshal.SizeOf(df);
        }
        /// <summary>
        /// Builds the full data file path from a directory and hands it to base.OpenFile, returning
        /// that result unchanged. Whether the open succeeds, and how a failure is reported, is
        /// decided entirely by the base class. A null argument throws at the Trim call before the
        /// base is reached.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string sDataFileName;
            // The file name is appended with exactly one backslash separator, so "C:\data" and
            // "C:\data\" both open "C:\data\Select.dat". Surrounding whitespace is trimmed first
            // so that a trailing space does not hide an existing backslash.
            if (PathWithoutFileName.EndsWith("\\") == false)
                sDataFileName = PathWithoutFileName + "\\Select.dat";
            else
                sDataFileName = PathWithoutFileName + "Select.dat";
            // An empty or all-whitespace argument trims to "", which does not end with a
            // backslash, so the path passed on is "\Select.dat". Only a trailing backslash is
            // checked, so a directory ending in a forward slash still gets a backslash added:
            // "C:/data/" becomes "C:/data/\Select.dat".
            return base.OpenFile(sDataFileName);
        }
        /// <summary>
        /// Builds a fresh rec_select from the bytes of the record buffer the base table currently
        /// holds. It is only meaningful right after a successful positioning call, because
        /// otherwise the buffer holds whatever the previous operation left there.
        /// </summary>
        private rec_select GetCurrentRecord()
        {
            // The result starts as a default rec_select, and each listed field is then overwritten
            // from the buffer. A field of rec_select that had no line below would come back with
            // its default value rather than with the file's data.
            rec_select _Enregistrement = new rec_select();
            // fOffSet is reused for every field. Each time it is set by OffsetOf and converted
            // with ToInt32 straight away, so its value never carries over from one field to the
            // next.
            IntPtr fOffSet;
            // Every field offset comes from Marshal.OffsetOf on rec_select rather than a
            // hard-coded number, so the byte layout of the record buffer is defined entirely by
            // the StructLayout of rec_select. Reordering, resizing or repacking a field in that
            // struct moves its position in the file record and must match the on-disk layout.
            fOffSet = Marshal.OffsetOf(df, "fmt");
            // The length passed with each string read (12, 8, 16, 31, 32) is the byte width of
            // that field in the record, and it must agree with the size declared for the matching
            // field in rec_select or the read will spill into the next field.
            _Enregistrement.fmt = base.ReadToString(fOffSet.ToInt32(), 12);
            // Numeric reads pass only an offset and no width, so the number of bytes taken for a
            // double, int or byte is fixed by the matching base reader. The marshalled size of the
            // rec_select field at that offset must match what that reader consumes.
            fOffSet = Marshal.OffsetOf(df, "ech");
            _Enregistrement.ech = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dqty");
            _Enregistrement.dqty = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dx1");
            _Enregistrement.dx1 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dx2");
            _Enregistrement.dx2 = base.ReadToDouble(fOffSet.ToInt32());
            // The numbered quantity fields are split: qte5 to qte9 are read here and qte0 to qte4
            // near the end of the method. Each read takes its position from OffsetOf rather than
            // from a running position, so the order of the calls has no effect on the result. The
            // same holds for the ope, tru, dniv, tniv, dia and cut families, which are also split
            // across the list.
            fOffSet = Marshal.OffsetOf(df, "qte5");
            _Enregistrement.qte5 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte6");
            _Enregistrement.qte6 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte7");
            _Enregistrement.qte7 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte8");
            _Enregistrement.qte8 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte9");
            _Enregistrement.qte9 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "uni");
            // uni is the only field read as a single byte, so its slot in the buffer is one byte
            // wide, unlike the four-byte integer fields around it.
            _Enregistrement.uni = base.ReadToByte(fOffSet.ToInt32());
            // ope0 to ope3 come here, ope4 to ope8 after dia4, and ope9 after cut1. All ten are
            // read as integers.
            fOffSet = Marshal.OffsetOf(df, "ope0");
            _Enregistrement.ope0 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope1");
            _Enregistrement.ope1 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope2");
            _Enregistrement.ope2 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope3");
            _Enregistrement.ope3 = base.ReadToInt(fOffSet.ToInt32());
            // tru4 to tru8 are read here, tru9 a few fields later, and tru0 to tru3 near the end.
            // All ten are doubles.
            fOffSet = Marshal.OffsetOf(df, "tru4");
            _Enregistrement.tru4 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru5");
            _Enregistrement.tru5 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru6");
            _Enregistrement.tru6 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru7");
            _Enregistrement.tru7 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru8");
            _Enregistrement.tru8 = base.ReadToDouble(fOffSet.ToInt32());
            // dniv5 to dniv9 are read here and dniv0 to dniv4 near the end, all as integers. The
            // tniv family below is split into tniv0 to tniv3, then tniv4 to tniv8, and finally
            // tniv9, the last field read.
            fOffSet = Marshal.OffsetOf(df, "dniv5");
            _Enregistrement.dniv5 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv6");
            _Enregistrement.dniv6 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv7");
            _Enregistrement.dniv7 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv8");
            _Enregistrement.dniv8 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv9");
            _Enregistrement.dniv9 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru9");
            _Enregistrement.tru9 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv0");
            _Enregistrement.tniv0 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv1");
            _Enregistrement.tniv1 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv2");
            _Enregistrement.tniv2 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv3");
            _Enregistrement.tniv3 = base.ReadToInt(fOffSet.ToInt32());
            // chf and cin, like every double in this method, are stored in m_Enregistrement
            // exactly as ReadToDouble returns them, with no scaling applied in this class.
            fOffSet = Marshal.OffsetOf(df, "chf");
            _Enregistrement.chf = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cin");
            _Enregistrement.cin = base.ReadToDouble(fOffSet.ToInt32());
            // rev, revcom and revfas use width 8, as do revjob, revdwg and revass later in the
            // list. These six are the only width-8 fields in the record.
            fOffSet = Marshal.OffsetOf(df, "rev");
            _Enregistrement.rev = base.ReadToString(fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revcom");
            _Enregistrement.revcom = base.ReadToString(fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revfas");
            _Enregistrement.revfas = base.ReadToString(fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "usi");
            _Enregistrement.usi = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "prf");
            // prf is read with a width of 31 rather than one of the even widths used by the other
            // string fields, so its declared size in rec_select must also be 31.
            _Enregistrement.prf = base.ReadToString(fOffSet.ToInt32(), 31);
            // lon and lar are read one after the other as doubles. Their offsets are looked up
            // independently, so any padding rec_select places between fields is skipped
            // automatically.
            fOffSet = Marshal.OffsetOf(df, "lon");
            _Enregistrement.lon = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "lar");
            _Enregistrement.lar = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "fab");
            // Width 16 is the most common text width: fab, src, ass, dwg, pce, app, mef, com, fas,
            // job and grp all use it. Several of these names, together with typ, are also
            // components of the key structs that FindRec accepts.
            _Enregistrement.fab = base.ReadToString(fOffSet.ToInt32(), 16);
            // dia0 to dia4 are read here and dia5 to dia9 after pli, all as doubles.
            fOffSet = Marshal.OffsetOf(df, "dia0");
            _Enregistrement.dia0 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia1");
            _Enregistrement.dia1 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia2");
            _Enregistrement.dia2 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia3");
            _Enregistrement.dia3 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia4");
            _Enregistrement.dia4 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope4");
            _Enregistrement.ope4 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope5");
            _Enregistrement.ope5 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope6");
            _Enregistrement.ope6 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope7");
            _Enregistrement.ope7 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope8");
            _Enregistrement.ope8 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "src");
            _Enregistrement.src = base.ReadToString(fOffSet.ToInt32(), 16);
            // aqty, together with dqty and pqty, is read as an integer from its own offset. None
            // of these values is combined with another field in this class.
            fOffSet = Marshal.OffsetOf(df, "aqty");
            _Enregistrement.aqty = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ass");
            _Enregistrement.ass = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "dwg");
            _Enregistrement.dwg = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "pce");
            _Enregistrement.pce = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "pqty");
            _Enregistrement.pqty = base.ReadToInt(fOffSet.ToInt32());
            // wgh, sup, pry and tps are four doubles read in a row. Any unit or scale they carry
            // is left as stored, since this method only copies bytes into fields.
            fOffSet = Marshal.OffsetOf(df, "wgh");
            _Enregistrement.wgh = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "sup");
            _Enregistrement.sup = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pry");
            _Enregistrement.pry = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tps");
            _Enregistrement.tps = base.ReadToDouble(fOffSet.ToInt32());
            // cmt1 to cmt3, mod, mat, des, trt and pnt use width 32, the widest text fields in the
            // record.
            fOffSet = Marshal.OffsetOf(df, "cmt1");
            _Enregistrement.cmt1 = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "cmt2");
            _Enregistrement.cmt2 = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "cmt3");
            _Enregistrement.cmt3 = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "app");
            _Enregistrement.app = base.ReadToString(fOffSet.ToInt32(), 16);
            // datc, and later timc, datm and timm, are read as plain integers. The record keeps
            // them in whatever encoding the file uses, with no conversion here.
            fOffSet = Marshal.OffsetOf(df, "datc");
            _Enregistrement.datc = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut2");
            _Enregistrement.cut2 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut3");
            _Enregistrement.cut3 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut4");
            _Enregistrement.cut4 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mar");
            _Enregistrement.mar = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pli");
            _Enregistrement.pli = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia5");
            _Enregistrement.dia5 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia6");
            _Enregistrement.dia6 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia7");
            _Enregistrement.dia7 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia8");
            _Enregistrement.dia8 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia9");
            _Enregistrement.dia9 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv4");
            _Enregistrement.tniv4 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv5");
            _Enregistrement.tniv5 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv6");
            _Enregistrement.tniv6 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv7");
            _Enregistrement.tniv7 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv8");
            _Enregistrement.tniv8 = base.ReadToInt(fOffSet.ToInt32());
            // typ is read as an integer here and is also a component of both key structs used by
            // the FindRec overloads.
            fOffSet = Marshal.OffsetOf(df, "typ");
            _Enregistrement.typ = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mef");
            _Enregistrement.mef = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "com");
            _Enregistrement.com = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "fas");
            _Enregistrement.fas = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "job");
            _Enregistrement.job = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "timc");
            _Enregistrement.timc = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "datm");
            _Enregistrement.datm = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "timm");
            _Enregistrement.timm = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mod");
            _Enregistrement.mod = base.ReadToString(fOffSet.ToInt32(), 32);
            // fic shares width 12 with fmt, the first field read. These two are the only width-12
            // fields.
            fOffSet = Marshal.OffsetOf(df, "fic");
            _Enregistrement.fic = base.ReadToString(fOffSet.ToInt32(), 12);
            fOffSet = Marshal.OffsetOf(df, "niv");
            _Enregistrement.niv = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "per");
            _Enregistrement.per = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "gru");
            _Enregistrement.gru = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pop");
            _Enregistrement.pop = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut1");
            _Enregistrement.cut1 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope9");
            _Enregistrement.ope9 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru0");
            _Enregistrement.tru0 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru1");
            _Enregistrement.tru1 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru2");
            _Enregistrement.tru2 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru3");
            _Enregistrement.tru3 = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "grp");
            _Enregistrement.grp = base.ReadToString(fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "mat");
            _Enregistrement.mat = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "des");
            _Enregistrement.des = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "trt");
            _Enregistrement.trt = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "pnt");
            _Enregistrement.pnt = base.ReadToString(fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "dniv0");
            _Enregistrement.dniv0 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv1");
            _Enregistrement.dniv1 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv2");
            _Enregistrement.dniv2 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv3");
            _Enregistrement.dniv3 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv4");
            _Enregistrement.dniv4 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "revjob");
            _Enregistrement.revjob = base.ReadToString(fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revdwg");
            _Enregistrement.revdwg = base.ReadToString(fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revass");
            _Enregistrement.revass = base.ReadToString(fOffSet.ToInt32(), 8);
            // pext and pint are the last doubles read. Only integers follow: qte0 to qte4 and then
            // tniv9.
            fOffSet = Marshal.OffsetOf(df, "pext");
            _Enregistrement.pext = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pint");
            _Enregistrement.pint = base.ReadToDouble(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte0");
            _Enregistrement.qte0 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte1");
            _Enregistrement.qte1 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte2");
            _Enregistrement.qte2 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte3");
            _Enregistrement.qte3 = base.ReadToInt(fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte4");
            _Enregistrement.qte4 = base.ReadToInt(fOffSet.ToInt32());
            // tniv9 is the final read. The method has no loop or reflection over all fields, so a
            // field added to rec_select is not read until a line for it is added here.
            fOffSet = Marshal.OffsetOf(df, "tniv9");
            _Enregistrement.tniv9 = base.ReadToInt(fOffSet.ToInt32());
            // The decoded value goes back to the caller. In this class every caller assigns it to
            // m_Enregistrement, and only after a successful base positioning call.
            return _Enregistrement;
        }
        /// <summary>
        /// Copies every field of the given record into the base table's record buffer at the same
        /// offsets GetCurrentRecord reads from. The two methods must list the same fields with the
        /// same widths, otherwise a record read and then written back would lose or shift data.
        /// </summary>
        private void _WriteCurrentRecord(rec_select _Enregistrement)
        {
            // Writes happen only at the offsets listed below, and the buffer is not cleared first.
            // Any byte that none of these writes touches keeps its content from the previous read
            // or write.
            IntPtr fOffSet;
            fOffSet = Marshal.OffsetOf(df, "fmt");
            // String widths here mirror those in GetCurrentRecord. A value longer than the width
            // is limited to that many bytes by the base writer, so a text field cannot grow past
            // its slot by changing only this call.
            base.WriteFromString(_Enregistrement.fmt, fOffSet.ToInt32(), 12);
            // The fields are written in the same order as GetCurrentRecord reads them, line for
            // line. This makes the two lists easy to compare when a field is added or a width
            // changes.
            fOffSet = Marshal.OffsetOf(df, "ech");
            base.WriteFromDouble(_Enregistrement.ech, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dqty");
            base.WriteFromInt(_Enregistrement.dqty, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dx1");
            base.WriteFromDouble(_Enregistrement.dx1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dx2");
            base.WriteFromDouble(_Enregistrement.dx2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte5");
            base.WriteFromInt(_Enregistrement.qte5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte6");
            base.WriteFromInt(_Enregistrement.qte6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte7");
            base.WriteFromInt(_Enregistrement.qte7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte8");
            base.WriteFromInt(_Enregistrement.qte8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte9");
            base.WriteFromInt(_Enregistrement.qte9, fOffSet.ToInt32());
            // uni goes through WriteFromByte, the single-byte counterpart of ReadToByte, so the
            // type of uni in rec_select must be the one WriteFromByte accepts.
            fOffSet = Marshal.OffsetOf(df, "uni");
            base.WriteFromByte(_Enregistrement.uni, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope0");
            base.WriteFromInt(_Enregistrement.ope0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope1");
            base.WriteFromInt(_Enregistrement.ope1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope2");
            base.WriteFromInt(_Enregistrement.ope2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope3");
            base.WriteFromInt(_Enregistrement.ope3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru4");
            base.WriteFromDouble(_Enregistrement.tru4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru5");
            base.WriteFromDouble(_Enregistrement.tru5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru6");
            base.WriteFromDouble(_Enregistrement.tru6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru7");
            base.WriteFromDouble(_Enregistrement.tru7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru8");
            base.WriteFromDouble(_Enregistrement.tru8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv5");
            base.WriteFromInt(_Enregistrement.dniv5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv6");
            base.WriteFromInt(_Enregistrement.dniv6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv7");
            base.WriteFromInt(_Enregistrement.dniv7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv8");
            base.WriteFromInt(_Enregistrement.dniv8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv9");
            base.WriteFromInt(_Enregistrement.dniv9, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru9");
            base.WriteFromDouble(_Enregistrement.tru9, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv0");
            base.WriteFromInt(_Enregistrement.tniv0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv1");
            base.WriteFromInt(_Enregistrement.tniv1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv2");
            base.WriteFromInt(_Enregistrement.tniv2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv3");
            base.WriteFromInt(_Enregistrement.tniv3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "chf");
            base.WriteFromDouble(_Enregistrement.chf, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cin");
            base.WriteFromDouble(_Enregistrement.cin, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "rev");
            base.WriteFromString(_Enregistrement.rev, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revcom");
            base.WriteFromString(_Enregistrement.revcom, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revfas");
            base.WriteFromString(_Enregistrement.revfas, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "usi");
            base.WriteFromDouble(_Enregistrement.usi, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "prf");
            // prf keeps its width of 31 here as well. If the read and write widths differed, the
            // text read back after an update would not match the text written.
            base.WriteFromString(_Enregistrement.prf, fOffSet.ToInt32(), 31);
            fOffSet = Marshal.OffsetOf(df, "lon");
            base.WriteFromDouble(_Enregistrement.lon, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "lar");
            base.WriteFromDouble(_Enregistrement.lar, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "fab");
            base.WriteFromString(_Enregistrement.fab, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "dia0");
            base.WriteFromDouble(_Enregistrement.dia0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia1");
            base.WriteFromDouble(_Enregistrement.dia1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia2");
            base.WriteFromDouble(_Enregistrement.dia2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia3");
            base.WriteFromDouble(_Enregistrement.dia3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia4");
            base.WriteFromDouble(_Enregistrement.dia4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope4");
            base.WriteFromInt(_Enregistrement.ope4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope5");
            base.WriteFromInt(_Enregistrement.ope5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope6");
            base.WriteFromInt(_Enregistrement.ope6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope7");
            base.WriteFromInt(_Enregistrement.ope7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope8");
            base.WriteFromInt(_Enregistrement.ope8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "src");
            // src, ass, dwg and pce are written with width 16, the same widths used when they were
            // read.
            base.WriteFromString(_Enregistrement.src, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "aqty");
            base.WriteFromInt(_Enregistrement.aqty, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ass");
            base.WriteFromString(_Enregistrement.ass, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "dwg");
            base.WriteFromString(_Enregistrement.dwg, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "pce");
            base.WriteFromString(_Enregistrement.pce, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "pqty");
            base.WriteFromInt(_Enregistrement.pqty, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "wgh");
            base.WriteFromDouble(_Enregistrement.wgh, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "sup");
            base.WriteFromDouble(_Enregistrement.sup, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pry");
            base.WriteFromDouble(_Enregistrement.pry, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tps");
            base.WriteFromDouble(_Enregistrement.tps, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cmt1");
            base.WriteFromString(_Enregistrement.cmt1, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "cmt2");
            base.WriteFromString(_Enregistrement.cmt2, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "cmt3");
            base.WriteFromString(_Enregistrement.cmt3, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "app");
            base.WriteFromString(_Enregistrement.app, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "datc");
            base.WriteFromInt(_Enregistrement.datc, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut2");
            base.WriteFromDouble(_Enregistrement.cut2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut3");
            base.WriteFromDouble(_Enregistrement.cut3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut4");
            base.WriteFromDouble(_Enregistrement.cut4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mar");
            base.WriteFromDouble(_Enregistrement.mar, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pli");
            base.WriteFromDouble(_Enregistrement.pli, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia5");
            base.WriteFromDouble(_Enregistrement.dia5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia6");
            base.WriteFromDouble(_Enregistrement.dia6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia7");
            base.WriteFromDouble(_Enregistrement.dia7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia8");
            base.WriteFromDouble(_Enregistrement.dia8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dia9");
            base.WriteFromDouble(_Enregistrement.dia9, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv4");
            base.WriteFromInt(_Enregistrement.tniv4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv5");
            base.WriteFromInt(_Enregistrement.tniv5, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv6");
            base.WriteFromInt(_Enregistrement.tniv6, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv7");
            base.WriteFromInt(_Enregistrement.tniv7, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv8");
            base.WriteFromInt(_Enregistrement.tniv8, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "typ");
            // typ, and the text components shared with the key structs, are written like any other
            // field. This class gives no special treatment to fields that also appear in a key.
            base.WriteFromInt(_Enregistrement.typ, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mef");
            base.WriteFromString(_Enregistrement.mef, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "com");
            base.WriteFromString(_Enregistrement.com, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "fas");
            base.WriteFromString(_Enregistrement.fas, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "job");
            base.WriteFromString(_Enregistrement.job, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "timc");
            base.WriteFromInt(_Enregistrement.timc, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "datm");
            base.WriteFromInt(_Enregistrement.datm, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "timm");
            base.WriteFromInt(_Enregistrement.timm, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "mod");
            // mod is written with width 32 and fic with width 12, matching the reads of the same
            // fields.
            base.WriteFromString(_Enregistrement.mod, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "fic");
            base.WriteFromString(_Enregistrement.fic, fOffSet.ToInt32(), 12);
            fOffSet = Marshal.OffsetOf(df, "niv");
            base.WriteFromDouble(_Enregistrement.niv, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "per");
            base.WriteFromDouble(_Enregistrement.per, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "gru");
            base.WriteFromDouble(_Enregistrement.gru, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pop");
            base.WriteFromDouble(_Enregistrement.pop, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "cut1");
            base.WriteFromDouble(_Enregistrement.cut1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "ope9");
            base.WriteFromInt(_Enregistrement.ope9, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru0");
            base.WriteFromDouble(_Enregistrement.tru0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru1");
            base.WriteFromDouble(_Enregistrement.tru1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru2");
            base.WriteFromDouble(_Enregistrement.tru2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tru3");
            base.WriteFromDouble(_Enregistrement.tru3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "grp");
            base.WriteFromString(_Enregistrement.grp, fOffSet.ToInt32(), 16);
            fOffSet = Marshal.OffsetOf(df, "mat");
            base.WriteFromString(_Enregistrement.mat, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "des");
            base.WriteFromString(_Enregistrement.des, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "trt");
            base.WriteFromString(_Enregistrement.trt, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "pnt");
            base.WriteFromString(_Enregistrement.pnt, fOffSet.ToInt32(), 32);
            fOffSet = Marshal.OffsetOf(df, "dniv0");
            base.WriteFromInt(_Enregistrement.dniv0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv1");
            base.WriteFromInt(_Enregistrement.dniv1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv2");
            base.WriteFromInt(_Enregistrement.dniv2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv3");
            base.WriteFromInt(_Enregistrement.dniv3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "dniv4");
            base.WriteFromInt(_Enregistrement.dniv4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "revjob");
            base.WriteFromString(_Enregistrement.revjob, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revdwg");
            base.WriteFromString(_Enregistrement.revdwg, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "revass");
            base.WriteFromString(_Enregistrement.revass, fOffSet.ToInt32(), 8);
            fOffSet = Marshal.OffsetOf(df, "pext");
            base.WriteFromDouble(_Enregistrement.pext, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "pint");
            base.WriteFromDouble(_Enregistrement.pint, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte0");
            base.WriteFromInt(_Enregistrement.qte0, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte1");
            base.WriteFromInt(_Enregistrement.qte1, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte2");
            base.WriteFromInt(_Enregistrement.qte2, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte3");
            base.WriteFromInt(_Enregistrement.qte3, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "qte4");
            base.WriteFromInt(_Enregistrement.qte4, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(df, "tniv9");
            // The method returns nothing. The caller's next step is the base InsertRec or
            // UpdateRec, whose result is the only success value reported.
            base.WriteFromInt(_Enregistrement.tniv9, fOffSet.ToInt32());
        }
        /// <summary>
        /// Looks a record up by the key described by cle_select_0: assembly, order, part, job,
        /// drawing, phase and type. The key buffer is sized from the marshalled key struct, and
        /// each component is placed at its own struct offset, so the order of the calls below does
        /// not matter but the struct layout must match the key definition in the file.
        /// </summary>
        public bool FindRec(cle_select_0 structure)
        {
            // Buf is declared null and given a fresh array a few lines later, so every call builds
            // a new key buffer and reuses nothing from a previous lookup.
            byte[] Buf = null;
            // structure_Size holds the key struct's Type, not a size. It is passed to SizeOf for
            // the buffer length and to OffsetOf for each component's position.
            Type structure_Size = structure.GetType();
            IntPtr fOffSet;
            // The buffer starts zero-filled, so any byte of the key struct not covered by a
            // component below, such as layout padding, is sent to the lookup as zero.
            Buf = new byte[Marshal.SizeOf(structure_Size)];
            // Buf is passed by ref to the static AddToTabByte, so each call works on whichever
            // array the previous call left in Buf. Each component is placed at its own offset in
            // the key layout.
            fOffSet = Marshal.OffsetOf(structure_Size, "ass");
            BaseTable.AddToTabByte(ref Buf, structure.ass, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "com");
            BaseTable.AddToTabByte(ref Buf, structure.com, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "pce");
            BaseTable.AddToTabByte(ref Buf, structure.pce, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "job");
            BaseTable.AddToTabByte(ref Buf, structure.job, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "dwg");
            BaseTable.AddToTabByte(ref Buf, structure.dwg, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "fas");
            BaseTable.AddToTabByte(ref Buf, structure.fas, fOffSet.ToInt32());
            // typ is the last component copied for this key. Any byte of the key struct not
            // covered by the seven calls here stays zero in the buffer.
            fOffSet = Marshal.OffsetOf(structure_Size, "typ");
            BaseTable.AddToTabByte(ref Buf, structure.typ, fOffSet.ToInt32());
            // On a match the current record is refreshed into m_Enregistrement. On a miss it is
            // left untouched, so callers must check the return value before trusting its contents.
            if (base.FindRec(Buf))
            {
                // A hit replaces the whole of m_Enregistrement, so any unsaved edits made to it
                // before the lookup are discarded. The new value is decoded from the base buffer,
                // not copied from the key struct.
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// Looks a record up by the second key, cle_select_1, which has a different set and order
        /// of components from the first: part, phase, job, type, assembly, fab, order and drawing.
        /// fab appears only in this key.
        /// </summary>
        public bool FindRec(cle_select_1 structure)
        {
            // This overload builds its key buffer the same way as the first one, but uses the Type
            // of cle_select_1 for both the buffer size and the component offsets.
            byte[] Buf = null;
            Type structure_Size = structure.GetType();
            IntPtr fOffSet;
            // A new zero-filled array is made on each call. It is sized from cle_select_1, which
            // has eight components rather than seven, so its length can differ from the first
            // key's buffer.
            Buf = new byte[Marshal.SizeOf(structure_Size)];
            fOffSet = Marshal.OffsetOf(structure_Size, "pce");
            BaseTable.AddToTabByte(ref Buf, structure.pce, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "fas");
            BaseTable.AddToTabByte(ref Buf, structure.fas, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "job");
            BaseTable.AddToTabByte(ref Buf, structure.job, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "typ");
            BaseTable.AddToTabByte(ref Buf, structure.typ, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "ass");
            BaseTable.AddToTabByte(ref Buf, structure.ass, fOffSet.ToInt32());
            // As in the first overload, each component lands at its own OffsetOf position, so
            // swapping any two of these calls produces the same buffer.
            fOffSet = Marshal.OffsetOf(structure_Size, "fab");
            BaseTable.AddToTabByte(ref Buf, structure.fab, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "com");
            BaseTable.AddToTabByte(ref Buf, structure.com, fOffSet.ToInt32());
            fOffSet = Marshal.OffsetOf(structure_Size, "dwg");
            BaseTable.AddToTabByte(ref Buf, structure.dwg, fOffSet.ToInt32());
            // As with the first key, m_Enregistrement changes only when the lookup succeeds.
            if (base.FindRec(Buf))
            {
                // The replacement rule is the same as in the first overload: on a hit, any edits
                // pending in m_Enregistrement are overwritten.
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// Each move reloads m_Enregistrement only when the base move succeeds. When the move
        /// fails, for example on an empty table or past the last record, the previously loaded
        /// record stays in place.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            // Decoding happens only after base positioning succeeds, so the buffer read by
            // GetCurrentRecord is the one that move has just filled.
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// This follows the same pattern as MoveToFirstRec. On a false return, m_Enregistrement
        /// still holds whatever was loaded before the call.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// A loop that calls MoveToNextRec until it returns false sees each record in
        /// m_Enregistrement as the base advances. After the false return, m_Enregistrement still
        /// holds the last record that was loaded.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// This mirrors MoveToNextRec in the other direction. On a false return, m_Enregistrement
        /// keeps its earlier content.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = GetCurrentRecord(); return true;
            }
            else return false;
        }
        /// <summary>
        /// The public record is pushed into the buffer before inserting, so changes made to
        /// m_Enregistrement fields are what get stored. Any write that skipped this step would
        /// store the last record read instead.
        /// </summary>
        public override bool InsertRec()
        {
            // Inserting right after a find or move with no edits writes a record equal to the
            // loaded one in every field, because m_Enregistrement still holds it. Change the
            // fields first to store different values.
            _WriteCurrentRecord(m_Enregistrement);
            // The base InsertRec result is returned unchanged. m_Enregistrement is not reloaded
            // afterwards, so it keeps the values that were just written.
            return base.InsertRec();
        }
        /// <summary>
        /// Same order as InsertRec: the buffer is rebuilt from m_Enregistrement first and then the
        /// record the table is positioned on is updated. A successful find or move must come first
        /// so that the update targets the intended record.
        /// </summary>
        public override bool UpdateRec()
        {
            // The whole record is encoded, not only the fields that changed, so every field of
            // m_Enregistrement replaces the stored one.
            _WriteCurrentRecord(m_Enregistrement);
            // As with InsertRec, the base result is returned as is, and m_Enregistrement is left
            // holding the values just sent.
            return base.UpdateRec();
        }
    }
}
