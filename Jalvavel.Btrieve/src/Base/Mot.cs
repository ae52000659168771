/*
 * Wraps BaseTable for records laid out as rec_mot and converts between the record, with its fixed
 * byte offsets, and the public m_Enregistrement structure. OpenFile builds the file path before
 * passing it to the base class. Every successful positioning call or keyed search decodes the
 * current record back into m_Enregistrement. InsertRec and UpdateRec first encode
 * m_Enregistrement, so callers must fill that field before inserting or updating.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Classe pour la gestion directe des enregistrements rec_mot
    /// </summary>
    public class Mot : BaseTable
    {
        /// <summary>
        /// Type whose marshalled layout supplies every field offset and the record size; it is set
        /// once in the constructor and reused by each read, write and size calculation.
        /// </summary>
        private Type m_TypeEnregistrement;
        /// <summary>
        /// Gets the <see cref="rec_mot"/> structure containing the loaded record informations.
        /// </summary>
        public rec_mot m_Enregistrement;
        /// <summary>
        /// Constructor to initialize the object children class BaseTable
        /// </summary>
        public Mot()
        {
            m_TypeEnregistrement = typeof(rec_mot);
            // Unmanaged size of rec_mot, stored in the inherited m_Enregistrement_Size; it follows
            // the struct's marshalling attributes, so any change to rec_mot changes this length
            // too.
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeEnregistrement);
        }

        /// <summary>
        /// This methods open a file containing the specified record structure which will be treated by the object
        /// </summary>
        /// <param name="PathWithoutFileName">Path of the folder where you want create the structure file</param>
        /// <returns></returns>
        override public bool OpenFile(string PathWithoutFileName)
        {
            // Whitespace is trimmed before the ending test, so a trailing space cannot hide the
            // ending that EndsWith checks; a null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string file;
            // The text appended to the trimmed path depends on whether the path already ends with
            // the tested string, so both forms of the folder path lead to a file name.
            if (PathWithoutFileName.EndsWith(d.hz(49112)))
            {
                file = PathWithoutFileName + d.hz(49099);
            }
            else
            {
                file = PathWithoutFileName + d.hz(49149);
            }

            return base.OpenFile(file);
        }

        #region ReadRecord
        /// <summary>
        /// Builds a new rec_mot from the current record: each field's offset is looked up by name
        /// in the rec_mot layout and read with a fixed width (cle 16, mot 32, filler 60). These
        /// widths must match the struct's declared sizes.
        /// </summary>
        private rec_mot ReadStructure()
        {
            Type objectType = null;
            #region offset
            IntPtr offsetMOT;
            IntPtr offsetFILLER;
            IntPtr offsetCLE;

            #endregion
            rec_mot structure = new rec_mot();

            objectType = m_TypeEnregistrement;

            offsetCLE = Marshal.OffsetOf(objectType, d.hz(49078));
            structure.cle = ReadToString(offsetCLE.ToInt32(), 16);

            offsetMOT = Marshal.OffsetOf(objectType, d.hz(49074));
            structure.mot = ReadToString(offsetMOT.ToInt32(), 32);

            offsetFILLER = Marshal.OffsetOf(objectType, d.hz(49046));
            structure.filler = ReadToString(offsetFILLER.ToInt32(), 60);

            return structure;
        }
        #endregion

        #region WriteRecord
        /// <summary>
        /// Mirror of ReadStructure: writes cle, mot and filler at the same offsets and widths (16,
        /// 32, 60), so a record read and written back keeps its layout. A width change must be made
        /// in both methods.
        /// </summary>
        private void WriteRecord(rec_mot structure)
        {
            #region offset
            IntPtr offsetMOT;
            IntPtr offsetFILLER;
            IntPtr offsetCLE;
            #endregion

            Type objectType = m_TypeEnregistrement;

            offsetCLE = Marshal.OffsetOf(objectType, d.hz(49066));
            WriteFromString(structure.cle, offsetCLE.ToInt32(), 16);

            offsetMOT = Marshal.OffsetOf(objectType, d.hz(49062));
            WriteFromString(structure.mot, offsetMOT.ToInt32(), 32);

            offsetFILLER = Marshal.OffsetOf(objectType, d.hz(49082));
            WriteFromString(structure.filler, offsetFILLER.ToInt32(), 60);
        }

        #endregion
        #region Binding Methods

        /// <summary>
        /// Find the first matching record
        /// </summary>
        /// <param name="structure">Key structure to match</param>
        /// <returns>Returns true if successfull</returns>
        public bool FindRec(cle_mot_0 structure)
        {
            byte[] key = null;
            Type structType = structure.GetType();
            // The key buffer is sized from the cle_mot_0 layout and starts zero-filled; each part
            // goes at the offset its field has in that key struct, not in rec_mot.
            key = new byte[Marshal.SizeOf(structType)];

            IntPtr offsetCLE = Marshal.OffsetOf(structType, d.hz(48731));
            AddToTabByte(ref key, structure.cle, offsetCLE.ToInt32());

            IntPtr offsetMOT = Marshal.OffsetOf(structType, d.hz(48735));
            AddToTabByte(ref key, structure.mot, offsetMOT.ToInt32());

            // m_Enregistrement is refreshed only when the search succeeds; on failure it still
            // holds the previously loaded record.
            if (!FindRec(key))
                return false;
            m_Enregistrement = ReadStructure();
            return true;
        }
        #endregion

        override public bool MoveToFirstRec()
        {
            // The base move runs first and the record is decoded only after it succeeds, so a
            // failed move leaves m_Enregistrement unchanged.
            if (!base.MoveToFirstRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToLastRec()
        {
            // As with MoveToFirstRec, the record is decoded only after a successful move.
            if (!base.MoveToLastRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToNextRec()
        {
            // A failed move past the end returns false and keeps the last decoded record in
            // m_Enregistrement.
            if (!base.MoveToNextRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToPreviousRec()
        {
            if (!base.MoveToPreviousRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool InsertRec()
        {
            // m_Enregistrement is encoded into the record before the base insert, so the stored
            // values are whatever the caller last put in that field.
            WriteRecord(m_Enregistrement);
            return base.InsertRec();
        }

        override public bool UpdateRec()
        {
            // The update also writes every field, filler included, from m_Enregistrement, so
            // unchanged fields must still hold the values that were read.
            WriteRecord(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
