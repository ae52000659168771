/*
 * Binds the rec_usidef record layout to the table that BaseTable opens from USIDEF.BTR, converting
 * between the base record buffer and the public m_Enregistrement. Navigation and key lookups
 * decode the buffer into the struct only when the base call reports success. Insert and update
 * encode the struct into the buffer before calling the base. Two FindRec overloads build key byte
 * arrays from the cle_usidef_0 and cle_usidef_1 layouts and pass them to the byte-array FindRec in
 * BaseTable.
 */
using System;
using Jalvavel.Btrieve.Base.Rec;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base {
    public class UsiDef : BaseTable {
        private Type m_struct_type;
        /// <summary>
        /// The current record, filled by successful moves and lookups. The caller sets it before
        /// InsertRec or UpdateRec.
        /// </summary>
        public rec_usidef m_Enregistrement;
        public UsiDef()
        {
            m_struct_type = typeof(rec_usidef);
            // The size comes from the marshaled struct, so it tracks any change to rec_usidef's
            // field sizes.
            this.m_Enregistrement_Size = Marshal.SizeOf(m_struct_type);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string temp_fichier = "";
            // Example: "data" and "data\" both resolve to "data\USIDEF.BTR".
            if (PathWithoutFileName.EndsWith("\\") == false) temp_fichier = PathWithoutFileName + "\\USIDEF.BTR";
            else temp_fichier = PathWithoutFileName + "USIDEF.BTR";
            return (base.OpenFile(temp_fichier));
        }
        /// <summary>
        /// Fields are read at the offsets Marshal gives for rec_usidef. The lengths passed (16, 32,
        /// 39) must equal the struct's declared sizes, and a field name that does not match makes
        /// OffsetOf throw ArgumentException.
        /// </summary>
        private rec_usidef Recup_DonnneesRec_si_ok() {
            rec_usidef Donnees = new rec_usidef();
            Type temp_struct_type = m_struct_type;
            IntPtr offset;
            offset = Marshal.OffsetOf(temp_struct_type, "grp"); Donnees.grp = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "usi_d"); Donnees.usi_d = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "type"); Donnees.type = ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "calc"); Donnees.calc = ReadToString(offset.ToInt32(), 32);
            offset = Marshal.OffsetOf(temp_struct_type, "cmt"); Donnees.cmt = ReadToString(offset.ToInt32(), 32);
            offset = Marshal.OffsetOf(temp_struct_type, "usi_s"); Donnees.usi_s = ReadToString(offset.ToInt32(), 16);
            // forcer is a single byte, read and written with the Char helpers rather than as text.
            offset = Marshal.OffsetOf(temp_struct_type, "forcer"); Donnees.forcer = ReadToChar(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "filler"); Donnees.filler = ReadToString(offset.ToInt32(), 39);
            return Donnees;
        }
        /// <summary>
        /// Must stay in step with the read method: the same fields, offsets and lengths, with
        /// forcer written as one byte.
        /// </summary>
        private void convert_structure_to_tab_byte(rec_usidef structure) {
            //copie des données à ajouter
            Type temp_struct_type = m_struct_type;
            IntPtr offset;
            string temp_grp_byte = structure.grp; offset = Marshal.OffsetOf(temp_struct_type, "grp"); WriteFromString(temp_grp_byte, offset.ToInt32(), 16);
            string temp_usi_d_byte = structure.usi_d; offset = Marshal.OffsetOf(temp_struct_type, "usi_d"); WriteFromString(temp_usi_d_byte, offset.ToInt32(), 16);
            int temp_type_byte = structure.type; offset = Marshal.OffsetOf(temp_struct_type, "type"); WriteFromInt(temp_type_byte, offset.ToInt32());
            string temp_calc_byte = structure.calc; offset = Marshal.OffsetOf(temp_struct_type, "calc"); WriteFromString(temp_calc_byte, offset.ToInt32(), 32);
            string temp_cmt_byte = structure.cmt; offset = Marshal.OffsetOf(temp_struct_type, "cmt"); WriteFromString(temp_cmt_byte, offset.ToInt32(), 32);
            string temp_usi_s_byte = structure.usi_s; offset = Marshal.OffsetOf(temp_struct_type, "usi_s"); WriteFromString(temp_usi_s_byte, offset.ToInt32(), 16);
            byte temp_forcer_byte = structure.forcer; offset = Marshal.OffsetOf(temp_struct_type, "forcer"); WriteFromChar(temp_forcer_byte, offset.ToInt32());
            string temp_filler_byte = structure.filler; offset = Marshal.OffsetOf(temp_struct_type, "filler"); WriteFromString(temp_filler_byte, offset.ToInt32(), 39);
        }
        /// <summary>
        /// The key array is sized and laid out from cle_usidef_0, not from the record. The fields
        /// are placed in the key struct's order (grp, usi_s, usi_d), which differs from their order
        /// in the record.
        /// </summary>
        public bool FindRec(cle_usidef_0 structure)
        {
            byte[] tab;
            Type temp_struct_type = structure.GetType();
            IntPtr offset;
            tab = new byte[Marshal.SizeOf(temp_struct_type)];
            string grp_byte = structure.grp; offset = Marshal.OffsetOf(temp_struct_type, "grp"); BaseTable.AddToTabByte(ref tab, grp_byte, offset.ToInt32());
            string usi_s_byte = structure.usi_s; offset = Marshal.OffsetOf(temp_struct_type, "usi_s"); BaseTable.AddToTabByte(ref tab, usi_s_byte, offset.ToInt32());
            string usi_d_byte = structure.usi_d; offset = Marshal.OffsetOf(temp_struct_type, "usi_d"); BaseTable.AddToTabByte(ref tab, usi_d_byte, offset.ToInt32());
            // This calls the byte-array overload. The struct is decoded only on a match, so a miss
            // leaves m_Enregistrement unchanged.
            if (FindRec(tab)) {
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        /// <summary>
        /// This key holds grp and an integer type, each written at its offset in cle_usidef_1. The
        /// array is as long as that struct.
        /// </summary>
        public bool FindRec(cle_usidef_1 structure)
        {
            byte[] tab;
            Type temp_struct_type = structure.GetType();
            IntPtr offset;
            tab = new byte[Marshal.SizeOf(temp_struct_type)];
            string grp_byte = structure.grp; offset = Marshal.OffsetOf(temp_struct_type, "grp"); BaseTable.AddToTabByte(ref tab, grp_byte, offset.ToInt32());
            int type_byte = structure.type; offset = Marshal.OffsetOf(temp_struct_type, "type"); BaseTable.AddToTabByte(ref tab, type_byte, offset.ToInt32());
            // As with the first key, m_Enregistrement changes only when the lookup succeeds.
            if (FindRec(tab)) {
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec()) {
                // Decoding follows a successful base move, since only then does the buffer hold
                // the new record.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec()) {
                // The same success-only refresh keeps the struct matching the positioned record.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec()) {
                // At the end of the file this returns false and the struct keeps the last record
                // read.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec()) {
                // Stepping backwards refreshes the struct only on success as well.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool InsertRec()
        {
            //lecture des données de la structure
            convert_structure_to_tab_byte(m_Enregistrement);
            // Encoding precedes the base insert, so the inserted bytes are those of
            // m_Enregistrement.
            return (base.InsertRec());
        }
        public override bool UpdateRec()
        {
            //copie des données à ajouter 
            convert_structure_to_tab_byte(m_Enregistrement);
            // The struct is written over the buffer before the base update, so every field, filler
            // included, is stored.
            return base.UpdateRec();
        }
    }
}
