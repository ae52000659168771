/*
 * Maps the records of the typesuivi.db table onto the rec_typesuivi structure, on top of the
 * BaseTable buffer. Each successful lookup or move through the base class copies the record buffer
 * field by field into the public m_Enregistrement. InsertRec and UpdateRec copy m_Enregistrement
 * back into that buffer first. Field positions come from Marshal.OffsetOf on the structure type,
 * so buffer layout follows the structure's marshalling declaration.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base
{
    public class TypeSuivi : BaseTable
    {
        #region PRIVATE
        /// <summary>
        /// Record structure type, kept once so the size and every field offset are taken from the
        /// same layout.
        /// </summary>
        private Type m_Type; // type
        #endregion // PRIVATE

        #region PUBLIC
        /// <summary>
        /// Overwritten only after a successful read; a failed find or move leaves the previous
        /// values in place, and insert and update send whatever it holds.
        /// </summary>
        public Jalvavel.Btrieve.Base.Rec.rec_typesuivi m_Enregistrement = new Jalvavel.Btrieve.Base.Rec.rec_typesuivi(); // enregistrement
        #endregion // PUBLIC

        #region CONSTRUCTOR
        public TypeSuivi()
        {
            // initialistion
            m_Type = typeof(Jalvavel.Btrieve.Base.Rec.rec_typesuivi);
            // taille de l'enregistrement
            m_Enregistrement_Size = Marshal.SizeOf(m_Type);
        }
        #endregion

        #region OVERRIDE
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first keeps trailing spaces from defeating the separator test below.
            PathWithoutFileName = PathWithoutFileName.Trim();

            string chemin = "";
            int neg;

            // For example "C:\data" gets "\typesuivi.db" appended, while "C:\data\" gets only
            // "typesuivi.db"; an empty path yields "\typesuivi.db".
            if (PathWithoutFileName.EndsWith("\\")) neg = 0; else neg = 1;

            if (neg == 0) chemin = PathWithoutFileName + "typesuivi.db";
            else chemin = PathWithoutFileName + "\\typesuivi.db";

            return base.OpenFile(chemin);
        }
        #endregion // OVERRIDE

        #region PRIVATE
        /// <summary>
        /// Reads each field from the current record buffer at its marshalled offset; the string
        /// lengths 12, 64 and 32 must match the sizes declared on the structure or fields will
        /// overlap or be cut.
        /// </summary>
        private Jalvavel.Btrieve.Base.Rec.rec_typesuivi FillToStructure()
        {
            Jalvavel.Btrieve.Base.Rec.rec_typesuivi _S = new Jalvavel.Btrieve.Base.Rec.rec_typesuivi();
            System.Type STypeBuf = m_Type;

            // cou
            IntPtr cot = Marshal.OffsetOf(STypeBuf, "cou");
            _S.cou = ReadToString(cot.ToInt32(), 12);

            // rp             
            IntPtr rp = Marshal.OffsetOf(STypeBuf, "rp");
            _S.rp = ReadToInt(rp.ToInt32());

            // typ                  
            IntPtr typ = Marshal.OffsetOf(STypeBuf, "typ");
            _S.typ = ReadToInt(typ.ToInt32());

            // filler       
            IntPtr filler = Marshal.OffsetOf(STypeBuf, "filler");
            _S.filler = ReadToString(filler.ToInt32(), 64);

            // des    
            IntPtr des = Marshal.OffsetOf(STypeBuf, "des");
            _S.des = ReadToString(des.ToInt32(), 32);

            return _S;
        }

        /// <summary>
        /// Mirror of FillToStructure: writes every field into the record buffer with the same
        /// offsets and lengths, so both methods must change together.
        /// </summary>
        private void StructureToFill(Jalvavel.Btrieve.Base.Rec.rec_typesuivi Structure)
        {
            Type STypeBuf = m_Type;

            // cou
            string cot = Structure.cou;
            IntPtr intPtr_cot = Marshal.OffsetOf(STypeBuf, "cou");
            WriteFromString(cot, intPtr_cot.ToInt32(), 12);

            // rp
            int rp = Structure.rp;
            IntPtr intPtr_rp = Marshal.OffsetOf(STypeBuf, "rp");
            WriteFromInt(rp, intPtr_rp.ToInt32());

            // typ
            int typ = Structure.typ;
            IntPtr intPtr_typ = Marshal.OffsetOf(STypeBuf, "typ");
            WriteFromInt(typ, intPtr_typ.ToInt32());

            // filler
            string filler = Structure.filler;
            IntPtr intPtr_filler = Marshal.OffsetOf(STypeBuf, "filler");
            WriteFromString(filler, intPtr_filler.ToInt32(), 64);

            // des
            string des = Structure.des;
            IntPtr intPtr_des = Marshal.OffsetOf(STypeBuf, "des");
            WriteFromString(des, intPtr_des.ToInt32(), 32);
        }
        #endregion // PRIVATE

        #region PUBLIC

        // FindRec
        public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_typesuivi_0 structure)
        {
            byte[] b = null;
            Type structureType = structure.GetType();

            // The key buffer is sized from the key structure and starts zeroed, so only typ is set
            // before the search.
            b = new byte[Marshal.SizeOf(structureType)];

            int by;
            // typ
            by = structure.typ;
            IntPtr typ = Marshal.OffsetOf(structureType, "typ");
            AddToTabByte(ref b, by, typ.ToInt32());

            // The base search fills the record buffer only on success, which is why the structure
            // is refreshed only after it returns true.
            if (FindRec(b) == false) return false;

            m_Enregistrement = FillToStructure();
            return true;
        }

        // FindRec
        public bool FindRec(Jalvavel.Btrieve.Base.Cle.cle_typesuivi_1 structure)
        {
            byte[] b = null;
            Type structureType = structure.GetType();

            b = new byte[Marshal.SizeOf(structureType)];

            string st;
            // des
            st = structure.des;
            IntPtr des = Marshal.OffsetOf(structureType, "des");
            // Same pattern as the typ key, but the key buffer carries the des text instead.
            AddToTabByte(ref b, st, des.ToInt32());

            if (FindRec(b) == false) return false;

            m_Enregistrement = FillToStructure();
            return true;
        }
        // MoveToFirstRec
        public override bool MoveToFirstRec()
        {
            // Each move override copies the record only when the base move succeeds, so
            // m_Enregistrement always reflects the last record actually reached.
            if (base.MoveToFirstRec() == false) return false;
            m_Enregistrement = FillToStructure();
            return true;
        }

        // MoveToLastRec
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == false) return false;
            m_Enregistrement = FillToStructure();
            return true;
        }

        // MoveToNextRec
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == false) return false;
            m_Enregistrement = FillToStructure();
            return true;
        }

        // MoveToPreviousRec
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == false) return false;
            m_Enregistrement = FillToStructure();
            return true;
        }

        // InsertRec
        public override bool InsertRec()
        {
            // The whole structure is written before the base insert, so fields left unedited since
            // the last read are inserted with their old values.
            StructureToFill(m_Enregistrement);
            return base.InsertRec();
        }

        // UpdateRec
        public override bool UpdateRec()
        {
            StructureToFill(m_Enregistrement);
            return base.UpdateRec();
        }
        #endregion //PUBLIC
    }
}
