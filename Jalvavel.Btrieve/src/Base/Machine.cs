/*
 * Maps records of the MACHINE.BTR file between the BaseTable byte buffer and the managed
 * rec_machine struct, with field positions taken from Marshal.OffsetOf on that struct. Two FindRec
 * overloads build search keys for two indexes. Key 0 is built from fab, usi and nom, and key 1
 * from fab and nom. Every successful search or move (first, last, next, previous) decodes the
 * buffer into m_Enregistrement. InsertRec and UpdateRec encode m_Enregistrement into the buffer
 * before calling the base, so the caller must set that field first; a typical update is a find or
 * move, then a change to m_Enregistrement, then UpdateRec.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    public class Machine : BaseTable
    {
        /// <summary>
        /// Struct type cached for offset lookups; assigned only in the constructor.
        /// </summary>
        private Type _lpType;
        /// <summary>
        /// Holds the last record read, and is the data source for InsertRec and UpdateRec.
        /// </summary>
        public Rec.rec_machine m_Enregistrement;

        public Machine()
        {
            _lpType = typeof(Rec.rec_machine);
            // The base buffer length becomes the marshalled size of rec_machine, which includes
            // the 1900-character equ field.
            m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(_lpType);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string fullpath = "";
            // Joins the folder and file name with exactly one separator. For example, "data" and
            // "data\" both produce "data\MACHINE.BTR". Surrounding spaces are trimmed first, and a
            // null path throws.
            if (!PathWithoutFileName.EndsWith(@"\")) fullpath = PathWithoutFileName + @"\MACHINE.BTR";
            else fullpath = PathWithoutFileName + "MACHINE.BTR";
            return base.OpenFile(fullpath);
        }

        //to send a record from right buffer
        private Rec.rec_machine FromDataBufferToRecord()
        {
            Type myType = _lpType;
            Rec.rec_machine myRecord = new Rec.rec_machine();
            IntPtr lpOffsetPointer;
            // Read widths are 16 (usi), 1900 (equ), 16 (nom), one char (pri), 63 (filler), an int
            // (typ) and 32 (fab). They must agree with the marshalled sizes in rec_machine.
            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "usi");
            myRecord.usi = ReadToString(lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "equ");
            myRecord.equ = ReadToString(lpOffsetPointer.ToInt32(), 1900);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "nom");
            myRecord.nom = ReadToString(lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "pri");
            myRecord.pri = ReadToChar(lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "filler");
            myRecord.filler = ReadToString(lpOffsetPointer.ToInt32(), 63);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "typ");
            // typ is the only numeric field and is decoded with ReadToInt rather than as text.
            myRecord.typ = ReadToInt(lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "fab");
            myRecord.fab = ReadToString(lpOffsetPointer.ToInt32(), 32);
            return myRecord;
        }

        //To send a record into the right buffer
        private void FromRecordToDataBuffer(Rec.rec_machine structure) 
        {
            Type myType = _lpType;
            IntPtr lpOffsetPointer;

            // Writes use the same offsets and widths as the reader. A record that is read and then
            // written back therefore keeps every field in place.
            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "usi");
            WriteFromString(structure.usi, lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "equ");
            WriteFromString(structure.equ, lpOffsetPointer.ToInt32(), 1900);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "nom");
            WriteFromString(structure.nom, lpOffsetPointer.ToInt32(), 16);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "pri");
            WriteFromChar(structure.pri, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "filler");
            WriteFromString(structure.filler, lpOffsetPointer.ToInt32(), 63);

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "typ");
            // Encodes the numeric typ field with WriteFromInt, the counterpart of ReadToInt.
            WriteFromInt(structure.typ, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(myType, "fab");
            WriteFromString(structure.fab, lpOffsetPointer.ToInt32(), 32);
        }

        /// <summary>
        /// It searchs the file 's index  and place the position at the right record 
        /// </summary>
        /// <param name="structure">
        /// It is the key that is to be searched in the MACHINE.BTR file 
        /// </param>
        public bool FindRec(cle_machine_0 structure)
        {
            Byte[] lpBufferSource;
            Type strType = structure.GetType();
            IntPtr lpOffsetPointer;

            // Key 0 buffer: sized from cle_machine_0, with fab, usi and nom each copied at its
            // offset within that key struct.
            lpBufferSource = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(strType)];

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "fab");
            AddToTabByte(ref lpBufferSource, structure.fab, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "usi");
            AddToTabByte(ref lpBufferSource, structure.usi, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "nom");
            AddToTabByte(ref lpBufferSource, structure.nom, lpOffsetPointer.ToInt32());

            // On a match the current buffer is decoded into m_Enregistrement. Otherwise the method
            // returns false and the field is left untouched.
            if (FindRec(lpBufferSource))
            {
                m_Enregistrement = FromDataBufferToRecord();
                return true;
            }
            return false;
        }

        /// <summary>
        /// It searchs the file 's index  and place the position at the right record 
        /// </summary>
        /// <param name="structure">
        /// It is the key that is to be searched in the MACHINE.BTR file 
        /// </param>
        public bool FindRec(cle_machine_1 structure)
        {
            Byte[] lpBufferSource;
            Type strType = structure.GetType();
            IntPtr lpOffsetPointer;

            // Key 1 uses only fab and nom, laid out by cle_machine_1. Which file index it searches
            // depends on the byte-array FindRec in the base class.
            lpBufferSource = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(strType)];

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "fab");
            AddToTabByte(ref lpBufferSource, structure.fab, lpOffsetPointer.ToInt32());

            lpOffsetPointer = System.Runtime.InteropServices.Marshal.OffsetOf(strType, "nom");
            AddToTabByte(ref lpBufferSource, structure.nom, lpOffsetPointer.ToInt32());

            // Same success rule as key 0: m_Enregistrement changes only when the search succeeds.
            if (FindRec(lpBufferSource))
            {
                m_Enregistrement = FromDataBufferToRecord();
                return true;
            }
            return false;
        }

            
        public override bool MoveToFirstRec()
        {
            // The record is decoded only after the base move succeeds. A failed move at either end
            // leaves the previous record in m_Enregistrement.
            if(base.MoveToFirstRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToLastRec()
        {
            // Same pattern as MoveToFirstRec: the record is decoded only when the base move
            // succeeds.
            if (base.MoveToLastRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToNextRec()
        {
            // m_Enregistrement keeps the previous record when MoveToNextRec fails.
            if (base.MoveToNextRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool MoveToPreviousRec()
        {
            // m_Enregistrement keeps the previous record when MoveToPreviousRec fails.
            if (base.MoveToPreviousRec() == false) return false;
            m_Enregistrement = FromDataBufferToRecord();
            return true;
        }

        public override bool InsertRec()
        {
            // Buffer contents before this call are overwritten by m_Enregistrement, so any field
            // left at its default in the struct is inserted as that default.
            FromRecordToDataBuffer(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            // Encodes m_Enregistrement before updating. Fields the caller did not change keep the
            // values decoded by the last find or move.
            FromRecordToDataBuffer(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
