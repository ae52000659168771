/*
 * Reads and writes records of the INDEX.DDF dictionary file through the BaseTable buffer,
 * mirroring the current record in m_Enregistrement. Cursor moves position through the base class
 * and then decode the buffer into a new rec_Index; insert and update encode m_Enregistrement into
 * the buffer first and then let the base class store it.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;

namespace Jalvavel.Btrieve.Base
{
    public class Index : BaseTable
    {
        // Dictionary file of the Btrieve database (INDEX.DDF), opened under an optional prefix.
        protected string m_FilePrefix = string.Empty;
        const string _FileName = "INDEX.DDF";
        Type typeOFrec_Index;
        public rec_Index m_Enregistrement;
        public Index()
        {
            typeOFrec_Index = typeof(rec_Index);
            // The buffer size comes from the marshalled size of rec_Index, so layout changes carry
            // through.
            m_Enregistrement_Size = Marshal.SizeOf(typeOFrec_Index);

        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            String FileName = "";
            // With an empty prefix, "E:\app" and "E:\app\" both resolve to "E:\app\INDEX.DDF".
            if (PathWithoutFileName.EndsWith(@"\") == true)
                FileName = PathWithoutFileName + m_FilePrefix + _FileName;
            else
                FileName = PathWithoutFileName + @"\" + m_FilePrefix + _FileName;

            return base.OpenFile(FileName);
        }
        /// <summary>
        /// Every member is a short read at the offset Marshal.OffsetOf gives for its quoted name; a
        /// renamed member in rec_Index makes OffsetOf throw.
        /// </summary>
        private rec_Index loadRecordsFromManagedOriginalRecord()
        {
            IntPtr cuOffset;
            rec_Index pRow = new rec_Index();

            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "file");
            pRow.file = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "number");
            pRow.number = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "flags");
            pRow.flags = ReadToShort(cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "part");
            pRow.part = ReadToShort(cuOffset.ToInt32());

            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "field");
            pRow.field = ReadToShort(cuOffset.ToInt32());


            return pRow;
        }
        /// <summary>
        /// Mirrors the reader member for member, so adding a member to rec_Index means adding it in
        /// both places.
        /// </summary>
        private void loadRecordsIntoManagedOriginalRecord(rec_Index pRow)
        {
            IntPtr cuOffset;
            Type typeOFrec_Index = this.typeOFrec_Index;

            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "file");
            WriteFromShort(pRow.file, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "number");
            WriteFromShort(pRow.number, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "flags");
            WriteFromShort(pRow.flags, cuOffset.ToInt32());
            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "part");
            WriteFromShort(pRow.part, cuOffset.ToInt32());

            cuOffset = Marshal.OffsetOf(typeOFrec_Index, "field");
            WriteFromShort(pRow.field, cuOffset.ToInt32());

        }
        public override bool MoveToFirstRec()
        {
            // Returns false before decoding when the base move fails, so m_Enregistrement is left
            // as it was.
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
            // Encoding happens before the base insert; the base class stores the buffer, not
            // m_Enregistrement itself.
            this.loadRecordsIntoManagedOriginalRecord(m_Enregistrement);
            return base.InsertRec();

        }

        public override bool UpdateRec()
        {
            // Same order as InsertRec: buffer first, then the base update.
            this.loadRecordsIntoManagedOriginalRecord(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
