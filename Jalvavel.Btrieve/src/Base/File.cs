/*
 * Reads and writes records of the FILE.DDF dictionary file through the BaseTable buffer, mirroring
 * the current record in m_Enregistrement. Moves position through the base class and then decode
 * the buffer into a new rec_File; insert and update encode m_Enregistrement into the buffer before
 * the base class stores it.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;

namespace Jalvavel.Btrieve.Base
{
    public class File : BaseTable
    {
        // Dictionary file of the Btrieve database (FILE.DDF), opened under an optional prefix.
        protected string m_FilePrefix = string.Empty;
        const string _FileName = "FILE.DDF";
        Type typeOFrec_File;
        public rec_File m_Enregistrement;
        public File()
        {
            typeOFrec_File = typeof(rec_File);
            m_Enregistrement_Size = Marshal.SizeOf(typeOFrec_File);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            String FileName = "";
            // A separator is added only when missing, so "D:\db" becomes "D:\db\" followed by the
            // prefix and "FILE.DDF".
            if (PathWithoutFileName.EndsWith(@"\") == true)
                FileName = PathWithoutFileName + m_FilePrefix + _FileName;
            else
                FileName = PathWithoutFileName + @"\" + m_FilePrefix + _FileName;

            return base.OpenFile(FileName);
        }
        /// <summary>
        /// Each member is read at its Marshal.OffsetOf position, so the quoted names must match
        /// rec_File's members exactly.
        /// </summary>
        private rec_File loadRecordsFromManagedOriginalRecord()
        {
            IntPtr cuOffset;
            rec_File pRow = new rec_File();

            cuOffset = Marshal.OffsetOf(typeOFrec_File, "name");
            pRow.name = ReadToString(cuOffset.ToInt32(), 20);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "location");
            // Fixed character counts of 20, 64 and 10 are used here and in the writer; each must
            // match the width of that member in rec_File.
            pRow.location = ReadToString(cuOffset.ToInt32(), 64);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "flags");
            pRow.flags = ReadToByte(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "reserved");
            // The reserved area is carried as a 10-character string, so it is written back as it
            // was read.
            pRow.reserved = ReadToString(cuOffset.ToInt32(), 10);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "id");
            pRow.id = ReadToShort(cuOffset.ToInt32());

            return pRow;
        }
        /// <summary>
        /// Writes every member read by the reader, in a different order; each write lands at its
        /// own marshalled offset.
        /// </summary>
        private void loadRecordsIntoManagedOriginalRecord(rec_File pRow)
        {
            IntPtr cuOffset;
            Type typeOFrec_File = this.typeOFrec_File;
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "location");
            WriteFromString(pRow.location, cuOffset.ToInt32(), 64);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "name");
            WriteFromString(pRow.name, cuOffset.ToInt32(), 20);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "reserved");
            WriteFromString(pRow.reserved, cuOffset.ToInt32(), 10);
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "id");
            WriteFromShort(pRow.id, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_File, "flags");
            WriteFromByte(pRow.flags, cuOffset.ToInt32());
        }
        public override bool MoveToFirstRec()
        {
            // A failed move returns false without decoding, leaving m_Enregistrement on the
            // earlier record.
            if (base.MoveToFirstRec() != true)
                return false;
            m_Enregistrement = this.loadRecordsFromManagedOriginalRecord();
            return true;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() != true)
                return false;
            m_Enregistrement = this.loadRecordsFromManagedOriginalRecord();
            return true;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() != true)
                return false;
            m_Enregistrement = this.loadRecordsFromManagedOriginalRecord();
            return true;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() != true)
                return false;
            m_Enregistrement = this.loadRecordsFromManagedOriginalRecord();
            return true;
        }

        public override bool InsertRec()
        {
            // m_Enregistrement is encoded into the buffer before the base insert, so it must
            // already hold the new record.
            this.loadRecordsIntoManagedOriginalRecord(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            this.loadRecordsIntoManagedOriginalRecord(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
