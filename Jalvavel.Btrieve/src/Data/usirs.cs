/*
 * Binds the rec_usirs record to a Btrieve table through BaseTable, using the same read and write
 * cycle as the other table classes. Text fields, a double quantity and four float quantities are
 * read and written at offsets that Marshal.OffsetOf takes from rec_usirs. ConvertFromBytes fills
 * m_Enregistrement after each successful navigation or search, and ConvertToBytes copies it back
 * into the record buffer just before an insert or update. Key 0 is made of three text fields and
 * is searched through FindRec(cle_usirs_0).
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;

namespace Jalvavel.Btrieve.Data
{
    public class UsiRs : BaseTable
    {
        #region "Attributs"

        /// <summary>
        /// This holds the last row read, and it is also the source for InsertRec and UpdateRec. Set
        /// all of its string fields before writing.
        /// </summary>
        public rec_usirs m_Enregistrement;

        /// <summary>
        /// The record type is fixed in the constructor and used for every offset lookup in the two
        /// conversion methods.
        /// </summary>
        Type TypeStructure;

        #endregion

        #region "Constructeur"

        public UsiRs()
        {
            TypeStructure = typeof(rec_usirs);
            // The record length follows the marshalled size of rec_usirs. Adding or widening a
            // struct field changes it without any edit here.
            m_Enregistrement_Size = Marshal.SizeOf(TypeStructure);
        }

        #endregion

        #region "Gestion du fichier"

        public override bool OpenFile(string PathWithoutFileName)
        {
            // The folder is trimmed and must end with a backslash, because the file name is
            // concatenated directly. Only a path ending exactly in "\TradUSI\" (case-sensitive)
            // selects 141USIRS.BTR, and any other path selects ETIUSIRS.BTR.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string NomFichier = "";
            if (PathWithoutFileName.EndsWith("\\TradUSI\\"))
            {
                NomFichier = PathWithoutFileName + "141USIRS.BTR";
            }
            else
            {
                NomFichier = PathWithoutFileName + "ETIUSIRS.BTR";
            }
            return base.OpenFile(NomFichier);
        }

        #endregion

        #region "Fonction"

        /// <summary>
        /// Decoding follows the struct's field order. The three codes are 16 characters each, cmt
        /// is 32 and filler is 36. qty is read as a double, while qt1 to qt4 are read as floats.
        /// Each reader must match its field's type in rec_usirs, or the bytes at that offset are
        /// read with the wrong width.
        /// </summary>
        private rec_usirs ConvertFromBytes()
        {
            rec_usirs structure = new rec_usirs();

            IntPtr oIntPtr;

            oIntPtr = Marshal.OffsetOf(TypeStructure, "usi");
            structure.usi = ReadToString(oIntPtr.ToInt32(), 16);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            structure.com = ReadToString(oIntPtr.ToInt32(), 16);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "pce");
            structure.pce = ReadToString(oIntPtr.ToInt32(), 16);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "qty");
            structure.qty = ReadToDouble(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt1");
            structure.qt1 = ReadToFloat(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt2");
            structure.qt2 = ReadToFloat(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt3");
            structure.qt3 = ReadToFloat(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt4");
            structure.qt4 = ReadToFloat(oIntPtr.ToInt32());

            oIntPtr = Marshal.OffsetOf(TypeStructure, "cmt");
            structure.cmt = ReadToString(oIntPtr.ToInt32(), 32);

            oIntPtr = Marshal.OffsetOf(TypeStructure, "filler");
            structure.filler = ReadToString(oIntPtr.ToInt32(), 36);

            return structure;
        }

        /// <summary>
        /// Mirrors ConvertFromBytes field for field, with the same offsets, lengths and numeric
        /// widths. A field added to rec_usirs must be added to both methods, or it will be lost on
        /// write or left unset on read.
        /// </summary>
        private void ConvertToBytes(rec_usirs structure)
        {
            IntPtr oIntPtr;

            string usiValue = structure.usi;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "usi");
            WriteFromString(usiValue, oIntPtr.ToInt32(), 16);

            string comValue = structure.com;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            WriteFromString(comValue, oIntPtr.ToInt32(), 16);

            string pceValue = structure.pce;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "pce");
            WriteFromString(pceValue, oIntPtr.ToInt32(), 16);

            double qtyValue = structure.qty;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "qty");
            // qty keeps double precision, whereas the qt1 to qt4 writers below narrow nothing
            // because those fields are already float.
            WriteFromDouble(qtyValue, oIntPtr.ToInt32());

            float qt1Value = structure.qt1;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt1");
            WriteFromFloat(qt1Value, oIntPtr.ToInt32());

            float qt2Value = structure.qt2;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt2");
            WriteFromFloat(qt2Value, oIntPtr.ToInt32());

            float qt3Value = structure.qt3;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt3");
            WriteFromFloat(qt3Value, oIntPtr.ToInt32());

            float qt4Value = structure.qt4;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "qt4");
            WriteFromFloat(qt4Value, oIntPtr.ToInt32());

            string cmtValue = structure.cmt;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "cmt");
            WriteFromString(cmtValue, oIntPtr.ToInt32(), 32);

            string fillerValue = structure.filler;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "filler");
            WriteFromString(fillerValue, oIntPtr.ToInt32(), 36);
        }

        /// <summary>
        /// The key buffer is sized from cle_usirs_0 rather than from the record, and it starts all
        /// zero. usi, com and pce are then copied in at the key struct's own offsets. For example,
        /// a key with only usi set still sends zero bytes for com and pce.
        /// </summary>
        public bool FindRec(cle_usirs_0 structure)
        {
            byte[] structBytes = null;
            // This hides the TypeStructure field, so the offsets below come from the key struct
            // and not from rec_usirs.
            Type TypeStructure = structure.GetType();

            structBytes = new byte[Marshal.SizeOf(TypeStructure)];

            string usiValue = structure.usi;
            System.IntPtr oIntPtr = Marshal.OffsetOf(TypeStructure, "usi");
            BaseTable.AddToTabByte(ref structBytes, usiValue, oIntPtr.ToInt32());

            string comValue = structure.com;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "com");
            BaseTable.AddToTabByte(ref structBytes, comValue, oIntPtr.ToInt32());

            string pceValue = structure.pce;
            oIntPtr = Marshal.OffsetOf(TypeStructure, "pce");
            BaseTable.AddToTabByte(ref structBytes, pceValue, oIntPtr.ToInt32());

            // The row is decoded only when the search succeeds. On a miss, m_Enregistrement still
            // holds the previous row, so callers should check the return value before using it.
            if (this.FindRec(structBytes))
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }
        #endregion

        #region "Override"

        /// <summary>
        /// Decoding happens only when the base move succeeds. At either end of the file the method
        /// returns false and the last decoded row stays in place.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = ConvertFromBytes();
                return true;
            }
            return false;
        }

        public override bool InsertRec()
        {
            // The current m_Enregistrement is encoded into the buffer before the base call, so
            // changes made to it are what get inserted.
            ConvertToBytes(m_Enregistrement);
            return base.InsertRec();
        }

        public override bool UpdateRec()
        {
            ConvertToBytes(m_Enregistrement);
            return base.UpdateRec();
        }

        #endregion
    }
}
