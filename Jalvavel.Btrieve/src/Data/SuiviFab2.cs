/*
 * Maps one record file, SuiviFab2.BTR, onto the struct rec_suivifab2 by layering field-by-field
 * conversion over the raw record buffer managed by BaseTable. Every successful positioning call
 * (either FindRec key overload, first, last, next, previous) decodes the buffer into
 * m_Enregistrement, while InsertRec and UpdateRec encode m_Enregistrement into the buffer before
 * calling the base operation. Byte positions come from Marshal.OffsetOf on the struct types, so
 * the declared struct layouts define the file and key formats. Callers fill m_Enregistrement
 * before inserting or updating and read it after a move that returned true.
 */
using System;

namespace Jalvavel.Btrieve.Data
{
    public class SuiviFab2 : BaseTable
    {
        /// <summary>
        /// Cached struct type used for the size and for every offset lookup in ReadRecord and
        /// WriteRecord.
        /// </summary>
        private System.Type recordType;
        /// <summary>
        /// Current record; it is replaced only when a positioning call succeeds, so after a false
        /// return it still holds the previously loaded values.
        /// </summary>
        public Rec.rec_suivifab2 m_Enregistrement;

        public SuiviFab2()
        {
            this.recordType = typeof(Rec.rec_suivifab2);
            // Stores the marshalled size of rec_suivifab2 in the inherited size field, so the
            // struct's declared layout determines the record length.
            this.m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(this.recordType);
        }

        /// <summary>
        /// Appends the fixed file name to a trimmed folder path, adding a backslash only when
        /// missing: "C:\data" and "C:\data\" both become "C:\data\SuiviFab2.BTR". The argument must
        /// not be null because Trim is called on it.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string Path;
            if (PathWithoutFileName.EndsWith(@"\"))
            {
                Path = PathWithoutFileName + @"SuiviFab2.BTR";
            }
            else
            {
                Path = PathWithoutFileName + @"\SuiviFab2.BTR";
            }
            return base.OpenFile(Path);
        }

        /// <summary>
        /// Builds a fresh struct from the current buffer, reading each field at the offset its
        /// struct layout gives, with strings at fixed widths of 16 or 28. Because every field is
        /// addressed by offset, the order of these reads has no effect, but each width must match
        /// the field's declared size.
        /// </summary>
        private Rec.rec_suivifab2 ReadRecord()
        {
            Rec.rec_suivifab2 res = default(Rec.rec_suivifab2);
            System.Type ft = recordType;
            System.IntPtr offset;
            // OffsetOf throws ArgumentException if the name does not match a field of the struct,
            // so renaming a struct field requires changing these literals too.
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "mef");
            res.mef = this.ReadToString(offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "ptot");
            res.ptot = this.ReadToDouble(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "prea");
            res.prea = this.ReadToDouble(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qenv");
            res.qenv = this.ReadToInt(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "filler");
            res.filler = this.ReadToString(offset.ToInt32(), 28);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "com");
            res.com = this.ReadToString(offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "typ");
            res.typ = this.ReadToInt(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qtot");
            res.qtot = this.ReadToInt(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "dwg");
            res.dwg = this.ReadToString(offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "fas");
            res.fas = this.ReadToString(offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "penv");
            res.penv = this.ReadToDouble(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qrea");
            res.qrea = this.ReadToInt(offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "job");
            res.job = this.ReadToString(offset.ToInt32(), 16);
            return res;
        }

        /// <summary>
        /// Encodes the struct into the buffer as the inverse of ReadRecord; the steps are in a
        /// different order, which is harmless since each value goes to its own offset, but widths
        /// and names must stay aligned with ReadRecord.
        /// </summary>
        private void WriteRecord(Rec.rec_suivifab2 enregistrement)
        {
            System.Type ft = recordType;
            System.IntPtr offset;
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qrea");
            this.WriteFromInt(enregistrement.qrea, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "com");
            this.WriteFromString(enregistrement.com, offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "prea");
            this.WriteFromDouble(enregistrement.prea, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "dwg");
            this.WriteFromString(enregistrement.dwg, offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "mef");
            this.WriteFromString(enregistrement.mef, offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "ptot");
            this.WriteFromDouble(enregistrement.ptot, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "fas");
            this.WriteFromString(enregistrement.fas, offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "filler");
            this.WriteFromString(enregistrement.filler, offset.ToInt32(), 28);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "penv");
            this.WriteFromDouble(enregistrement.penv, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qenv");
            this.WriteFromInt(enregistrement.qenv, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "job");
            this.WriteFromString(enregistrement.job, offset.ToInt32(), 16);
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "typ");
            this.WriteFromInt(enregistrement.typ, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "qtot");
            this.WriteFromInt(enregistrement.qtot, offset.ToInt32());
        }

        /// <summary>
        /// Builds the search key for key structure 0 and, on a match, loads the found record into
        /// m_Enregistrement.
        /// </summary>
        public bool FindRec(Cle.cle_suivifab2_0 structure)
        {
            byte[] cle = null;
            System.Type ft = structure.GetType();
            // The new array is zero-filled and sized to the marshalled key struct, so any key
            // bytes not covered by the parts below stay zero.
            cle = new byte[System.Runtime.InteropServices.Marshal.SizeOf(ft)];
            System.IntPtr offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "com");
            // Each key part is copied into the array at its own offset, so the byte image follows
            // the key struct's layout rather than the order of these calls.
            AddToTabByte(ref cle, structure.com, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "dwg");
            AddToTabByte(ref cle, structure.dwg, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "fas");
            AddToTabByte(ref cle, structure.fas, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "job");
            AddToTabByte(ref cle, structure.job, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "mef");
            AddToTabByte(ref cle, structure.mef, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "typ");
            AddToTabByte(ref cle, structure.typ, offset.ToInt32());
            // The buffer is decoded only when the byte-array lookup reports success; otherwise the
            // current record is left untouched.
            if (this.FindRec(cle))
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same part names as key 0, but size and offsets are taken from cle_suivifab2_1's own
        /// layout, so the resulting byte image can differ if the two structs lay their fields out
        /// differently.
        /// </summary>
        public bool FindRec(Cle.cle_suivifab2_1 structure)
        {
            byte[] cle = null;
            System.Type ft = structure.GetType();
            cle = new byte[System.Runtime.InteropServices.Marshal.SizeOf(ft)];
            System.IntPtr offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "com");
            AddToTabByte(ref cle, structure.com, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "dwg");
            AddToTabByte(ref cle, structure.dwg, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "fas");
            AddToTabByte(ref cle, structure.fas, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "job");
            AddToTabByte(ref cle, structure.job, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "mef");
            AddToTabByte(ref cle, structure.mef, offset.ToInt32());
            offset = System.Runtime.InteropServices.Marshal.OffsetOf(ft, "typ");
            AddToTabByte(ref cle, structure.typ, offset.ToInt32());
            if (this.FindRec(cle))
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each navigation override follows one pattern: call the base move, decode the buffer on
        /// success, and pass the base result through.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure m_Enregistrement keeps whatever it held before.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stepping past the end returns false and leaves m_Enregistrement on the last record read.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stepping before the start likewise returns false with m_Enregistrement unchanged.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = this.ReadRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The struct is encoded first so the base insert writes the caller's current values rather
        /// than whatever the buffer last held.
        /// </summary>
        public override bool InsertRec()
        {
            this.WriteRecord(this.m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// Same order as InsertRec: the buffer must carry m_Enregistrement before the base update
        /// runs.
        /// </summary>
        public override bool UpdateRec()
        {
            this.WriteRecord(this.m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
