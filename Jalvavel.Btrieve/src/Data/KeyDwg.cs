/*
 * Maps the ManuKeyDwg Btrieve file onto the rec_keydwg structure, on top of BaseTable. The
 * constructor sizes the record from that structure, and OpenFile and CreateFile build the file
 * path from a folder. Every key search and cursor move that succeeds decodes the base record into
 * the public m_Enregistrement field through FormatRec. Writes run the other way: InsertRec and
 * UpdateRec first encode m_Enregistrement with CopyToRec, so callers edit that field and then call
 * them. Field offsets always come from Marshal.OffsetOf, so the byte layout follows the
 * structures' declared layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;

namespace Jalvavel.Btrieve.Data
{
    public class KeyDwg : BaseTable
    {
        #region Variables globales
        /// <summary>
        /// Type of rec_keydwg, set once in the constructor and reused by FormatRec and CopyToRec to
        /// look up field offsets.
        /// </summary>
        private Type S;
        /// <summary>
        /// Current record. It is refreshed after each successful search or move and left as it was
        /// when one fails. InsertRec and UpdateRec read it as the data to write.
        /// </summary>
        public rec_keydwg m_Enregistrement;
        #endregion

        #region Constructeur
        public KeyDwg()
            : base()
        {
            // Recuperation de la structure associé au fichier
            S = typeof(rec_keydwg);
            // Récupération de la taille de la structure
            this.m_Enregistrement_Size = Marshal.SizeOf(S);
        }
        #endregion

        #region Méthodes
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string TabFilaName = "";

            // Adds a backslash only when one is missing, so "D:\x" and "D:\x\" both give
            // "D:\x\ManuKeyDwg". Surrounding spaces were trimmed first, and a null path throws at
            // Trim.
            if (PathWithoutFileName.EndsWith(@"\"))
                TabFilaName = PathWithoutFileName + "ManuKeyDwg";
            else
                TabFilaName = PathWithoutFileName + @"\" + "ManuKeyDwg";

            return base.OpenFile(TabFilaName);
        }

        public Boolean CreateFile(String PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string TabFilaName = "";

            // Same joining rule as OpenFile, but the name gets a .bak extension, so the file
            // created here is ManuKeyDwg.bak, not the ManuKeyDwg that OpenFile opens.
            if (PathWithoutFileName.EndsWith(@"\"))
                TabFilaName =
                    PathWithoutFileName + "ManuKeyDwg" + "." + "bak";
            else
                TabFilaName =
                    PathWithoutFileName + @"\" +
                    "ManuKeyDwg" + "." + "bak";

            // File description handed to the base CreateFile: one fileSpec plus six key segments
            // that make up the two indexes.
            BTR_FILE_STATS_6SEG NewFile = new BTR_FILE_STATS_6SEG();

            NewFile.fileSpec.Duplicated = 0;
            NewFile.fileSpec.FileFlags = 4608;
            NewFile.fileSpec.FileVersionNum = 0;
            // Two indexes built from six segments: Keys1 to Keys3 (manualKeyNum 0) form key 0, and
            // Keys4 to Keys6 (manualKeyNum 1) form key 1.
            NewFile.fileSpec.Indexes = 2;
            NewFile.fileSpec.NotUsed = 0;
            NewFile.fileSpec.PageSize = 1024;
            // Must agree with the size computed from rec_keydwg in the constructor.
            NewFile.fileSpec.RecLen = 116;
            NewFile.fileSpec.Records = 6;
            NewFile.fileSpec.UnusedPages = 0;

            // Key 0 joins the 16-byte ranges starting at positions 1, 17 and 33, in that order.
            // Positions are 1-based, so these cover bytes 1-16, 17-32 and 33-48.
            NewFile.Keys1.ascNum = 0;
            NewFile.Keys1.Flag = 0x112;
            NewFile.Keys1.Len = 16;                // Longueur de la cle
            NewFile.Keys1.Pos = 1;                 // Position de la cle
            NewFile.Keys1.Total = 6;
            NewFile.Keys1.Type = 11;               // Type de la cle (string)
            NewFile.Keys1.manualKeyNum = 0;
            NewFile.Keys1.notUsed = 0;
            NewFile.Keys1.nullVal = 0;

            NewFile.Keys2.ascNum = 0;
            NewFile.Keys2.Flag = 0x112;
            NewFile.Keys2.Len = 16;                // Longueur de la cle
            NewFile.Keys2.Pos = 17;                 // Position de la cle
            NewFile.Keys2.Total = 6;
            NewFile.Keys2.Type = 11;               // Type de la cle (string)
            NewFile.Keys2.manualKeyNum = 0;
            NewFile.Keys2.notUsed = 0;
            NewFile.Keys2.nullVal = 0;

            NewFile.Keys3.ascNum = 0;
            // Keys3 closes key 0, and its flag differs from the two segments before it, as Keys6
            // does for key 1.
            NewFile.Keys3.Flag = 0x102;
            NewFile.Keys3.Len = 16;                // Longueur de la cle
            NewFile.Keys3.Pos = 33;                 // Position de la cle
            NewFile.Keys3.Total = 6;
            NewFile.Keys3.Type = 11;               // Type de la cle (string)
            NewFile.Keys3.manualKeyNum = 0;
            NewFile.Keys3.notUsed = 0;
            NewFile.Keys3.nullVal = 0;

            // Key 1 uses the same three ranges but orders them 1, 33, 17, so it sorts on the third
            // range before the second.
            NewFile.Keys4.ascNum = 0;
            NewFile.Keys4.Flag = 0x112;
            NewFile.Keys4.Len = 16;                // Longueur de la cle
            NewFile.Keys4.Pos = 1;                  // Position de la cle
            NewFile.Keys4.Total = 6;
            NewFile.Keys4.Type = 11;               // Type de la cle (string)
            NewFile.Keys4.manualKeyNum = 1;
            NewFile.Keys4.notUsed = 0;
            NewFile.Keys4.nullVal = 0;

            NewFile.Keys5.ascNum = 0;
            NewFile.Keys5.Flag = 0x112;
            NewFile.Keys5.Len = 16;                // Longueur de la cle
            NewFile.Keys5.Pos = 33;                 // Position de la cle
            NewFile.Keys5.Total = 6;
            NewFile.Keys5.Type = 11;               // Type de la cle (string)
            NewFile.Keys5.manualKeyNum = 1;
            NewFile.Keys5.notUsed = 0;
            NewFile.Keys5.nullVal = 0;

            NewFile.Keys6.ascNum = 0;
            NewFile.Keys6.Flag = 0x102;
            NewFile.Keys6.Len = 16;                // Longueur de la cle
            NewFile.Keys6.Pos = 17;                 // Position de la cle
            NewFile.Keys6.Total = 6;
            NewFile.Keys6.Type = 11;               // Type de la cle (string)
            NewFile.Keys6.manualKeyNum = 1;
            NewFile.Keys6.notUsed = 0;
            NewFile.Keys6.nullVal = 0;

            // Returns whatever the base CreateFile reports for this name and description.
            return CreateFile(TabFilaName, NewFile);
        }

        /// <summary>
        /// Decodes the current record into a new rec_keydwg, reading each field at its marshalled
        /// offset. The string widths 64 and 16 must match the sizes declared in the structure.
        /// </summary>
        private rec_keydwg FormatRec()
        {
            Type T = S;
            // Definitions locales
            rec_keydwg Structure = new rec_keydwg();
            IntPtr pin = (IntPtr)(-1);

            // Valeurs
            pin = Marshal.OffsetOf(T, "filler");
            Structure.filler = ReadToString(pin.ToInt32(), 64);

            pin = Marshal.OffsetOf(T, "dwg");
            Structure.dwg = ReadToString(pin.ToInt32(), 16);

            pin = Marshal.OffsetOf(T, "qty");
            Structure.qty = ReadToInt(pin.ToInt32());

            pin = Marshal.OffsetOf(T, "ass");
            Structure.ass = ReadToString(pin.ToInt32(), 16);

            pin = Marshal.OffsetOf(T, "com");
            Structure.com = ReadToString(pin.ToInt32(), 16);

            return Structure;
        }
        /// <summary>
        /// Inverse of FormatRec: writes each field of the given structure back at the same offsets
        /// and widths, so the two methods must be changed together.
        /// </summary>
        private void CopyToRec(rec_keydwg Structure)
        {
            Type T = S;
            IntPtr pin = (IntPtr)(-1);

            pin = Marshal.OffsetOf(T, "filler");
            WriteFromString(Structure.filler, pin.ToInt32(), 64);

            pin = Marshal.OffsetOf(T, "dwg");
            WriteFromString(Structure.dwg, pin.ToInt32(), 16);

            pin = Marshal.OffsetOf(T, "qty");
            WriteFromInt(Structure.qty, pin.ToInt32());

            pin = Marshal.OffsetOf(T, "ass");
            WriteFromString(Structure.ass, pin.ToInt32(), 16);

            pin = Marshal.OffsetOf(T, "com");
            WriteFromString(Structure.com, pin.ToInt32(), 16);
        }

        /// <summary>
        /// Searches with a key buffer laid out as cle_keydwg_0: a zeroed array the size of that
        /// struct, with dwg, ass and com copied in at the struct's own offsets. On success the
        /// found record is decoded into m_Enregistrement; on failure that field is left unchanged
        /// and false is returned.
        /// </summary>
        public Boolean FindRec(Cle.cle_keydwg_0 structure)
        {
            Byte[] TabByte = null;
            Type T = structure.GetType();
            IntPtr pin = (IntPtr)(-1);

            TabByte = new Byte[Marshal.SizeOf(T)];

            // Valeurs
            pin = Marshal.OffsetOf(T, "dwg");
            AddToTabByte(ref TabByte, structure.dwg, pin.ToInt32());

            pin = Marshal.OffsetOf(T, "ass");
            AddToTabByte(ref TabByte, structure.ass, pin.ToInt32());

            pin = Marshal.OffsetOf(T, "com");
            AddToTabByte(ref TabByte, structure.com, pin.ToInt32());

            if (FindRec(TabByte))
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same as the cle_keydwg_0 overload, but the offsets and buffer size come from
        /// cle_keydwg_1, so the fields land where that key type places them.
        /// </summary>
        public Boolean FindRec(Cle.cle_keydwg_1 structure)
        {
            Byte[] TabByte = null;
            Type T = structure.GetType();
            IntPtr pin = (IntPtr)(-1);

            TabByte = new Byte[Marshal.SizeOf(T)];

            // Valeurs
            pin = Marshal.OffsetOf(T, "dwg");
            AddToTabByte(ref TabByte, structure.dwg, pin.ToInt32());

            pin = Marshal.OffsetOf(T, "ass");
            AddToTabByte(ref TabByte, structure.ass, pin.ToInt32());

            pin = Marshal.OffsetOf(T, "com");
            AddToTabByte(ref TabByte, structure.com, pin.ToInt32());

            if (FindRec(TabByte))
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each cursor move below delegates to the base class and, only when it succeeds, decodes
        /// the new current record into m_Enregistrement.
        /// </summary>
        public override Boolean MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }
        public override Boolean MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }
        public override Boolean MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }
        public override Boolean MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = FormatRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encoding m_Enregistrement first is what hands the caller's edits to the base insert.
        /// Without it, the record data would still be whatever was last read.
        /// </summary>
        public override Boolean InsertRec()
        {
            CopyToRec(m_Enregistrement);
            return base.InsertRec();
        }
        /// <summary>
        /// Same order as InsertRec: encode the current record, then delegate to the base update.
        /// </summary>
        public override Boolean UpdateRec()
        {
            CopyToRec(m_Enregistrement);
            return base.UpdateRec();
        }
        #endregion
    }
}
