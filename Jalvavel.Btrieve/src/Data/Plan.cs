using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Maps the plan.dat table onto the rec_plan structure. Each public read or move copies the
    /// current record buffer into m_Enregistrement, and each insert or update copies
    /// m_Enregistrement back into the buffer first.
    /// </summary>
    public class Plan : BaseTable
    {
        /// <summary>
        /// Type whose marshalled layout gives the buffer size and every field offset used below.
        /// </summary>
        private Type cm = null;
        public rec_plan m_Enregistrement;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="Plan"/>.
        /// </summary>
        public Plan()
        {
            cm = typeof(rec_plan);
            // The record size comes from rec_plan's marshalled layout, so changing its fields or
            // layout attributes changes the buffer size used for every operation.
            m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(cm);
        }

        /// <summary>
        /// Ouvre le fichier données.
        /// </summary>
        /// <param name="PathWithoutFileName">Chemin d'accès au répertoire comportant les fichiers données.</param>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // A null path throws here before any file is opened.
            PathWithoutFileName = PathWithoutFileName.Trim();

            string s1 = "";

            // Adds the separator only when it is missing, so "C:\data" and "C:\data\" both open
            // "C:\data\plan.dat".
            if (!PathWithoutFileName.EndsWith(@"\"))
                s1 = PathWithoutFileName + @"\plan.dat";
            else
                s1 = PathWithoutFileName + @"plan.dat";

            return base.OpenFile(s1);
        }

        /// <summary>
        /// Builds a new rec_plan from the current record buffer. Offsets are looked up by field
        /// name, so each name must match a rec_plan field exactly, or Marshal.OffsetOf throws
        /// ArgumentException. The second argument is the byte width read for that field.
        /// </summary>
        private rec_plan TableVersEnregistrement()
        {
            rec_plan objenregistrement = new rec_plan();

            Type typ = this.cm;
            IntPtr ptr;

            objenregistrement.com = ReadToString((ptr = Marshal.OffsetOf(typ, "com")).ToInt32(), 16);
            objenregistrement.nam = ReadToString((ptr = Marshal.OffsetOf(typ, "nam")).ToInt32(), 16);
            objenregistrement.des = ReadToString((ptr = Marshal.OffsetOf(typ, "des")).ToInt32(), 32);
            objenregistrement.res = ReadToString((ptr = Marshal.OffsetOf(typ, "res")).ToInt32(), 32);
            // Integer and double fields take no width; their size comes from the read helper.
            objenregistrement.cre = ReadToInt((ptr = Marshal.OffsetOf(typ, "cre")).ToInt32());
            objenregistrement.liv = ReadToInt((ptr = Marshal.OffsetOf(typ, "liv")).ToInt32());
            objenregistrement.filler = ReadToString((ptr = Marshal.OffsetOf(typ, "filler")).ToInt32(), 165);
            objenregistrement.pnt = ReadToString((ptr = Marshal.OffsetOf(typ, "pnt")).ToInt32(), 32);
            objenregistrement.tim = ReadToDouble((ptr = Marshal.OffsetOf(typ, "tim")).ToInt32());
            objenregistrement.ech = ReadToDouble((ptr = Marshal.OffsetOf(typ, "ech")).ToInt32());
            objenregistrement.seq_rp = ReadToInt((ptr = Marshal.OffsetOf(typ, "seq_rp")).ToInt32());

            objenregistrement.fic = ReadToString((ptr = Marshal.OffsetOf(typ, "fic")).ToInt32(), 12);
            objenregistrement.fmt = ReadToString((ptr = Marshal.OffsetOf(typ, "fmt")).ToInt32(), 12);
            objenregistrement.con = ReadToByte((ptr = Marshal.OffsetOf(typ, "con")).ToInt32());
            objenregistrement.tol = ReadToByte((ptr = Marshal.OffsetOf(typ, "tol")).ToInt32());
            objenregistrement.pre = ReadToString((ptr = Marshal.OffsetOf(typ, "pre")).ToInt32(), 16);
            objenregistrement.trtb = ReadToString((ptr = Marshal.OffsetOf(typ, "trtb")).ToInt32(), 28);
            objenregistrement.fam = ReadToString((ptr = Marshal.OffsetOf(typ, "fam")).ToInt32(), 16);
            objenregistrement.cla = ReadToString((ptr = Marshal.OffsetOf(typ, "cla")).ToInt32(), 16);
            objenregistrement.seq_rs = ReadToInt((ptr = Marshal.OffsetOf(typ, "seq_rs")).ToInt32());
            objenregistrement.typ = ReadToString((ptr = Marshal.OffsetOf(typ, "typ")).ToInt32(), 16);
            objenregistrement.trt = ReadToString((ptr = Marshal.OffsetOf(typ, "trt")).ToInt32(), 32);
            objenregistrement.mat = ReadToString((ptr = Marshal.OffsetOf(typ, "mat")).ToInt32(), 32);

            return objenregistrement;
        }

        /// <summary>
        /// Writes each field of the given structure into the record buffer at its marshalled
        /// offset, with the byte width given as the last argument. The field names follow the same
        /// rule as in TableVersEnregistrement.
        /// </summary>
        private void EnregistrementVersTable(rec_plan objenregistrement)
        {
            Type typ = this.cm;
            IntPtr ptr;

            WriteFromString(objenregistrement.com, (ptr = Marshal.OffsetOf(typ, "com")).ToInt32(), 16);
            WriteFromString(objenregistrement.nam, (ptr = Marshal.OffsetOf(typ, "nam")).ToInt32(), 16);
            WriteFromString(objenregistrement.des, (ptr = Marshal.OffsetOf(typ, "des")).ToInt32(), 32);
            WriteFromString(objenregistrement.res, (ptr = Marshal.OffsetOf(typ, "res")).ToInt32(), 32);
            WriteFromInt(objenregistrement.cre, (ptr = Marshal.OffsetOf(typ, "cre")).ToInt32());
            WriteFromInt(objenregistrement.liv, (ptr = Marshal.OffsetOf(typ, "liv")).ToInt32());
            WriteFromString(objenregistrement.filler, (ptr = Marshal.OffsetOf(typ, "filler")).ToInt32(), 56);
            WriteFromString(objenregistrement.pnt, (ptr = Marshal.OffsetOf(typ, "pnt")).ToInt32(), 32);
            WriteFromDouble(objenregistrement.tim, (ptr = Marshal.OffsetOf(typ, "tim")).ToInt32());
            WriteFromDouble(objenregistrement.ech, (ptr = Marshal.OffsetOf(typ, "ech")).ToInt32());
            WriteFromInt(objenregistrement.seq_rp, (ptr = Marshal.OffsetOf(typ, "seq_rp")).ToInt32());

            WriteFromString(objenregistrement.fic, (ptr = Marshal.OffsetOf(typ, "fic")).ToInt32(), 12);
            WriteFromString(objenregistrement.fmt, (ptr = Marshal.OffsetOf(typ, "fmt")).ToInt32(), 12);
            WriteFromByte(objenregistrement.con, (ptr = Marshal.OffsetOf(typ, "con")).ToInt32());
            WriteFromByte(objenregistrement.tol, (ptr = Marshal.OffsetOf(typ, "tol")).ToInt32());
            WriteFromString(objenregistrement.pre, (ptr = Marshal.OffsetOf(typ, "pre")).ToInt32(), 16);
            WriteFromString(objenregistrement.trtb, (ptr = Marshal.OffsetOf(typ, "trtb")).ToInt32(), 28);
            WriteFromString(objenregistrement.fam, (ptr = Marshal.OffsetOf(typ, "fam")).ToInt32(), 16);
            WriteFromString(objenregistrement.cla, (ptr = Marshal.OffsetOf(typ, "cla")).ToInt32(), 16);
            WriteFromInt(objenregistrement.seq_rs, (ptr = Marshal.OffsetOf(typ, "seq_rs")).ToInt32());
            WriteFromString(objenregistrement.typ, (ptr = Marshal.OffsetOf(typ, "typ")).ToInt32(), 16);
            WriteFromString(objenregistrement.trt, (ptr = Marshal.OffsetOf(typ, "trt")).ToInt32(), 32);
            WriteFromString(objenregistrement.mat, (ptr = Marshal.OffsetOf(typ, "mat")).ToInt32(), 32);
        }

        /// <summary>
        /// Recherche un enregistrement par une clé définie par la structure <see cref="Cle.cle_plan_0"/>.
        /// </summary>
        /// <param name="structure">Structure contenant les informations de la clé de recherche.</param>
        /// <returns>
        /// <b>True</b> si l'enregistrement est trouvé, <b>False</b> dans le cas contraire; le buffer est perdu.
        /// </returns>
        public bool FindRec(cle_plan_0 structure)
        {
            // The key layout comes from cle_plan_0, not rec_plan, so its offsets can differ from
            // the record's.
            Type type = structure.GetType();
            byte[] keyBuffer = null;

            //creation du buffer clé
            keyBuffer = new byte[Marshal.SizeOf(type)];

            IntPtr ptr;

            //remplissage du Buffer Clé avec les critères de recherche
            AddToTabByte(ref keyBuffer, structure.nam, (ptr = Marshal.OffsetOf(type, "nam")).ToInt32());
            // Each field goes to its own OffsetOf position, so the order of these two calls does
            // not change the key bytes.
            AddToTabByte(ref keyBuffer, structure.com, (ptr = Marshal.OffsetOf(type, "com")).ToInt32());
            // m_Enregistrement is only replaced on success. On failure it keeps whatever it held
            // before.
            if (FindRec(keyBuffer) == true)
            {
                m_Enregistrement = TableVersEnregistrement();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Déplace le jeu d'enregistrement et la structure <see cref="Data.Rec.rec_plan"/> à la 1ère occurrence de la clé d'index.
        /// </summary>
        /// <returns><b>True</b> si l'enregistrement est trouvé, <b>False</b> dans le cas contraire; le buffer est perdu.</returns>
        public override bool MoveToFirstRec()
        {
            // On failure m_Enregistrement is left unchanged, so callers must check the return
            // value before using it.
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = TableVersEnregistrement();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Déplace le jeu d'enregistrement et la structure <see cref="Data.Rec.rec_plan"/> à la dernière occurrence de la clé d'index.
        /// </summary>
        /// <returns><b>True</b> si l'enregistrement est trouvé, <b>False</b> dans le cas contraire; le buffer est perdu.</returns>
        public override bool MoveToLastRec()
        {
            // Same rule as MoveToFirstRec: the structure is refreshed only when the move succeeds.
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = TableVersEnregistrement();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Déplace le jeu d'enregistrement et la structure <see cref="Data.Rec.rec_plan"/> à l'occurrence suivante de la clé d'index.
        /// </summary>
        /// <returns><b>True</b> si l'enregistrement est trouvé, <b>False</b> dans le cas contraire; le buffer est perdu.</returns>
        public override bool MoveToNextRec()
        {
            // At the end of the index the move fails and m_Enregistrement still holds the last
            // record read.
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = TableVersEnregistrement();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Déplace le jeu d'enregistrement et la structure <see cref="Data.Rec.rec_plan"/> à l'occurrence précedente de la clé d'index.
        /// </summary>
        /// <returns><b>True</b> si l'enregistrement est trouvé, <b>False</b> dans le cas contraire; le buffer est perdu.</returns>
        public override bool MoveToPreviousRec()
        {
            // At the start of the index the move fails and m_Enregistrement still holds the last
            // record read.
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = TableVersEnregistrement();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Insère un nouvel enregistrement dans le tableau.
        /// Les valeurs doivent être présentes dans la structure <see cref="Data.Plan.m_Enregistrement"/>.
        /// </summary>
        /// <returns><b>True</b> si l'enregistrement est inséré (succès), <b>False</b> dans le cas contraire (erreur).</returns>
        public override bool InsertRec()
        {
            // The fields must be copied into the buffer before the base insert, so the base call
            // sees m_Enregistrement's current values rather than the last record read.
            EnregistrementVersTable(m_Enregistrement);

            return base.InsertRec();
        }

        /// <summary>
        /// Met à jour un enregistrement à l'aide des valeurs contenues dans la structure <see cref="Data.Rec.rec_plan"/>.
        /// </summary>
        /// <returns><b>True</b> on success, <b>False</b> otherwise.</returns>
        public override bool UpdateRec()
        {
            // Same order as InsertRec: copy the structure into the buffer, then let the base
            // update the record.
            EnregistrementVersTable(m_Enregistrement);

            return base.UpdateRec();
        }
    }
}
