/*
 * Opens a data file and converts between its raw record bytes and a rec_previsionexp value kept in
 * m_Enregistrement. The file path is built from a folder, Global.NameOfPREVEXP and
 * BaseTable.ExtDat. Each successful move or key lookup refreshes m_Enregistrement from the record
 * buffer. Insert and update first copy m_Enregistrement back into that buffer, so callers set its
 * fields before calling them. Field positions come from Marshal.OffsetOf on the struct types, so
 * the struct layouts fix where each value sits in the bytes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    public class PrevExp : BaseTable
    {
        /// <summary>
        /// Record struct type, cached so the size taken in the constructor and every field offset
        /// lookup use the same layout.
        /// </summary>
        private System.Type cs;
        public Jalvavel.Btrieve.Data.Rec.rec_previsionexp m_Enregistrement;
        public PrevExp()
            : base()
        {
            cs = typeof(Jalvavel.Btrieve.Data.Rec.rec_previsionexp);
            // The record size is the marshalled size of the struct, so changing any field length
            // in rec_previsionexp changes how many bytes a record takes.
            m_Enregistrement_Size = Marshal.SizeOf(cs);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming before the EndsWith test keeps trailing spaces from hiding a final
            // backslash; a null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string FP = "";
            // The separator is added only when missing, so "C:\data" and "C:\data\" yield the same
            // full path.
            if (PathWithoutFileName.EndsWith(@"\") == true)
            { FP = PathWithoutFileName + Global.NameOfPREVEXP + BaseTable.ExtDat; }
            else { FP = PathWithoutFileName + @"\" + Global.NameOfPREVEXP + BaseTable.ExtDat; }
            return base.OpenFile(FP);
        }
        /// <summary>
        /// Builds a fresh struct by reading each field at its marshalled offset; the string lengths
        /// 32, 16, 41 and 16 must match the sizes declared on the struct or neighbouring fields
        /// would be read into them.
        /// </summary>
        private Jalvavel.Btrieve.Data.Rec.rec_previsionexp ConvertBufferToStructure()
        {
            Jalvavel.Btrieve.Data.Rec.rec_previsionexp structure = new Jalvavel.Btrieve.Data.Rec.rec_previsionexp();
            System.IntPtr ptr;
            for (int ij = 0; ij < 10; ij++)
            {
                switch (ij)
                {
                    case 0:
                        ptr = Marshal.OffsetOf(cs, "dat");
                        structure.dat = ReadToInt(ptr.ToInt32());
                        break;
                    case 1:
                        ptr = Marshal.OffsetOf(cs, "tra");
                        structure.tra = ReadToString(ptr.ToInt32(), 32);
                        break;
                    case 2:
                        ptr = Marshal.OffsetOf(cs, "pds");
                        structure.pds = ReadToDouble(ptr.ToInt32());
                        break;
                    case 3:
                        ptr = Marshal.OffsetOf(cs, "cmt");
                        structure.cmt = ReadToString(ptr.ToInt32(), 16);
                        break;
                    case 4:
                        ptr = Marshal.OffsetOf(cs, "filler");
                        structure.filler = ReadToString(ptr.ToInt32(), 41);
                        break;
                    case 5:
                        ptr = Marshal.OffsetOf(cs, "mef");
                        structure.mef = ReadToString(ptr.ToInt32(), 16);
                        break;
                }
            }
            return structure;
        }
        /// <summary>
        /// Writes each field of the given struct at the same offsets and lengths used for reading,
        /// going from mef back to dat; it only fills the buffer and leaves sending it to the base
        /// insert or update.
        /// </summary>
        private void ConvertStructureToBufferToFile(Jalvavel.Btrieve.Data.Rec.rec_previsionexp structure)
        {
            System.IntPtr ptr;
            for (int ij = 5; ij >= 0; --ij)
            {
                switch (ij)
                {
                    case 0:
                        ptr = Marshal.OffsetOf(cs, "dat");
                        WriteFromInt(structure.dat, ptr.ToInt32());
                        break;
                    case 1:
                        ptr = Marshal.OffsetOf(cs, "tra");
                        WriteFromString(structure.tra, ptr.ToInt32(), 32);
                        break;
                    case 2:
                        ptr = Marshal.OffsetOf(cs, "pds");
                        WriteFromDouble(structure.pds, ptr.ToInt32());
                        break;
                    case 3:
                        ptr = Marshal.OffsetOf(cs, "cmt");
                        WriteFromString(structure.cmt, ptr.ToInt32(), 16);
                        break;
                    case 4:
                        ptr = Marshal.OffsetOf(cs, "filler");
                        WriteFromString(structure.filler, ptr.ToInt32(), 41);
                        break;
                    case 5:
                        ptr = Marshal.OffsetOf(cs, "mef");
                        WriteFromString(structure.mef, ptr.ToInt32(), 16);
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the key as a zeroed byte array sized to cle_previsionexp_0, copies dat and mef in
        /// at their offsets within the key struct rather than the record struct, then searches with
        /// the byte-array FindRec overload.
        /// </summary>
        public bool FindRec(Jalvavel.Btrieve.Data.Cle.cle_previsionexp_0 structure)
        {
            byte[] data = null;
            Type type = structure.GetType();
            for (int ij = 0; ij < 5; ij++)
            {
                switch (ij)
                {
                    case 0:
                        data = new byte[Marshal.SizeOf(type)];
                        break;
                    case 1:
                        System.IntPtr ptr;
                        ptr = Marshal.OffsetOf(type, "dat");
                        AddToTabByte(ref data, structure.dat, ptr.ToInt32());
                        break;
                    case 2:
                        ptr = Marshal.OffsetOf(type, "mef");
                        AddToTabByte(ref data, structure.mef, ptr.ToInt32());
                        break;
                    case 3:
                        break;
                    case 4:
                        if (FindRec(data) == true)
                        {
                            // Only a match reloads m_Enregistrement, so after a failed lookup it
                            // still holds the previous record.
                            m_Enregistrement = ConvertBufferToStructure();
                            return true;
                        }
                        return false;
                }
            }
            return false;
        }
        /// <summary>
        /// In all four moves m_Enregistrement is replaced only when the base move reports success;
        /// on failure it keeps the last record read.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = ConvertBufferToStructure();
                return true;
            }
            return false;
        }
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = ConvertBufferToStructure();
                return true;
            }
            return false;
        }
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = ConvertBufferToStructure();
                return true;
            }
            return false;
        }
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = ConvertBufferToStructure();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Whatever m_Enregistrement holds, including filler, is copied into the buffer before the
        /// base insert runs.
        /// </summary>
        public override bool InsertRec()
        {
            ConvertStructureToBufferToFile(m_Enregistrement);
            return base.InsertRec();
        }
        /// <summary>
        /// Same copy as in InsertRec, so the record to change must already be current through an
        /// earlier find or move, with its fields edited in m_Enregistrement.
        /// </summary>
        public override bool UpdateRec()
        {
            ConvertStructureToBufferToFile(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
