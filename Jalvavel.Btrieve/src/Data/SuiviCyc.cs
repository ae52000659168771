/*
 * Gives typed access to the records of outcyc.btd through BaseTable and holds the current record
 * as a rec_suivicyc in m_Enregistrement. A successful FindRec with cle_suivicyc_0, or any of the
 * four moves, reads the positioned record into that field, and a failed call leaves it unchanged.
 * InsertRec and UpdateRec first copy m_Enregistrement out with WriteEnregistrement and then call
 * the base operation. Offsets and sizes come from Marshal on rec_suivicyc and cle_suivicyc_0, so
 * those layouts decide where every field sits.
 */
using System;
using System.Runtime.InteropServices;
    using Jalvavel.Btrieve.Data.Rec;
    using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    public class SuiviCyc : BaseTable
    {
        private Type m_TypeEnregistrement = typeof(rec_suivicyc);
        public rec_suivicyc m_Enregistrement;

        public SuiviCyc()
        {
            // The size is taken from the marshalled layout of rec_suivicyc rather than written as
            // a number, so it follows changes to that structure.
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeEnregistrement);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Without the trim, "data\ " would not end with a backslash and would get a second
            // separator. With it, "data" and "data\" both give "data\outcyc.btd".
            PathWithoutFileName = PathWithoutFileName.Trim();
            string l_Path = "";
            if (PathWithoutFileName.EndsWith("\\"))
                l_Path = PathWithoutFileName + "outcyc.btd";
            else
                l_Path = PathWithoutFileName + "\\outcyc.btd";

            return base.OpenFile(l_Path);
        }

        ////////////////////////////////////////////////
        // Fonction de lecture physique de l'enregistrement
        ////////////////////////////////////////////////
        private rec_suivicyc ReadEnregistrement()
        {
            // Reads mef, grp and usi with length 16, date and qte as integers, tps as a double and
            // the filler with length 96, each at its OffsetOf position in rec_suivicyc.
            IntPtr offset = new IntPtr();
            rec_suivicyc l_Enregistrement = new rec_suivicyc();

            // mef
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "mef");
            l_Enregistrement.mef = ReadToString(offset.ToInt32(), 16);

            // grp
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "grp");
            l_Enregistrement.grp = ReadToString(offset.ToInt32(), 16);

            // usi
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "usi");
            l_Enregistrement.usi = ReadToString(offset.ToInt32(), 16);

            // date
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "date");
            l_Enregistrement.date = ReadToInt(offset.ToInt32());

            // qte
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "qte");
            l_Enregistrement.qte = ReadToInt(offset.ToInt32());

            // tps
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "tps");
            // Only tps goes through ReadToDouble and WriteFromDouble, so changing its type in
            // rec_suivicyc means changing both calls.
            l_Enregistrement.tps = ReadToDouble(offset.ToInt32());

            // filler
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "filler");
            l_Enregistrement.filler = ReadToString(offset.ToInt32(), 96);

            return l_Enregistrement;
        }

        ////////////////////////////////////////////////
        // Fonction d'ecriture physique de l'enregistrement
        ////////////////////////////////////////////////
        private void WriteEnregistrement(rec_suivicyc structure)
        {
            // Ecrire la clé
            WriteFromString(structure.mef, Marshal.OffsetOf(m_TypeEnregistrement, "mef").ToInt32(), 16);
            
            // mef is written above with its offset looked up inline. The other fields follow with
            // the same lengths as in ReadEnregistrement, so the two methods must change together.
            IntPtr offset = new IntPtr();

            // grp
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "grp");
            WriteFromString(structure.grp, offset.ToInt32(), 16);

            // usi
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "usi");
            WriteFromString(structure.usi, offset.ToInt32(), 16);

            // date
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "date");
            WriteFromInt(structure.date, offset.ToInt32());

            // qte
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "qte");
            WriteFromInt(structure.qte, offset.ToInt32());

            // tps
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "tps");
            WriteFromDouble(structure.tps, offset.ToInt32());

            // filler
            offset = Marshal.OffsetOf(m_TypeEnregistrement, "filler");
            // 96 must match the filler length used when reading.
            WriteFromString(structure.filler, offset.ToInt32(), 96);
        }

        public bool FindRec(cle_suivicyc_0 structure)
        {
            byte[] l_Cle = null;
            // The key buffer is sized to the marshalled layout of cle_suivicyc_0, and each of
            // date, grp, mef and usi is passed its offset in that structure.
            Type TypeCle = structure.GetType();

            // On initialise la clé a vide
            l_Cle = new byte[Marshal.SizeOf(TypeCle)];

            AddToTabByte(ref l_Cle, structure.date, Marshal.OffsetOf(TypeCle, "date").ToInt32());
            AddToTabByte(ref l_Cle, structure.grp, Marshal.OffsetOf(TypeCle, "grp").ToInt32());
            AddToTabByte(ref l_Cle, structure.mef, Marshal.OffsetOf(TypeCle, "mef").ToInt32());
            AddToTabByte(ref l_Cle, structure.usi, Marshal.OffsetOf(TypeCle, "usi").ToInt32());

            // On recherche l'element correspondant
            if (FindRec(l_Cle))
            {
                // The record is read only on a match. A false result leaves the previous record in
                // m_Enregistrement.
                m_Enregistrement = ReadEnregistrement();
                return true;
            }

            // L'enregistrement n'a pas été trouvé
            return false;
        }

        public override bool MoveToFirstRec()
        {
            // Every move uses the same pattern: the base call positions, and the new record is
            // read only on success.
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
            // m_Enregistrement is copied out before the base insert, so the values callers set on
            // it are in place when the insert runs.
            WriteEnregistrement(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            // Updates follow the same order.
            WriteEnregistrement(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
