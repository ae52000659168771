/*
 * Wraps BaseTable for records laid out as rec_tempsusi and converts between the fixed-offset
 * record and the public m_Enregistrement structure. OpenFile builds the file path before passing
 * it to the base class. Two keyed searches combine usi and fab in different key structures, and
 * each one decodes the found record. Navigation calls refresh m_Enregistrement only on success.
 * InsertRec and UpdateRec encode m_Enregistrement first, so callers set it beforehand.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Classe pour la gestion directe des enregistrements rec_tempsusi
    /// </summary>
    public class TempsUsi : BaseTable
    {
        /// <summary>
        /// Type whose marshalled layout supplies every field offset and the record size; it is set
        /// once in the constructor and shared by the read, write and size code.
        /// </summary>
        private Type m_TypeEnregistrement;
        /// <summary>
        /// Gets the <see cref="rec_tempsusi"/> structure containing the loaded record informations.
        /// </summary>
        public rec_tempsusi m_Enregistrement;

        /// <summary>
        /// Constructor to initialize the object children class BaseTable
        /// </summary>
        public TempsUsi()
            : base()
        {
            m_TypeEnregistrement = typeof(rec_tempsusi);
            // Unmanaged size of rec_tempsusi, stored in the inherited m_Enregistrement_Size; it
            // follows the struct's marshalling attributes, so resizing a field such as equ changes
            // this length.
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeEnregistrement);
        }

        /// <summary>
        /// This methods open a file containing the specified record structure which will be treated by the object
        /// </summary>
        /// <param name="PathWithoutFileName">Path of the folder where you want create the structure file</param>
        /// <returns></returns>
        override public bool OpenFile(string PathWithoutFileName)
        {
            // Whitespace is trimmed before the ending test; a null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string file;
            // The text appended depends on whether the trimmed path already ends with the tested
            // string, so both forms of the folder path produce a file name.
            if (PathWithoutFileName.EndsWith(d.hz(48767)))
            {
                file = PathWithoutFileName + d.hz(48741);
            }
            else
            {
                file = PathWithoutFileName + d.hz(48667);
            }

            return base.OpenFile(file);
        }

        #region ReadRecord
        /// <summary>
        /// Decodes the current record into a new rec_tempsusi, looking up each field's offset by
        /// name and reading fixed widths: usi 16, fab 32, equ 900 and filler 60. Each width must
        /// match the struct's declared size, and WriteRecord must use the same widths.
        /// </summary>
        private rec_tempsusi ReadStructure()
        {
            Type objectType = null;
            #region offset
            IntPtr offsetFAB;
            IntPtr offsetUSI;
            IntPtr offsetEQU;
            IntPtr offsetFILLER;
            #endregion
            rec_tempsusi structure = new rec_tempsusi();

            objectType = m_TypeEnregistrement;

            offsetUSI = Marshal.OffsetOf(objectType, d.hz(48689));
            structure.usi = ReadToString(offsetUSI.ToInt32(), 16);

            offsetFAB = Marshal.OffsetOf(objectType, d.hz(48649));
            structure.fab = ReadToString(offsetFAB.ToInt32(), 32);

            offsetEQU = Marshal.OffsetOf(objectType, d.hz(48693));
            structure.equ = ReadToString(offsetEQU.ToInt32(), 900);

            offsetFILLER = Marshal.OffsetOf(objectType, d.hz(48697));
            structure.filler = ReadToString(offsetFILLER.ToInt32(), 60);

            return structure;
        }
        #endregion

        #region WriteRecord
        /// <summary>
        /// Counterpart of ReadStructure, with the same offsets and widths (16, 32, 900, 60) in the
        /// same order. Keeping both methods in step lets a record be read, edited and written back
        /// without shifting fields.
        /// </summary>
        private void WriteRecord(rec_tempsusi structure)
        {
            #region offset
            IntPtr offsetFAB;
            IntPtr offsetUSI;
            IntPtr offsetEQU;
            IntPtr offsetFILLER;
            #endregion

            Type objectType = m_TypeEnregistrement;

            offsetUSI = Marshal.OffsetOf(objectType, d.hz(48850));
            WriteFromString(structure.usi, offsetUSI.ToInt32(), 16);

            offsetFAB = Marshal.OffsetOf(objectType, d.hz(48838));
            WriteFromString(structure.fab, offsetFAB.ToInt32(), 32);

            offsetEQU = Marshal.OffsetOf(objectType, d.hz(48861));
            WriteFromString(structure.equ, offsetEQU.ToInt32(), 900);

            offsetFILLER = Marshal.OffsetOf(objectType, d.hz(48833));
            WriteFromString(structure.filler, offsetFILLER.ToInt32(), 60);
        }

        #endregion
        #region Binding Methods

        /// <summary>
        /// Find the first matching record
        /// </summary>
        /// <param name="structure">Key structure to match</param>
        /// <returns>Returns true if successfull</returns>
        public bool FindRec(cle_tempsusi_0 structure)
        {
            byte[] key = null;
            Type structType = structure.GetType();
            // The buffer length comes from the cle_tempsusi_0 layout and starts zero-filled, so
            // any key bytes that no field sets stay zero.
            key = new byte[Marshal.SizeOf(structType)];

            IntPtr offsetFAB = Marshal.OffsetOf(structType, d.hz(48846));
            // The offsets come from the key struct, so each field's position in the key is fixed
            // by cle_tempsusi_0 and not by the order of these calls.
            AddToTabByte(ref key, structure.fab, offsetFAB.ToInt32());

            IntPtr offsetUSI = Marshal.OffsetOf(structType, d.hz(48882));
            AddToTabByte(ref key, structure.usi, offsetUSI.ToInt32());

            // m_Enregistrement is refreshed only when a match is found; on failure it keeps the
            // earlier record.
            if (!FindRec(key))
                return false;
            m_Enregistrement = ReadStructure();
            return true;
        }
        /// <summary>
        /// Find the first matching record
        /// </summary>
        /// <param name="structure">Key structure to match</param>
        /// <returns>Returns true if successfull</returns>
        public bool FindRec(cle_tempsusi_1 structure)
        {
            byte[] key = null;
            Type structType = structure.GetType();
            // Same construction as the other overload, but the size and offsets come from
            // cle_tempsusi_1, so usi and fab may sit at different positions in this key.
            key = new byte[Marshal.SizeOf(structType)];

            IntPtr offsetUSI = Marshal.OffsetOf(structType, d.hz(48894));
            AddToTabByte(ref key, structure.usi, offsetUSI.ToInt32());

            IntPtr offsetFAB = Marshal.OffsetOf(structType, d.hz(48886));
            AddToTabByte(ref key, structure.fab, offsetFAB.ToInt32());

            // As above, the record is decoded only when the search succeeds.
            if (!FindRec(key))
                return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        #endregion

        override public bool MoveToFirstRec()
        {
            // The base move runs first and the record is decoded only on success, so a failed move
            // leaves m_Enregistrement unchanged.
            if (!base.MoveToFirstRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToLastRec()
        {
            // Same pattern: the record is decoded only after a successful move to the last record.
            if (!base.MoveToLastRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToNextRec()
        {
            // A false result past the end keeps the last decoded record in m_Enregistrement.
            if (!base.MoveToNextRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool MoveToPreviousRec()
        {
            // A false result before the start likewise keeps the current m_Enregistrement.
            if (!base.MoveToPreviousRec()) return false;
            m_Enregistrement = ReadStructure();
            return true;
        }

        override public bool InsertRec()
        {
            // Encodes m_Enregistrement, including the 900-wide equ, before the base insert, so the
            // stored record reflects the field's current contents.
            WriteRecord(m_Enregistrement);
            return base.InsertRec();
        }

        override public bool UpdateRec()
        {
            // Every field is rewritten from m_Enregistrement before the update, so fields the
            // caller did not change must still hold the values that were read.
            WriteRecord(m_Enregistrement);
            return base.UpdateRec();
        }
    }

}
