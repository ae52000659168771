/*
 * Maps the fixed-layout rec_typboul record onto the table that BaseTable opens from TYPBOUL.BTR.
 * Each successful move (first, last, next, previous) decodes the base record buffer, field by
 * field, into the public m_Enregistrement. InsertRec and UpdateRec work the other way: they encode
 * m_Enregistrement into that buffer before calling the base operation. The caller therefore sets
 * m_Enregistrement first and then inserts or updates.
 */
using System;
using Jalvavel.Btrieve.Base.Rec;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Base {
    public class TypBoul : BaseTable {
        private Type m_struct_type;
        /// <summary>
        /// Holds the current record. A failed move leaves it as it was, so it can still hold the
        /// previous record after a navigation call returns false.
        /// </summary>
        public rec_typboul m_Enregistrement;
        public TypBoul()
        {
            m_struct_type = typeof(rec_typboul);
            // The record length comes from the marshaled layout of rec_typboul, so adding or
            // resizing a field in that struct changes the length the base table works with.
            this.m_Enregistrement_Size = Marshal.SizeOf(m_struct_type);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string temp_fichier = "";
            // Trimming happens before the separator test, so both "dir" and "dir\ " become
            // "dir\TYPBOUL.BTR".
            if (PathWithoutFileName.EndsWith("\\") == false) temp_fichier = PathWithoutFileName + "\\TYPBOUL.BTR";
            else temp_fichier = PathWithoutFileName + "TYPBOUL.BTR";
            return (base.OpenFile(temp_fichier));
        }
        /// <summary>
        /// Reads every field out of the buffer held by BaseTable, at the byte offset Marshal
        /// reports for that field name, so the struct layout and the file layout must agree. The
        /// string lengths (16 and 40) must match the struct's declared sizes. A misspelt or renamed
        /// field makes Marshal.OffsetOf throw ArgumentException at run time.
        /// </summary>
        private rec_typboul Recup_DonnneesRec_si_ok() {
            rec_typboul Donnees = new rec_typboul();
            Type temp_struct_type = m_struct_type;
            IntPtr offset;
            offset = Marshal.OffsetOf(temp_struct_type, "nom"); Donnees.nom = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "nrm0"); Donnees.nrm0 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "nrm1"); Donnees.nrm1 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "nrm2"); Donnees.nrm2 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "nrm3"); Donnees.nrm3 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "nrm4"); Donnees.nrm4 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "cla0"); Donnees.cla0 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "cla1"); Donnees.cla1 = ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(temp_struct_type, "cla2"); Donnees.cla2 = ReadToString(offset.ToInt32(), 16);
            // The four quantities are read as integers at their own offsets, not as text.
            offset = Marshal.OffsetOf(temp_struct_type, "qte0"); Donnees.qte0 = ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "qte1"); Donnees.qte1 = ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "qte2"); Donnees.qte2 = ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "qte3"); Donnees.qte3 = ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(temp_struct_type, "filler"); Donnees.filler = ReadToString(offset.ToInt32(), 40);
            return Donnees;
        }
        /// <summary>
        /// Mirrors the read method field for field, with the same names, offsets and lengths. A
        /// field added to only one of the two would be lost on each insert or update.
        /// </summary>
        private void convert_structure_to_tab_byte(rec_typboul structure) {
            //copie des données à ajouter
            Type temp_struct_type = m_struct_type;
            IntPtr offset;
            string temp_nom_byte = structure.nom; offset = Marshal.OffsetOf(temp_struct_type, "nom"); WriteFromString(temp_nom_byte, offset.ToInt32(), 16);
            string temp_nrm0_byte = structure.nrm0; offset = Marshal.OffsetOf(temp_struct_type, "nrm0"); WriteFromString(temp_nrm0_byte, offset.ToInt32(), 16);
            string temp_nrm1_byte = structure.nrm1; offset = Marshal.OffsetOf(temp_struct_type, "nrm1"); WriteFromString(temp_nrm1_byte, offset.ToInt32(), 16);
            string temp_nrm2_byte = structure.nrm2; offset = Marshal.OffsetOf(temp_struct_type, "nrm2"); WriteFromString(temp_nrm2_byte, offset.ToInt32(), 16);
            string temp_nrm3_byte = structure.nrm3; offset = Marshal.OffsetOf(temp_struct_type, "nrm3"); WriteFromString(temp_nrm3_byte, offset.ToInt32(), 16);
            string temp_nrm4_byte = structure.nrm4; offset = Marshal.OffsetOf(temp_struct_type, "nrm4"); WriteFromString(temp_nrm4_byte, offset.ToInt32(), 16);
            string temp_cla0_byte = structure.cla0; offset = Marshal.OffsetOf(temp_struct_type, "cla0"); WriteFromString(temp_cla0_byte, offset.ToInt32(), 16);
            string temp_cla1_byte = structure.cla1; offset = Marshal.OffsetOf(temp_struct_type, "cla1"); WriteFromString(temp_cla1_byte, offset.ToInt32(), 16);
            string temp_cla2_byte = structure.cla2; offset = Marshal.OffsetOf(temp_struct_type, "cla2"); WriteFromString(temp_cla2_byte, offset.ToInt32(), 16);
            int temp_qte0_byte = structure.qte0; offset = Marshal.OffsetOf(temp_struct_type, "qte0"); WriteFromInt(temp_qte0_byte, offset.ToInt32());
            int temp_qte1_byte = structure.qte1; offset = Marshal.OffsetOf(temp_struct_type, "qte1"); WriteFromInt(temp_qte1_byte, offset.ToInt32());
            int temp_qte2_byte = structure.qte2; offset = Marshal.OffsetOf(temp_struct_type, "qte2"); WriteFromInt(temp_qte2_byte, offset.ToInt32());
            int temp_qte3_byte = structure.qte3; offset = Marshal.OffsetOf(temp_struct_type, "qte3"); WriteFromInt(temp_qte3_byte, offset.ToInt32());
            string temp_filler_byte = structure.filler; offset = Marshal.OffsetOf(temp_struct_type, "filler"); WriteFromString(temp_filler_byte, offset.ToInt32(), 40);
        }
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec()) {
                // Decoding runs only after the base move succeeds, since the buffer holds the new
                // record only then.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec()) {
                // As with the first record, the struct is refreshed only on success.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec()) {
                // On the last record the base call returns false here, and m_Enregistrement still
                // holds that last record.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec()) {
                // The same success-only rule keeps the struct in step with the buffer when
                // stepping backwards.
                m_Enregistrement=Recup_DonnneesRec_si_ok();
                return true;
            }
            return false;
        }
        public override bool InsertRec()
        {
            //lecture des données de la structure
            convert_structure_to_tab_byte(m_Enregistrement);
            // The encoding step above runs first, so the base insert writes whatever
            // m_Enregistrement holds at this moment.
            return (base.InsertRec());
        }
        public override bool UpdateRec()
        {
            //copie des données à ajouter 
            convert_structure_to_tab_byte(m_Enregistrement);
            // The struct is encoded over the buffer before the base update, so every field of
            // m_Enregistrement, filler included, is written back.
            return base.UpdateRec();
        }
    }
}
