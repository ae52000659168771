/*
 * Reads and writes one fixed-layout record of the lancemt file as a rec_lancemt struct held in
 * m_Enregistrement. Navigation and key lookups go through BaseTable. When they succeed, remplir
 * decodes every field from the record buffer at its Marshal.OffsetOf position. InsertRec and
 * UpdateRec first encode m_Enregistrement back with ecrire. The eleven fields are one byte flag,
 * three integers and seven strings with widths from 16 to 60.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Rec;

using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
namespace Jalvavel.Btrieve.Data
{
    public class Lancemt : BaseTable
    {
        private Type m_Type;
        /// <summary>
        /// Current record. Each successful find or move replaces it, and InsertRec and UpdateRec
        /// write it out, so set its fields before those calls.
        /// </summary>
        public rec_lancemt m_Enregistrement;
        public Lancemt()
        {
            m_Type = typeof(rec_lancemt);
            // The marshalled size of rec_lancemt, kept in the inherited size field as this table's
            // record length.
            m_Enregistrement_Size = Marshal.SizeOf(m_Type);

        }
        /// <summary>
        /// Joins the trimmed folder and lancemt.dbf with exactly one backslash: "data" and "data\"
        /// both give data\lancemt.dbf, while an empty path gives \lancemt.dbf.
        /// </summary>
        public override bool OpenFile(String PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            String FileName = "";
            if (PathWithoutFileName.EndsWith(@"\"))
                FileName = PathWithoutFileName + @"lancemt.dbf";
            else FileName = PathWithoutFileName + @"\lancemt.dbf";
            return base.OpenFile(FileName);
        }
        private rec_lancemt remplir()
        {
            rec_lancemt Enr = new rec_lancemt();
            int Debut;
            var type = m_Type;
            // The byte flag is read with ReadToByte, the integers with ReadToInt, and each string
            // with the width it takes in the record.
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "flg"));
            Enr.flg = ReadToByte(Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "cmt"));
            Enr.cmt = ReadToString(Debut, 60);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "cre"));
            Enr.cre = ReadToInt(Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "exp"));
            Enr.exp = ReadToInt(Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "pre"));
            // pre is 31 wide, unlike the 16, 32 and 60 of the other strings; its width here and in
            // ecrire must stay the same.
            Enr.pre = ReadToString(Debut, 31);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "des"));
            Enr.des = ReadToString(Debut, 32);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "fas"));
            Enr.fas = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "nam"));
            Enr.nam = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "liv"));
            Enr.liv = ReadToInt(Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "num"));
            Enr.num = ReadToString(Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "com"));
            Enr.com = ReadToString(Debut, 16);
            return Enr;

        }
        private void ecrire(rec_lancemt Enr)
        {
            int Debut;
            var type = m_Type;
            // Fields are written in a different order from the one remplir reads them in. This has
            // no effect, because each field goes to its own offset, and every field remplir reads
            // is also written here.
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "nam"));
            WriteFromString(Enr.nam, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "com"));
            WriteFromString(Enr.com, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "flg"));
            WriteFromByte(Enr.flg, Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "fas"));
            WriteFromString(Enr.fas, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "cmt"));
            WriteFromString(Enr.cmt, Debut, 60);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "des"));
            WriteFromString(Enr.des, Debut, 32);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "cre"));
            WriteFromInt(Enr.cre, Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "liv"));
            WriteFromInt(Enr.liv, Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "num"));
            WriteFromString(Enr.num, Debut, 16);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "exp"));
            WriteFromInt(Enr.exp, Debut);
            Debut = Convert.ToInt32(Marshal.OffsetOf(type, "pre"));
            WriteFromString(Enr.pre, Debut, 31);


        }
        public Boolean FindRec(cle_lancemt_0 structure)
        {
            Byte[] KeyBuffer=null;
            var type = structure.GetType();
            // Zero-filled key buffer sized to cle_lancemt_0. fas, com and nam are copied to their
            // struct offsets, and any bytes they do not cover stay zero.
            KeyBuffer = new Byte[Marshal.SizeOf(type)];
            BaseTable.AddToTabByte(ref KeyBuffer, structure.fas, Convert.ToInt32(Marshal.OffsetOf(type, "fas")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.com, Convert.ToInt32(Marshal.OffsetOf(type, "com")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.nam, Convert.ToInt32(Marshal.OffsetOf(type, "nam")));
            if (FindRec(KeyBuffer))
            {

                m_Enregistrement = remplir();
                return true;
            }
            return false;

        }
        /// <summary>
        /// Lookup by the two-part key of nam and com. On success the found record replaces
        /// m_Enregistrement; on a miss it is left unchanged.
        /// </summary>
        public Boolean FindRec(cle_lancemt_1 structure)
        {
            Byte[] KeyBuffer=null;
            var type = structure.GetType();
            KeyBuffer = new Byte[Marshal.SizeOf(type)];
            BaseTable.AddToTabByte(ref KeyBuffer, structure.nam, Convert.ToInt32(Marshal.OffsetOf(type, "nam")));
            BaseTable.AddToTabByte(ref KeyBuffer, structure.com, Convert.ToInt32(Marshal.OffsetOf(type, "com")));
            if (FindRec(KeyBuffer))
            {

                m_Enregistrement = remplir();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Each move decodes a record only when the base move returns true, so after a false return
        /// m_Enregistrement still holds the earlier record.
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
        /// Encodes m_Enregistrement into the buffer before the base insert, so the insert works on
        /// whatever the caller last put in that struct.
        /// </summary>
        public override bool InsertRec()
        {
            ecrire(m_Enregistrement);
            return base.InsertRec();

        }

        /// <summary>
        /// Same order as InsertRec: encode first, then run the base update.
        /// </summary>
        public override bool UpdateRec()
        {
            ecrire(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
