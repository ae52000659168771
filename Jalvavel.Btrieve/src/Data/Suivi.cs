/*
 * Gives typed access to the records of plansu.btr through BaseTable and keeps the current record
 * as a rec_suivi in the public field m_Enregistrement. A successful call to FindRec with either
 * key, MoveToFirstRec, MoveToLastRec, MoveToNextRec or MoveToPreviousRec refreshes
 * m_Enregistrement through ReadEnregistrement, and a failed one leaves it as it was. InsertRec and
 * UpdateRec work the other way: WriteEnregistrement copies m_Enregistrement field by field before
 * the base call. Field positions come from Marshal.OffsetOf on rec_suivi and on the key
 * structures, so their declared layout decides where each value goes.
 */
using System;
using System.Runtime.InteropServices;
    using Jalvavel.Btrieve.Data.Rec;
    using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    public class Suivi : BaseTable
    {
        /// <summary>
        /// The record type is kept in a field so that the size taken in the constructor and every
        /// OffsetOf lookup in ReadEnregistrement and WriteEnregistrement use the same layout.
        /// </summary>
        private Type m_TypeEnregistrement = typeof(rec_suivi);
        /// <summary>
        /// Callers set this before InsertRec or UpdateRec and read it after a successful search or
        /// move; it keeps its previous value when one of those fails.
        /// </summary>
        public rec_suivi m_Enregistrement;

        public Suivi()
        {
            // The inherited size is taken from the marshalled layout of rec_suivi, so adding or
            // resizing a field there changes it without touching this class.
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeEnregistrement);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first keeps a trailing space from hiding a trailing backslash, and a null
            // path throws here. For example, "data" and "data\" both become "data\plansu.btr".
            PathWithoutFileName = PathWithoutFileName.Trim();
            string l_Path = "";
            if (PathWithoutFileName.EndsWith("\\"))
                l_Path = PathWithoutFileName + "plansu.btr";
            else
                l_Path = PathWithoutFileName + "\\plansu.btr";

            return base.OpenFile(l_Path);
        }

        ////////////////////////////////////////////////
        // Fonction de lecture physique de l'enregistrement
        ////////////////////////////////////////////////
        private rec_suivi ReadEnregistrement()
        {
            // Builds a new rec_suivi by reading each field at its OffsetOf position in rec_suivi:
            // the seven text fields with length 16 and the filler with 152 through ReadToString,
            // and rdat, rtim, dat and tim through ReadToInt. These lengths must agree with the
            // sizes declared on rec_suivi.
            IntPtr offset = new IntPtr();
            rec_suivi l_Enregistrement = new rec_suivi();

            // Definition du type d'objet
            Type TypeEnregistrement = m_TypeEnregistrement;

            // com
            offset = Marshal.OffsetOf(TypeEnregistrement, "com");
            // Marshal.OffsetOf throws ArgumentException when the named field does not exist in
            // rec_suivi, so renaming a field there breaks these string literals at run time, not
            // at compile time.
            l_Enregistrement.com = ReadToString(offset.ToInt32(), 16);

            // fas
            offset = Marshal.OffsetOf(TypeEnregistrement, "fas");
            l_Enregistrement.fas = ReadToString(offset.ToInt32(), 16);

            // job
            offset = Marshal.OffsetOf(TypeEnregistrement, "job");
            l_Enregistrement.job = ReadToString(offset.ToInt32(), 16);

            // com2
            offset = Marshal.OffsetOf(TypeEnregistrement, "com2");
            l_Enregistrement.com2 = ReadToString(offset.ToInt32(), 16);

            // dwg
            offset = Marshal.OffsetOf(TypeEnregistrement, "dwg");
            l_Enregistrement.dwg = ReadToString(offset.ToInt32(), 16);

            // ass
            offset = Marshal.OffsetOf(TypeEnregistrement, "ass");
            l_Enregistrement.ass = ReadToString(offset.ToInt32(), 16);

            // pce
            offset = Marshal.OffsetOf(TypeEnregistrement, "pce");
            l_Enregistrement.pce = ReadToString(offset.ToInt32(), 16);

            // rdat
            offset = Marshal.OffsetOf(TypeEnregistrement, "rdat");
            l_Enregistrement.rdat = ReadToInt(offset.ToInt32());

            // rtim
            offset = Marshal.OffsetOf(TypeEnregistrement, "rtim");
            l_Enregistrement.rtim = ReadToInt(offset.ToInt32());

            // dat
            offset = Marshal.OffsetOf(TypeEnregistrement, "dat");
            l_Enregistrement.dat = ReadToInt(offset.ToInt32());

            // tim
            offset = Marshal.OffsetOf(TypeEnregistrement, "tim");
            l_Enregistrement.tim = ReadToInt(offset.ToInt32());

            // filler
            offset = Marshal.OffsetOf(TypeEnregistrement, "filler");
            // Reading the filler lets UpdateRec write back the value it held rather than the
            // default of a new rec_suivi.
            l_Enregistrement.filler = ReadToString(offset.ToInt32(), 152);

            return l_Enregistrement;
        }

        ////////////////////////////////////////////////
        // Fonction d'ecriture physique de l'enregistrement
        ////////////////////////////////////////////////
        private void WriteEnregistrement(rec_suivi structure)
        {
            // Mirrors ReadEnregistrement: each field of structure is written at the same OffsetOf
            // position with the same length, so the two methods must change together when
            // rec_suivi changes.
            Type ReadType = m_TypeEnregistrement;
            IntPtr offset = new IntPtr();

            // com
            offset = Marshal.OffsetOf(ReadType, "com");
            WriteFromString(structure.com, offset.ToInt32(), 16);

            // fas
            offset = Marshal.OffsetOf(ReadType, "fas");
            WriteFromString(structure.fas, offset.ToInt32(), 16);

            // job
            offset = Marshal.OffsetOf(ReadType, "job");
            WriteFromString(structure.job, offset.ToInt32(), 16);

            // com2
            offset = Marshal.OffsetOf(ReadType, "com2");
            WriteFromString(structure.com2, offset.ToInt32(), 16);

            // dwg
            offset = Marshal.OffsetOf(ReadType, "dwg");
            WriteFromString(structure.dwg, offset.ToInt32(), 16);

            // ass
            offset = Marshal.OffsetOf(ReadType, "ass");
            WriteFromString(structure.ass, offset.ToInt32(), 16);

            // pce
            offset = Marshal.OffsetOf(ReadType, "pce");
            WriteFromString(structure.pce, offset.ToInt32(), 16);

            // rdat
            offset = Marshal.OffsetOf(ReadType, "rdat");
            WriteFromInt(structure.rdat, offset.ToInt32());

            // rtim
            offset = Marshal.OffsetOf(ReadType, "rtim");
            WriteFromInt(structure.rtim, offset.ToInt32());

            // dat
            offset = Marshal.OffsetOf(ReadType, "dat");
            WriteFromInt(structure.dat, offset.ToInt32());

            // tim
            offset = Marshal.OffsetOf(ReadType, "tim");
            WriteFromInt(structure.tim, offset.ToInt32());

            // filler
            offset = Marshal.OffsetOf(ReadType, "filler");
            WriteFromString(structure.filler, offset.ToInt32(), 152);
        }

        public bool FindRec(cle_suivi_0 structure)
        {
            byte[] l_Cle = null;
            // TypeCle is the runtime type of the key, so the buffer size and the offsets follow
            // the layout of cle_suivi_0, not that of rec_suivi.
            Type TypeCle = structure.GetType();

            // On initialise la clé a vide
            l_Cle = new byte[Marshal.SizeOf(TypeCle)];

            // Each call gets the field's offset in cle_suivi_0, so each part's position comes from
            // that layout rather than from the order of these calls.
            AddToTabByte(ref l_Cle, structure.ass, Marshal.OffsetOf(TypeCle, "ass").ToInt32());
            AddToTabByte(ref l_Cle, structure.com, Marshal.OffsetOf(TypeCle, "com").ToInt32());
            AddToTabByte(ref l_Cle, structure.com2, Marshal.OffsetOf(TypeCle, "com2").ToInt32());
            AddToTabByte(ref l_Cle, structure.dwg, Marshal.OffsetOf(TypeCle, "dwg").ToInt32());
            AddToTabByte(ref l_Cle, structure.fas, Marshal.OffsetOf(TypeCle, "fas").ToInt32());
            AddToTabByte(ref l_Cle, structure.job, Marshal.OffsetOf(TypeCle, "job").ToInt32());
            AddToTabByte(ref l_Cle, structure.pce, Marshal.OffsetOf(TypeCle, "pce").ToInt32());
            AddToTabByte(ref l_Cle, structure.rdat, Marshal.OffsetOf(TypeCle, "rdat").ToInt32());
            AddToTabByte(ref l_Cle, structure.rtim, Marshal.OffsetOf(TypeCle, "rtim").ToInt32());

            // On recherche l'element correspondant
            if (FindRec(l_Cle))
            {
                // The current record is replaced only on a match. On false the previous
                // m_Enregistrement stays, so callers must check the result before reading it.
                m_Enregistrement = ReadEnregistrement();
                return true;
            }

            // L'enregistrement n'a pas été trouvé
            return false;
        }

        public bool FindRec(cle_suivi_1 structure)
        {
            byte[] l_Cle = null;
            // Same steps as the cle_suivi_0 search, but the key is built from cle_suivi_1 and
            // holds only com2, pce, rdat and rtim at their offsets in that structure.
            Type TypeCle = structure.GetType();

            // On initialise la clé a vide
            l_Cle = new byte[Marshal.SizeOf(TypeCle)];

            AddToTabByte(ref l_Cle, structure.com2, Marshal.OffsetOf(TypeCle, "com2").ToInt32());
            AddToTabByte(ref l_Cle, structure.pce, Marshal.OffsetOf(TypeCle, "pce").ToInt32());
            AddToTabByte(ref l_Cle, structure.rdat, Marshal.OffsetOf(TypeCle, "rdat").ToInt32());
            AddToTabByte(ref l_Cle, structure.rtim, Marshal.OffsetOf(TypeCle, "rtim").ToInt32());

            // On recherche l'element correspondant
            if (FindRec(l_Cle))
            {
                m_Enregistrement = ReadEnregistrement();
                return true;
            }

            // L'enregistrement n'a pas été trouvé
            return false;
        }

        public override bool MoveToFirstRec()
        {
            // Every move follows this pattern: the base call positions, and the record at the new
            // position is read into m_Enregistrement only on success.
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = ReadEnregistrement();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = ReadEnregistrement();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToNextRec()
        {
            // When the base call returns false, m_Enregistrement keeps the record from the earlier
            // position, so a loop should stop on the return value and not on the field's content.
            if (base.MoveToNextRec())
            {
                m_Enregistrement = ReadEnregistrement();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = ReadEnregistrement();
                return true;
            }
            else
                return false;
        }

        public override bool InsertRec()
        {
            // m_Enregistrement is written out before the base insert, so the values callers set on
            // it are in place when the insert runs.
            WriteEnregistrement(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            // Updates use the same order, and because a read also filled the filler, a record that
            // was read and then updated gives that value back.
            WriteEnregistrement(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
