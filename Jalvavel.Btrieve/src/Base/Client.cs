/*
 * Client reads and writes client records stored in a file named Eclient.dat, keeping the current
 * record in m_Enregistrement. Each find and move method first asks the base table to position on a
 * record, then ReadRec copies every field out of the base buffer into a new rec_client, using byte
 * offsets taken from that struct's marshaled layout. InsertRec and UpdateRec go the other way:
 * WriteRec copies every field of m_Enregistrement into the buffer before the base operation runs.
 * OpenFile builds the full file path from a directory and passes it to the base table.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
    public class Client : Jalvavel.Btrieve.BaseTable
    {
        /// <summary>
        /// Holds typeof(rec_client); every offset used by ReadRec and WriteRec comes from it, so
        /// the struct's marshaled layout must match the record layout in the file byte for byte.
        /// </summary>
        Type type;
        /// <summary>
        /// The current record. It is replaced only after a find or move succeeds; when one fails it
        /// keeps the previous record. InsertRec and UpdateRec write whatever it holds.
        /// </summary>
        public Rec.rec_client m_Enregistrement;

        public Client()
        {
            type = typeof(Rec.rec_client);
            // Stores the marshaled size of rec_client in the inherited size field, so any change
            // to the struct's fields or lengths changes this value too.
            m_Enregistrement_Size = (int)Marshal.SizeOf(type);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first means trailing spaces cannot hide a final backslash: "C:\data\ "
            // becomes "C:\data\" and yields "C:\data\Eclient.dat", while "C:\data" gets the
            // separator added, giving the same path.
            PathWithoutFileName = PathWithoutFileName.Trim();

            string FileNameAndPath = "";
            if (PathWithoutFileName.EndsWith(@"\"))
                FileNameAndPath = PathWithoutFileName + "Eclient.dat";
            else
                FileNameAndPath = PathWithoutFileName + @"\" + "Eclient.dat";

            // The base table receives the full path including the file name.
            return base.OpenFile(FileNameAndPath);
        }


        /// <summary>
        /// Builds a fresh record from the base buffer. Each text field is read at its own offset
        /// with a fixed byte length that must equal that field's declared size, while cod and sst
        /// are single characters. Because offsets are absolute, the order of the reads does not
        /// matter.
        /// </summary>
        private Rec.rec_client ReadRec()
        {
            Rec.rec_client structure = new Rec.rec_client();

            IntPtr ptr;

            ptr = Marshal.OffsetOf(type, "liv");
            structure.liv = ReadToString(ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "precnt");
            structure.precnt = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "num");
            structure.num = ReadToString(ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "qlt");
            structure.qlt = ReadToString(ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "tel");
            structure.tel = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "fax");
            structure.fax = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "sct");
            structure.sct = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "tva");
            structure.tva = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "ad2");
            structure.ad2 = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "vil");
            structure.vil = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cnt");
            structure.cnt = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "eml");
            structure.eml = ReadToString(ptr.ToInt32(), 64);

            ptr = Marshal.OffsetOf(type, "nom");
            structure.nom = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "ad1");
            structure.ad1 = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "zip");
            structure.zip = ReadToString(ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "pay");
            structure.pay = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cmt");
            structure.cmt = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "dsc");
            structure.dsc = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cod");
            structure.cod = ReadToChar(ptr.ToInt32());

            ptr = Marshal.OffsetOf(type, "sst");
            structure.sst = ReadToChar(ptr.ToInt32());

            // The 142-byte Filler is read as well, so a later WriteRec puts those bytes back
            // unchanged.
            ptr = Marshal.OffsetOf(type, "Filler");
            structure.Filler = ReadToString(ptr.ToInt32(), 142);

            ptr = Marshal.OffsetOf(type, "bnq");
            structure.bnq = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "rib");
            structure.rib = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "rgl");
            structure.rgl = ReadToString(ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cnd");
            structure.cnd = ReadToString(ptr.ToInt32(), 32);

            return structure;
        }


        /// <summary>
        /// Writes the same 25 fields that ReadRec reads, in a different order. The order is
        /// harmless because each write is placed by offset, not by position in the sequence. Any
        /// field added to rec_client must be handled here and in ReadRec.
        /// </summary>
        private void WriteRec(Rec.rec_client structure)
        {
            // This local copy shadows the field of the same name and holds the same type.
            Type type = this.type;

            IntPtr ptr;

            ptr = Marshal.OffsetOf(type, "precnt");
            WriteFromString(structure.precnt, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "num");
            WriteFromString(structure.num, ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "qlt");
            WriteFromString(structure.qlt, ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "nom");
            WriteFromString(structure.nom, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "tel");
            WriteFromString(structure.tel, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "fax");
            WriteFromString(structure.fax, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "sct");
            WriteFromString(structure.sct, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "tva");
            WriteFromString(structure.tva, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "ad2");
            WriteFromString(structure.ad2, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "vil");
            WriteFromString(structure.vil, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "zip");
            WriteFromString(structure.zip, ptr.ToInt32(), 16);

            ptr = Marshal.OffsetOf(type, "pay");
            WriteFromString(structure.pay, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cnt");
            WriteFromString(structure.cnt, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "eml");
            WriteFromString(structure.eml, ptr.ToInt32(), 64);

            ptr = Marshal.OffsetOf(type, "ad1");
            WriteFromString(structure.ad1, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cmt");
            WriteFromString(structure.cmt, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "dsc");
            WriteFromString(structure.dsc, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "sst");
            WriteFromChar(structure.sst, ptr.ToInt32());

            ptr = Marshal.OffsetOf(type, "Filler");
            WriteFromString(structure.Filler, ptr.ToInt32(), 142);

            ptr = Marshal.OffsetOf(type, "bnq");
            WriteFromString(structure.bnq, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cod");
            WriteFromChar(structure.cod, ptr.ToInt32());

            ptr = Marshal.OffsetOf(type, "rib");
            WriteFromString(structure.rib, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "liv");
            WriteFromString(structure.liv, ptr.ToInt32(), 16);
       
            ptr = Marshal.OffsetOf(type, "rgl");
            WriteFromString(structure.rgl, ptr.ToInt32(), 32);

            ptr = Marshal.OffsetOf(type, "cnd");
            WriteFromString(structure.cnd, ptr.ToInt32(), 32);
        }


        // Cherche un enregistrement à partir d'une clé
        #region FindRec()

        public bool FindRec(Btrieve.Base.Cle.cle_client_0 structure)
        {
            // The key buffer is built from cle_client_0's own layout, not from rec_client, so the
            // offsets here are positions within the key.
            Byte[] data = null;
            Type type = structure.GetType();

            // A new byte array starts zeroed, so any key bytes not set below are zero.
            data = new byte[Marshal.SizeOf(type)];
            IntPtr ptr = Marshal.OffsetOf(type, "cnt");
            BaseTable.AddToTabByte(ref data, structure.cnt, ptr.ToInt32());

            ptr = Marshal.OffsetOf(type, "nom");
            BaseTable.AddToTabByte(ref data, structure.nom, ptr.ToInt32());

            ptr = Marshal.OffsetOf(type, "cod");
            // The cast to int makes the call use the AddToTabByte overload that takes an int
            // rather than a string.
            BaseTable.AddToTabByte(ref data, (int)structure.cod, ptr.ToInt32());

            // Relies on the base FindRec taking a raw key buffer. When no record is found, false
            // is returned and m_Enregistrement keeps its previous value.
            if (FindRec(data) == false) return false;

            // Copies the record the base table positioned on into m_Enregistrement.
            m_Enregistrement = ReadRec();

            return true;
        }


        /// <summary>
        /// Key 1 holds only the name, so this search needs nom alone. The found record is loaded
        /// the same way as for key 0.
        /// </summary>
        public bool FindRec(Btrieve.Base.Cle.cle_client_1 structure)
        {
            Byte[] data = null;
            Type type = structure.GetType();

            data = new byte[Marshal.SizeOf(type)];
            IntPtr ptr = Marshal.OffsetOf(type, "nom");
            BaseTable.AddToTabByte(ref data, structure.nom, ptr.ToInt32());

            if (FindRec(data) == false) return false;

            m_Enregistrement = ReadRec();

            return true;
        }
        #endregion

        // -------------------------------------------------------------------------------------------
        // Fonctions de navigation
        // -------------------------------------------------------------------------------------------      
        #region Navigation
        public override bool MoveToFirstRec()
        {
            // Every navigation override follows this pattern: move in the base table, and refresh
            // m_Enregistrement only if the move succeeded.
            if (base.MoveToFirstRec() == false) return false;

            m_Enregistrement = ReadRec();
            return true;
        }

        public override bool MoveToLastRec()
        {
            // Same pattern as MoveToFirstRec, positioning on the last record.
            if (base.MoveToLastRec() == false) return false;

            m_Enregistrement = ReadRec();
            return true;
        }

        public override bool MoveToNextRec()
        {
            // At the end of the file the base returns false, and the last record read stays in
            // m_Enregistrement.
            if (base.MoveToNextRec() == false) return false;

            m_Enregistrement = ReadRec();
            return true;
        }

        public override bool MoveToPreviousRec()
        {
            // Mirrors MoveToNextRec, moving backwards.
            if (base.MoveToPreviousRec() == false) return false;

            m_Enregistrement = ReadRec();
            return true;
        }

       // Insert Rec
        public override bool InsertRec()
        {
            // WriteRec must run before the base insert so that the buffer holds m_Enregistrement;
            // otherwise the bytes of the last record read would be inserted instead.
            WriteRec(m_Enregistrement);
            return (base.InsertRec());
        }


        // Update Rec
        public override bool UpdateRec()
        {
            // Same ordering as InsertRec: copy the current record into the buffer, then let the
            // base table update it.
            WriteRec(m_Enregistrement);
            return (base.UpdateRec());
        }
        #endregion


    }
}
