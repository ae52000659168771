/*
 * Maps one fixed-layout record of the keyrp file between the table's byte buffer and a rec_keyrp
 * struct. OpenFile builds the full file name and opens it through BaseTable. Each successful
 * lookup or move then calls remplir to copy every field from the buffer into m_Enregistrement.
 * Writes run the other way: InsertRec and UpdateRec first call ecrire to put m_Enregistrement's
 * fields back into the buffer, then run the base operation. Offsets always come from
 * Marshal.OffsetOf on the struct, so the struct's layout defines the record's layout.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    internal class KeyRp : BaseTable
    {
        private Type m_Type;
        /// <summary>
        /// Current record. It changes only after a successful find or move, and ecrire reads it
        /// before each insert or update, so callers set its fields before calling InsertRec or
        /// UpdateRec.
        /// </summary>
        public rec_keyrp m_Enregistrement;
        public KeyRp()
        {
            m_Type = typeof(rec_keyrp);
            // The struct's marshalled size, padding included, is stored in the inherited size
            // field as this table's record length.
            m_Enregistrement_Size = Marshal.SizeOf(m_Type);

        }
        public override bool OpenFile(String PathWithoutFileName)
        {
            // Trimming first stops trailing spaces from hiding a final backslash: "data" and
            // "data\ " both give data\keyrp.dbf, and a null path throws on Trim.
            PathWithoutFileName = PathWithoutFileName.Trim();
            String FileName = "";
            if (PathWithoutFileName.EndsWith(@"\"))
                FileName = PathWithoutFileName + @"keyrp.dbf";
            else FileName = PathWithoutFileName + @"\keyrp.dbf";
            return base.OpenFile(FileName);
        }
        private rec_keyrp remplir()
        {
            rec_keyrp Enr = new rec_keyrp();
            int Debut;
            // Offsets come from the struct type, but the widths are written by hand. Changing a
            // field's size in rec_keyrp means changing its width here and in ecrire as well.
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "pce"));
            Enr.pce = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "ass"));
            Enr.ass = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "qty"));
            Enr.qty = ReadToInt(Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "com"));
            Enr.com = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "filler"));
            Enr.filler = ReadToString(Debut, 64);
            return Enr;

        }
        private void ecrire(rec_keyrp Enr)
        {
            Int32 Debut;
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "pce"));
            WriteFromString(Enr.pce, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "ass"));
            WriteFromString(Enr.ass, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "qty"));
            WriteFromInt(Enr.qty, Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "com"));
            WriteFromString(Enr.com, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(m_Type, "filler"));
            WriteFromString(Enr.filler, Debut, 64);


        }
        /// <summary>
        /// Builds a zero-filled key buffer the size of cle_keyrp_0, copies pce, ass and com to
        /// their offsets in it, and searches through the base byte-array overload. On a miss,
        /// m_Enregistrement keeps its previous value.
        /// </summary>
        public Boolean FindRec(cle_keyrp_0 structure)
        {
            Byte[] KeyBuffer=null;
            var type = structure.GetType();
            KeyBuffer = new Byte[Marshal.SizeOf(type)];
            BaseTable.AddToTabByte(ref KeyBuffer, structure.pce, Convert.ToInt32(Marshal.OffsetOf(type, "pce")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.ass, Convert.ToInt32(Marshal.OffsetOf(type, "ass")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.com, Convert.ToInt32(Marshal.OffsetOf(type, "com")));
            if (FindRec(KeyBuffer))
            {

                m_Enregistrement = remplir();
                return true;
            }
            return false;

        }
        public Boolean FindRec(cle_keyrp_1 structure)
        {
            Byte[] KeyBuffer = null;
            var type = structure.GetType();
            KeyBuffer = new Byte[Marshal.SizeOf(type)];
            // Each field is placed by its offset, so the order of these calls does not change the
            // key bytes; the layout of cle_keyrp_1 decides where com, ass and pce sit.
            BaseTable.AddToTabByte(ref KeyBuffer, structure.com, Convert.ToInt32(Marshal.OffsetOf(type, "com")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.ass, Convert.ToInt32(Marshal.OffsetOf(type, "ass")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.pce, Convert.ToInt32(Marshal.OffsetOf(type, "pce")));
            if (FindRec(KeyBuffer))
            {

                m_Enregistrement = remplir();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Like the other moves, this refreshes m_Enregistrement only when the base move succeeds,
        /// so a false return leaves the last record in place.
        /// </summary>
        public override bool MoveToFirstRec()
        {

            if (base.MoveToFirstRec())
            {
                m_Enregistrement = remplir();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = remplir();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = remplir();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = remplir();
                return true;
            }
            return false;
        }

        /// <summary>
        /// ecrire must run first so the buffer holds m_Enregistrement's current values before the
        /// base insert runs.
        /// </summary>
        public override bool InsertRec()
        {
            ecrire(m_Enregistrement);
            return base.InsertRec();

        }

        public override bool UpdateRec()
        {
            ecrire(m_Enregistrement);
            return base.UpdateRec();
        }

    }
}
