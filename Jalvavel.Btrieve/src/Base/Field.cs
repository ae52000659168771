/*
 * Reads and writes records of the FIELD.DDF dictionary file through the BaseTable record buffer,
 * keeping a managed copy of the current record in the public m_Enregistrement. Each cursor move
 * asks the base class to position first, then decodes the raw buffer member by member at the
 * offsets Marshal reports for rec_Field. Insert and update go the other way: m_Enregistrement is
 * encoded into the buffer, then the base class stores it, so callers fill m_Enregistrement before
 * calling them.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;

namespace Jalvavel.Btrieve.Base
{
    public class Field : BaseTable
    {
        // Dictionary file of the Btrieve database (FIELD.DDF), opened under an optional prefix.
        protected string m_FilePrefix = string.Empty;
        const string _FileName = "FIELD.DDF";
        Type typeOFrec_Field;
        /// <summary>
        /// Only as fresh as the last successful move or the caller's own edits; InsertRec and
        /// UpdateRec write out whatever it holds.
        /// </summary>
        public rec_Field m_Enregistrement;
        public Field()
        {
            typeOFrec_Field = typeof(rec_Field);
            // The base buffer size follows the marshalled size of rec_Field, so it tracks any
            // change to that layout.
            m_Enregistrement_Size = Marshal.SizeOf(typeOFrec_Field);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first lets a trailing backslash be detected; a missing separator is added,
            // so with an empty prefix both "C:\data" and "C:\data\" give "C:\data\FIELD.DDF".
            PathWithoutFileName = PathWithoutFileName.Trim();
            String FileName = "";
            if (PathWithoutFileName.EndsWith(@"\") == true)
                FileName = PathWithoutFileName + m_FilePrefix + _FileName;
            else
                FileName = PathWithoutFileName + @"\" + m_FilePrefix + _FileName;

            return base.OpenFile(FileName);
        }
        /// <summary>
        /// Builds a new rec_Field from the base buffer. The quoted member names must match
        /// rec_Field exactly, or Marshal.OffsetOf throws an ArgumentException.
        /// </summary>
        private rec_Field loadRecordsFromManagedOriginalRecord()
        {
            IntPtr cuOffset;
            rec_Field pRow = new rec_Field();

            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "id");
            pRow.id = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "flag");
            pRow.flag = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "offset");
            pRow.offset = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "size");
            pRow.size = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "dataType");
            pRow.dataType = ReadToChar(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "file");
            pRow.file = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "dec");
            pRow.dec = ReadToChar(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "name");
            // The name spans a fixed 20 characters; keep this count in step with the name width in
            // rec_Field and with the matching write below.
            pRow.name = ReadToString(cuOffset.ToInt32(), 20);

            return pRow;
        }
        /// <summary>
        /// Reverse of the reader: each member of pRow goes into the base buffer at its marshalled
        /// offset, ready for the base insert or update.
        /// </summary>
        private void loadRecordsIntoManagedOriginalRecord(rec_Field pRow)
        {
            IntPtr cuOffset;
            Type typeOFrec_Field = this.typeOFrec_Field;
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "id");
            WriteFromShort(pRow.id, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "flag");
            WriteFromShort(pRow.flag, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "offset");
            WriteFromShort(pRow.offset, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "size");
            WriteFromShort(pRow.size, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "dataType");
            WriteFromChar(pRow.dataType, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "file");
            WriteFromShort(pRow.file, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "dec");
            WriteFromChar(pRow.dec, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Field, "name");
            WriteFromString(pRow.name, cuOffset.ToInt32(), 20);
        }
        public override bool MoveToFirstRec()
        {
            // On failure it returns before decoding, so m_Enregistrement still holds the previous
            // record; check the result before reading it.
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
            // Encoding must precede the base call, because the base class stores whatever the
            // buffer holds; m_Enregistrement is not reread afterwards.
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
