/*
 * Maps the records of the REMONTE.DAT Btrieve file to and from the managed rec_remonte struct, on
 * top of the buffer and cursor handling inherited from BaseTable. Every read of the file, whether
 * a key search through one of the FindRec overloads or a first, last, next or previous move,
 * leaves raw bytes in the inherited buffer, and ConvertToRedt then decodes them into mRecord.
 * Writes go the other way: InsertRec and UpdateRec first encode mRecord back into the buffer with
 * ConvertFromRedt and only then call the base operation. Field positions are never hard-coded;
 * each one is looked up by name with Marshal.OffsetOf on the record or key struct, so those struct
 * layouts are the single source of the byte format.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Cle;
using static ValvoNia.Base.DllImport.Btrieve;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Table wrapper for REMONTE.DAT that keeps the last record read in mRecord and exposes it
    /// through RecRemonte.
    /// </summary>
    public class Remonte : BaseTable, IRemonte, IBaseTable
    {
        /// <summary>
        /// Cached typeof(rec_remonte), used for every Marshal.OffsetOf lookup on the record layout
        /// in both conversion methods.
        /// </summary>
        private readonly Type RecordType;

        /// <summary>
        /// Holds the last record decoded after a successful find or move, and is the source that
        /// InsertRec and UpdateRec encode. It is assigned only on success, so after a failed find
        /// or move it still holds the previous record, or the default value if nothing has been
        /// read yet.
        /// </summary>
        private rec_remonte mRecord;

        /// <summary>
        /// Read-only view of mRecord; no setter is declared in this class.
        /// </summary>
        public rec_remonte RecRemonte => mRecord;

        public Remonte()
        {
            // Set before the size computation below, and later reused by both conversion methods.
            RecordType = typeof(rec_remonte);
            // Stores the unmanaged byte size of rec_remonte in the inherited m_Enregistrement_Size
            // field, so the size follows the struct layout rather than a literal.
            m_Enregistrement_Size = Marshal.SizeOf(RecordType);
        }

        /// <summary>
        /// Ouvre le fichier
        /// </summary>
        /// <param name="parentDirectoryPath">Le nom du chemin</param>
        /// <returns>Retourne vrai ou faux suivant si l'ouverture du fichier s'est bien passée ou non</returns>
        public bool OpenRemonteFile(string parentDirectoryPath)
        {
            // The path is trimmed before being combined, so " data " becomes "data\REMONTE.DAT" on
            // Windows. A null parentDirectoryPath throws on Trim before any file access happens.
            string fileName = Path.Combine(parentDirectoryPath.Trim(), "REMONTE.DAT");
            return OpenFile(fileName);
        }

        /// <summary>
        /// Builds a record from the raw buffer filled by the last successful find or move. Each
        /// field is read at the offset Marshal reports for it in rec_remonte. The string lengths
        /// given here must equal the sizes declared on those struct fields, or a read spills into
        /// the next field. For example, fo takes 16 bytes and filler takes 91.
        /// </summary>
        private rec_remonte ConvertToRedt()
        {
            // Starts from the default value, so any field of the struct that is not read below
            // keeps its default rather than buffer content.
            rec_remonte rec_remonte = default(rec_remonte);
            // Marshal.OffsetOf throws ArgumentException if the name is not a field of the type, so
            // renaming a struct field without updating these strings compiles but fails at run
            // time on the first read.
            IntPtr rec = Marshal.OffsetOf(RecordType, "gru");
            rec_remonte.gru = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "pli");
            rec_remonte.pli = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "chf");
            rec_remonte.chf = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "fo");
            rec_remonte.fo = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "type_g");
            rec_remonte.type_g = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "filler");
            rec_remonte.filler = ReadToString(rec.ToInt32(), 91);

            rec = Marshal.OffsetOf(RecordType, "pun");
            rec_remonte.pun = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "mar");
            rec_remonte.mar = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cut");
            rec_remonte.cut = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cnc");
            rec_remonte.cnc = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "mef");
            rec_remonte.mef = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "per");
            rec_remonte.per = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "typ");
            // typ is read as a single byte, as are cat and sbr further down. The ints and doubles
            // take whatever widths the ReadToInt and ReadToDouble helpers use, which must agree
            // with the marshaled field types.
            rec_remonte.typ = ReadToByte(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt1");
            rec_remonte.rmt1 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt2");
            rec_remonte.rmt2 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt6");
            rec_remonte.rmt6 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt7");
            rec_remonte.rmt7 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt8");
            rec_remonte.rmt8 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt9");
            rec_remonte.rmt9 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt10");
            rec_remonte.rmt10 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt11");
            rec_remonte.rmt11 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "mat");
            rec_remonte.mat = ReadToString(rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "trt");
            rec_remonte.trt = ReadToString(rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "cat");
            rec_remonte.cat = ReadToByte(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt3");
            rec_remonte.rmt3 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt4");
            rec_remonte.rmt4 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt5");
            rec_remonte.rmt5 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "len");
            rec_remonte.len = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "wdt");
            rec_remonte.wdt = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "thk");
            rec_remonte.thk = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rp");
            rec_remonte.rp = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "prf");
            rec_remonte.prf = ReadToString(rec.ToInt32(), 31);

            rec = Marshal.OffsetOf(RecordType, "rs");
            rec_remonte.rs = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "chu");
            rec_remonte.chu = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nbp");
            rec_remonte.nbp = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "bon");
            rec_remonte.bon = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "dat");
            rec_remonte.dat = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "tim");
            rec_remonte.tim = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "ope");
            rec_remonte.ope = ReadToString(rec.ToInt32(), 21);

            rec = Marshal.OffsetOf(RecordType, "pds");
            rec_remonte.pds = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "srf");
            rec_remonte.srf = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "grp");
            rec_remonte.grp = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "rmt13");
            rec_remonte.rmt13 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt14");
            rec_remonte.rmt14 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt15");
            rec_remonte.rmt15 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt12");
            rec_remonte.rmt12 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "com");
            rec_remonte.com = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "dwg");
            rec_remonte.dwg = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "rmt19");
            rec_remonte.rmt19 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt20");
            rec_remonte.rmt20 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cl");
            rec_remonte.cl = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "hgt");
            rec_remonte.hgt = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "qi");
            rec_remonte.qi = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "np");
            rec_remonte.np = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt16");
            rec_remonte.rmt16 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt17");
            rec_remonte.rmt17 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt18");
            rec_remonte.rmt18 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nt");
            rec_remonte.nt = ReadToString(rec.ToInt32(), 30);

            rec = Marshal.OffsetOf(RecordType, "cust");
            rec_remonte.cust = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nest");
            rec_remonte.nest = ReadToString(rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "datd");
            rec_remonte.datd = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "timd");
            rec_remonte.timd = ReadToInt(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "np0");
            rec_remonte.np0 = ReadToDouble(rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "des");
            rec_remonte.des = ReadToString(rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "cbr");
            rec_remonte.cbr = ReadToString(rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "sbr");
            rec_remonte.sbr = ReadToByte(rec.ToInt32());

            // The result is returned by value and stored by the callers into mRecord; this method
            // never assigns mRecord itself.
            return rec_remonte;
        }

        /// <summary>
        /// Encodes recRemonte into the inherited buffer at the same offsets and string lengths
        /// ConvertToRedt reads, covering the same set of fields. The order of the writes differs
        /// from the read order. Because each write targets its own field offset, the order has no
        /// effect as long as every string length matches its declared size. A longer length would
        /// spill into whichever neighbouring field happens to be written earlier.
        /// </summary>
        private void ConvertFromRedt(rec_remonte recRemonte)
        {
            // Offsets come from rec_remonte here too, so the buffer layout on write is identical
            // to the layout decoded on read.
            IntPtr rec = Marshal.OffsetOf(RecordType, "dat");
            WriteFromInt(recRemonte.dat, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cbr");
            WriteFromString(recRemonte.cbr, rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "sbr");
            WriteFromByte(recRemonte.sbr, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "datd");
            WriteFromInt(recRemonte.datd, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nbp");
            WriteFromInt(recRemonte.nbp, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "bon");
            WriteFromInt(recRemonte.bon, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "pds");
            WriteFromDouble(recRemonte.pds, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "tim");
            WriteFromInt(recRemonte.tim, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "ope");
            WriteFromString(recRemonte.ope, rec.ToInt32(), 21);

            rec = Marshal.OffsetOf(RecordType, "typ");
            WriteFromByte(recRemonte.typ, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt10");
            WriteFromDouble(recRemonte.rmt10, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt11");
            WriteFromDouble(recRemonte.rmt11, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt12");
            WriteFromDouble(recRemonte.rmt12, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt1");
            WriteFromDouble(recRemonte.rmt1, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt2");
            WriteFromDouble(recRemonte.rmt2, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt3");
            WriteFromDouble(recRemonte.rmt3, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "wdt");
            WriteFromDouble(recRemonte.wdt, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "thk");
            WriteFromDouble(recRemonte.thk, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cnc");
            WriteFromString(recRemonte.cnc, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "srf");
            WriteFromDouble(recRemonte.srf, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "grp");
            WriteFromString(recRemonte.grp, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "des");
            WriteFromString(recRemonte.des, rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "mef");
            WriteFromString(recRemonte.mef, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "per");
            WriteFromInt(recRemonte.per, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "pun");
            WriteFromInt(recRemonte.pun, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt7");
            WriteFromDouble(recRemonte.rmt7, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt8");
            WriteFromDouble(recRemonte.rmt8, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt9");
            WriteFromDouble(recRemonte.rmt9, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "mar");
            WriteFromInt(recRemonte.mar, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cut");
            WriteFromInt(recRemonte.cut, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "gru");
            WriteFromInt(recRemonte.gru, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rs");
            WriteFromString(recRemonte.rs, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "prf");
            WriteFromString(recRemonte.prf, rec.ToInt32(), 31);

            rec = Marshal.OffsetOf(RecordType, "mat");
            WriteFromString(recRemonte.mat, rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "rmt17");
            WriteFromDouble(recRemonte.rmt17, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt18");
            WriteFromDouble(recRemonte.rmt18, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt19");
            WriteFromDouble(recRemonte.rmt19, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "trt");
            WriteFromString(recRemonte.trt, rec.ToInt32(), 32);

            rec = Marshal.OffsetOf(RecordType, "cat");
            WriteFromByte(recRemonte.cat, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "len");
            WriteFromDouble(recRemonte.len, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "pli");
            WriteFromInt(recRemonte.pli, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "chf");
            WriteFromInt(recRemonte.chf, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "chu");
            WriteFromDouble(recRemonte.chu, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cust");
            WriteFromDouble(recRemonte.cust, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nest");
            WriteFromString(recRemonte.nest, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "rmt13");
            WriteFromDouble(recRemonte.rmt13, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt4");
            WriteFromDouble(recRemonte.rmt4, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt5");
            WriteFromDouble(recRemonte.rmt5, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt6");
            WriteFromDouble(recRemonte.rmt6, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt14");
            WriteFromDouble(recRemonte.rmt14, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt15");
            WriteFromDouble(recRemonte.rmt15, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "rmt16");
            WriteFromDouble(recRemonte.rmt16, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "timd");
            WriteFromInt(recRemonte.timd, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "np0");
            WriteFromDouble(recRemonte.np0, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "hgt");
            WriteFromDouble(recRemonte.hgt, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "qi");
            WriteFromInt(recRemonte.qi, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "np");
            WriteFromInt(recRemonte.np, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "nt");
            WriteFromString(recRemonte.nt, rec.ToInt32(), 30);

            rec = Marshal.OffsetOf(RecordType, "rmt20");
            WriteFromDouble(recRemonte.rmt20, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "cl");
            WriteFromString(recRemonte.cl, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "fo");
            WriteFromString(recRemonte.fo, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "com");
            WriteFromString(recRemonte.com, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "rp");
            WriteFromString(recRemonte.rp, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "dwg");
            WriteFromString(recRemonte.dwg, rec.ToInt32(), 16);

            rec = Marshal.OffsetOf(RecordType, "type_g");
            WriteFromInt(recRemonte.type_g, rec.ToInt32());

            rec = Marshal.OffsetOf(RecordType, "filler");
            // filler is written back from the record as well, so bytes read into it are carried
            // through an update unchanged.
            WriteFromString(recRemonte.filler, rec.ToInt32(), 91);
        }

        /// <summary>
        /// Searches by the key described by cle_remonte_0, built from dat and tim. On a match the
        /// found record is decoded into mRecord and true is returned. On no match mRecord is left
        /// as it was and false is returned.
        /// </summary>
        public bool FindRec(cle_remonte_0 structure)
        {
            // Offsets in this method are taken from the key struct, not from rec_remonte. The byte
            // order of the key therefore follows cle_remonte_0's own layout, whatever order the
            // fields are added in.
            Type type = structure.GetType();
            // A new byte array is zero-filled, so any bytes of the key struct not covered by the
            // fields written below, such as padding, stay zero in the search key.
            byte[] bytes = new byte[Marshal.SizeOf(type)];

            IntPtr rec = Marshal.OffsetOf(type, "dat");
            AddToTabByte(ref bytes, structure.dat, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "tim");
            AddToTabByte(ref bytes, structure.tim, rec.ToInt32());

            // Calls the inherited FindRec(byte[]) overload, which performs the actual lookup with
            // the encoded key.
            if (FindRec(bytes))
            {
                // Decoding happens only after a successful search, because only then does the
                // buffer hold a found record.
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as the cle_remonte_0 overload, with a key made of mef, dat and tim placed
        /// at their offsets in cle_remonte_1. mRecord is refreshed only when a match is found.
        /// </summary>
        public bool FindRec(cle_remonte_1 structure)
        {
            Type type = structure.GetType();
            byte[] bytes = new byte[Marshal.SizeOf(type)];

            IntPtr rec = Marshal.OffsetOf(type, "mef");
            AddToTabByte(ref bytes, structure.mef, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "dat");
            AddToTabByte(ref bytes, structure.dat, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "tim");
            AddToTabByte(ref bytes, structure.tim, rec.ToInt32());

            if (FindRec(bytes))
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a key from mef, rs, com, rp and dwg at their offsets in cle_remonte_2, then
        /// searches with it. Only on a match is mRecord replaced by the decoded record.
        /// </summary>
        public bool FindRec(cle_remonte_2 structure)
        {
            Type type = structure.GetType();
            byte[] bytes = new byte[Marshal.SizeOf(type)];

            IntPtr rec = Marshal.OffsetOf(type, "mef");
            AddToTabByte(ref bytes, structure.mef, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "rs");
            AddToTabByte(ref bytes, structure.rs, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "com");
            AddToTabByte(ref bytes, structure.com, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "rp");
            AddToTabByte(ref bytes, structure.rp, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "dwg");
            AddToTabByte(ref bytes, structure.dwg, rec.ToInt32());

            if (FindRec(bytes))
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds a key from cbr and bon at their offsets in cle_remonte_3. As in the other
        /// overloads, false leaves mRecord holding the previous record.
        /// </summary>
        public bool FindRec(cle_remonte_3 structure)
        {
            Type type = structure.GetType();
            byte[] bytes = new byte[Marshal.SizeOf(type)];

            IntPtr rec = Marshal.OffsetOf(type, "cbr");
            AddToTabByte(ref bytes, structure.cbr, rec.ToInt32());

            rec = Marshal.OffsetOf(type, "bon");
            AddToTabByte(ref bytes, structure.bon, rec.ToInt32());

            if (FindRec(bytes))
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves to the first record through the base class and, only on success, decodes the
        /// buffer into mRecord. On failure mRecord keeps its previous value.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves to the last record through the base class and, only on success, decodes it into
        /// mRecord.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Steps to the following record through the base class. A false result, for example past
        /// the last record, leaves mRecord holding the record that was current before the call.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Steps to the preceding record through the base class, decoding into mRecord only when
        /// the move succeeds.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                mRecord = ConvertToRedt();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inserts the record currently held in mRecord, as last set by a find or move, and returns
        /// the result of base.InsertRec.
        /// </summary>
        public override bool InsertRec()
        {
            // Encoding must come first, so the base call finds the buffer already filled with
            // mRecord's values rather than whatever the last read left there.
            ConvertFromRedt(mRecord);
            return base.InsertRec();
        }

        /// <summary>
        /// Updates using the record held in mRecord and returns the result of base.UpdateRec.
        /// </summary>
        public override bool UpdateRec()
        {
            // As in InsertRec, the buffer is overwritten from mRecord before the base update runs,
            // so every field, filler included, is sent as mRecord holds it.
            ConvertFromRedt(mRecord);
            return base.UpdateRec();
        }
    }
}
