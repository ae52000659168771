/*
 * Maps records of the GRPUSI.BTR file between the BaseTable byte buffer and the managed rec_grpusi
 * struct. Every field is located with Marshal.OffsetOf on that struct, so buffer positions follow
 * its declared layout. Successful reads (Find and the four Move methods) decode the buffer into
 * the public m_Enregistrement. InsertRec and UpdateRec go the other way: they encode
 * m_Enregistrement into the buffer and then call the base operation, so the caller fills
 * m_Enregistrement first.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    public class GrpUsi : BaseTable
    {
        /// <summary>
        /// Cached struct type used for every OffsetOf lookup; set once in the constructor.
        /// </summary>
        private Type _lpType;
        /// <summary>
        /// Current record: refreshed after each successful search or move, and read as the source
        /// for insert and update.
        /// </summary>
        public Rec.rec_grpusi m_Enregistrement;

        public GrpUsi()
        {
            _lpType = typeof(Rec.rec_grpusi);
            // Gives the base class the marshalled byte size of rec_grpusi, so its record buffer
            // matches the struct layout.
            m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(_lpType);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Adds a backslash only when one is missing, so "data" and "data\" both give
            // "data\GRPUSI.BTR". An empty string gives "\GRPUSI.BTR", and a null argument throws
            // at Trim.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string fullpath = "";
            if (!PathWithoutFileName.EndsWith(@"\")) fullpath = PathWithoutFileName + @"\GRPUSI.BTR";
            else fullpath = PathWithoutFileName + "GRPUSI.BTR";
            return base.OpenFile(fullpath);
        }

        //to send a record from right buffer
        private Rec.rec_grpusi FromDataBufferToRecord()
        {
            Type myType = _lpType;
            Rec.rec_grpusi myRecord = new Rec.rec_grpusi();
            IntPtr lpOffsetPointer;
            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "usi");
            // Field widths here (16, 28, 16 characters, plus one char for flg) must match the
            // struct's marshalled sizes, or neighbouring fields will overlap.
            myRecord.usi = ReadToString(lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "flg");
            myRecord.flg = ReadToChar(lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "Filler");
            myRecord.Filler = ReadToString(lpOffsetPointer.ToInt32(), 28);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "fab");
            myRecord.fab = ReadToString(lpOffsetPointer.ToInt32(), 16);
            return myRecord;
        }

        //To send a record into the right buffer
        private void FromRecordToDataBuffer(Rec.rec_grpusi structure) 
        {
            Type myType = _lpType;
            IntPtr lpOffsetPointer;

            // Fields are placed by offset, not by position in the sequence, so writing fab before
            // Filler puts bytes in the same places as the read order does.
            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "usi");
            WriteFromString(structure.usi, lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "flg");
            WriteFromChar(structure.flg, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "fab");
            WriteFromString(structure.fab, lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "Filler");
            WriteFromString(structure.Filler, lpOffsetPointer.ToInt32(), 28);
        }

        /// <summary>
        /// It searchs the file 's index  and place the position at the right record 
        /// </summary>
        /// <param name="structure">
        /// It is the key that is to be searched in the GRPUSI.BTR file 
        /// </param>
        public bool FindRec(cle_grpusi_0 structure)
        {
            Byte[] lpBufferSource;
            Type strType = structure.GetType();
            IntPtr lpOffsetPointer;

            // The key buffer is sized from the key struct cle_grpusi_0, not the record, and each
            // key field is copied to its own offset in that struct (fab, then usi).
            lpBufferSource = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(strType)];

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "fab");
            AddToTabByte(ref lpBufferSource, structure.fab, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "usi");
            AddToTabByte(ref lpBufferSource, structure.usi, lpOffsetPointer.ToInt32());

            // Calls the byte-array FindRec overload. Only on success is the located record
            // decoded. On failure m_Enregistrement keeps its previous contents.
            if (FindRec(lpBufferSource))
            {
                m_Enregistrement = FromDataBufferToRecord();
                return true;
            }
            return false;
        }

            
        public override bool MoveToFirstRec()
        {
            // On failure the move returns false without decoding, so m_Enregistrement still holds
            // the last record that was read.
            if(base.MoveToFirstRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool InsertRec()
        {
            // Encoding comes first, so the base insert sees the current m_Enregistrement rather
            // than whatever the buffer last held.
            FromRecordToDataBuffer(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            FromRecordToDataBuffer(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
