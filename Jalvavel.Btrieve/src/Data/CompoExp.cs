/*
 * Maps the Btrieve file COMPOEXP.btr to the typed record rec_compoexp, which the class keeps as
 * the current record in m_Enregistrement. Every read, whether by key search or by first, last,
 * next or previous navigation, ends with Get_Structure copying the raw record into
 * m_Enregistrement. Every insert or update begins with Set_Structure copying m_Enregistrement back
 * into the raw record. Both directions go through the inherited Read and Write helpers at byte
 * offsets taken from the marshalled layout of rec_compoexp. The two FindRec overloads build key
 * images in the layouts of cle_compoexp_0 and cle_compoexp_1 before searching.
 */
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;
using System;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    /// <summary>
    /// Callers read and edit m_Enregistrement directly. It only reflects the file after a call here
    /// has returned true.
    /// </summary>
    public class CompoExp : BaseTable
    {
        /// <summary>
        /// Every Marshal.OffsetOf call below uses this type, with the field name passed as a string
        /// literal. A name that does not match a field of rec_compoexp makes Marshal.OffsetOf throw
        /// ArgumentException at run time, not at compile time.
        /// </summary>
        private Type theType = typeof(rec_compoexp);
        /// <summary>
        /// A search or move that returns false leaves this unchanged, so it still holds the
        /// previously loaded record or the caller's edits.
        /// </summary>
        public rec_compoexp m_Enregistrement;
        public CompoExp()
        {
            // This is the unmanaged size of the whole record, so it covers every field offset used
            // in Get_Structure and Set_Structure.
            m_Enregistrement_Size = Marshal.SizeOf(theType);
        }
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming comes before the suffix test, so " C:\data\ " is seen as ending in a
            // backslash. A null argument throws NullReferenceException here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string PathWithFileName = "";
            // Both "C:\data" and "C:\data\" become "C:\data\COMPOEXP.btr", so the separator is
            // never doubled. An empty string becomes "\COMPOEXP.btr".
            if (PathWithoutFileName.EndsWith("\\"))
                PathWithFileName = PathWithoutFileName + "COMPOEXP.btr";
            else
                PathWithFileName = PathWithoutFileName + "\\COMPOEXP.btr";
            // The result of the base open is returned unchanged.
            return base.OpenFile(PathWithFileName);
        }
        public rec_compoexp Get_Structure()
        {
            // A new instance is filled one field at a time, so a partial failure never leaves
            // m_Enregistrement half updated; the caller assigns the result only at the end.
            rec_compoexp structure = new rec_compoexp();
            {
                IntPtr offset;
                offset = Marshal.OffsetOf(theType, "pce");
                // Offsets come from the layout, but lengths are hard-coded, for example 16 for
                // pce, 15 for cbr and 31 for prf. Each length must agree with the size declared
                // for that field in rec_compoexp. Set_Structure repeats the same lengths, and both
                // places must change together.
                structure.pce = ReadToString(offset.ToInt32(), 16);
                // filler is read as well, so a Get_Structure followed by Set_Structure writes its
                // bytes back unchanged.
                offset = Marshal.OffsetOf(theType, "filler");
                structure.filler = ReadToString(offset.ToInt32(), 60);
                offset = Marshal.OffsetOf(theType, "fas");
                structure.fas = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "qte");
                // The int and double helpers take no length, so the width of those fields is fixed
                // by the helper rather than by this call.
                structure.qte = ReadToInt(offset.ToInt32());
                offset = Marshal.OffsetOf(theType, "sup");
                structure.sup = ReadToDouble(offset.ToInt32());
                offset = Marshal.OffsetOf(theType, "mef");
                structure.mef = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "com");
                structure.com = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "cbr");
                structure.cbr = ReadToString(offset.ToInt32(), 15);
                offset = Marshal.OffsetOf(theType, "src");
                structure.src = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "prf");
                structure.prf = ReadToString(offset.ToInt32(), 31);
                offset = Marshal.OffsetOf(theType, "lon");
                structure.lon = ReadToDouble(offset.ToInt32());
                offset = Marshal.OffsetOf(theType, "job");
                structure.job = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "exp");
                structure.exp = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "fil");
                structure.fil = ReadToInt(offset.ToInt32());
                offset = Marshal.OffsetOf(theType, "des");
                structure.des = ReadToString(offset.ToInt32(), 32);
                offset = Marshal.OffsetOf(theType, "dwg");
                structure.dwg = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "col");
                structure.col = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "ass");
                structure.ass = ReadToString(offset.ToInt32(), 16);
                offset = Marshal.OffsetOf(theType, "lar");
                structure.lar = ReadToDouble(offset.ToInt32());
                offset = Marshal.OffsetOf(theType, "ades");
                structure.ades = ReadToString(offset.ToInt32(), 32);
                offset = Marshal.OffsetOf(theType, "cmt");
                structure.cmt = ReadToString(offset.ToInt32(), 50);
                offset = Marshal.OffsetOf(theType, "pds");
                structure.pds = ReadToDouble(offset.ToInt32());
            }
            return structure;
        }
        public void Set_Structure(rec_compoexp compoexp)
        {
            // All 22 fields read by Get_Structure are written back here, in a different order.
            // Order does not matter, because each write targets its own offset. The local named
            // pce holds the mef value and is written at the mef offset.
            string pce = compoexp.mef;
            IntPtr offset = Marshal.OffsetOf(theType, "mef");
            WriteFromString(pce, offset.ToInt32(), 16);
            {
                string NomChampText = compoexp.fas;
                offset = Marshal.OffsetOf(theType, "fas");
                WriteFromString(NomChampText, offset.ToInt32(), 16);
                string NomChampText1 = compoexp.job;
                offset = Marshal.OffsetOf(theType, "job");
                WriteFromString(NomChampText1, offset.ToInt32(), 16);
                int NomChampIntC = compoexp.fil;
                offset = Marshal.OffsetOf(theType, "fil");
                WriteFromInt(NomChampIntC, offset.ToInt32());
                string NomChampText2 = compoexp.prf;
                offset = Marshal.OffsetOf(theType, "prf");
                // The length of 31 must match the 31 used when prf is read; otherwise a round trip
                // would change the stored text.
                WriteFromString(NomChampText2, offset.ToInt32(), 31);
                int NomChampIntC1 = compoexp.qte;
                offset = Marshal.OffsetOf(theType, "qte");
                WriteFromInt(NomChampIntC1, offset.ToInt32());
                string NomChampText3 = compoexp.pce;
                offset = Marshal.OffsetOf(theType, "pce");
                WriteFromString(NomChampText3, offset.ToInt32(), 16);
                string NomChampText4 = compoexp.src;
                offset = Marshal.OffsetOf(theType, "src");
                WriteFromString(NomChampText4, offset.ToInt32(), 16);
                double NomChampDouble = compoexp.lon;
                offset = Marshal.OffsetOf(theType, "lon");
                WriteFromDouble(NomChampDouble, offset.ToInt32());
                string NomChampText5 = compoexp.com;
                offset = Marshal.OffsetOf(theType, "com");
                WriteFromString(NomChampText5, offset.ToInt32(), 16);
                string NomChampText6 = compoexp.exp;
                offset = Marshal.OffsetOf(theType, "exp");
                WriteFromString(NomChampText6, offset.ToInt32(), 16);
                double NomChampDouble1 = compoexp.sup;
                offset = Marshal.OffsetOf(theType, "sup");
                WriteFromDouble(NomChampDouble1, offset.ToInt32());
                double NomChampDouble2 = compoexp.pds;
                offset = Marshal.OffsetOf(theType, "pds");
                WriteFromDouble(NomChampDouble2, offset.ToInt32());
                double NomChampDouble3 = compoexp.lar;
                offset = Marshal.OffsetOf(theType, "lar");
                WriteFromDouble(NomChampDouble3, offset.ToInt32());
                string NomChampText8 = compoexp.filler;
                offset = Marshal.OffsetOf(theType, "filler");
                // Writing filler from the argument means a rec_compoexp built from scratch
                // overwrites whatever filler the record held.
                WriteFromString(NomChampText8, offset.ToInt32(), 60);
                string NomChampText9 = compoexp.dwg;
                offset = Marshal.OffsetOf(theType, "dwg");
                WriteFromString(NomChampText9, offset.ToInt32(), 16);
                string NomChampText10 = compoexp.cmt;
                offset = Marshal.OffsetOf(theType, "cmt");
                WriteFromString(NomChampText10, offset.ToInt32(), 50);
                string NomChampText11 = compoexp.ass;
                offset = Marshal.OffsetOf(theType, "ass");
                WriteFromString(NomChampText11, offset.ToInt32(), 16);
                string NomChampText12 = compoexp.ades;
                offset = Marshal.OffsetOf(theType, "ades");
                WriteFromString(NomChampText12, offset.ToInt32(), 32);
                string NomChampText13 = compoexp.cbr;
                offset = Marshal.OffsetOf(theType, "cbr");
                WriteFromString(NomChampText13, offset.ToInt32(), 15);
                string NomChampText14 = compoexp.des;
                offset = Marshal.OffsetOf(theType, "des");
                WriteFromString(NomChampText14, offset.ToInt32(), 32);
                string NomChampText15 = compoexp.col;
                offset = Marshal.OffsetOf(theType, "col");
                WriteFromString(NomChampText15, offset.ToInt32(), 16);
            }
        }
        /// <summary>
        /// Builds a key image in the layout of cle_compoexp_0 from ten string fields, then searches
        /// with it.
        /// </summary>
        public bool FindRec(cle_compoexp_0 structure)
        {
            byte[] key;
            // The key has its own layout, different from the record's, so offsets are taken from
            // the key type and not from theType.
            Type typeStructure = structure.GetType();
            {
                IntPtr offset;
                // new byte[] is zero-filled, so any byte that AddToTabByte does not write stays 0
                // in the key sent to the search.
                key = new byte[Marshal.SizeOf(typeStructure)];
                {
                    // Each value is placed by its offset, so the byte order of the key follows
                    // cle_compoexp_0's layout, not the order of these statements.
                    string TextValue = structure.exp;
                    offset = Marshal.OffsetOf(typeStructure, "exp");
                    AddToTabByte(ref key, TextValue, offset.ToInt32());
                    string TextValue1 = structure.job;
                    offset = Marshal.OffsetOf(typeStructure, "job");
                    AddToTabByte(ref key, TextValue1, offset.ToInt32());
                    string TextValue2 = structure.mef;
                    offset = Marshal.OffsetOf(typeStructure, "mef");
                    AddToTabByte(ref key, TextValue2, offset.ToInt32());
                    string TextValue3 = structure.fas;
                    offset = Marshal.OffsetOf(typeStructure, "fas");
                    AddToTabByte(ref key, TextValue3, offset.ToInt32());
                    string TextValue4 = structure.ass;
                    offset = Marshal.OffsetOf(typeStructure, "ass");
                    AddToTabByte(ref key, TextValue4, offset.ToInt32());
                    string TextValue5 = structure.dwg;
                    offset = Marshal.OffsetOf(typeStructure, "dwg");
                    AddToTabByte(ref key, TextValue5, offset.ToInt32());
                    string TextValue6 = structure.pce;
                    offset = Marshal.OffsetOf(typeStructure, "pce");
                    AddToTabByte(ref key, TextValue6, offset.ToInt32());
                    string TextValue7 = structure.col;
                    offset = Marshal.OffsetOf(typeStructure, "col");
                    AddToTabByte(ref key, TextValue7, offset.ToInt32());
                    string TextValue8 = structure.com;
                    offset = Marshal.OffsetOf(typeStructure, "com");
                    AddToTabByte(ref key, TextValue8, offset.ToInt32());
                    string TextValue9 = structure.src;
                    offset = Marshal.OffsetOf(typeStructure, "src");
                    AddToTabByte(ref key, TextValue9, offset.ToInt32());
                }
                // This is the byte-array FindRec overload, not a recursive call. On success the
                // found record is copied into m_Enregistrement. On failure m_Enregistrement keeps
                // its old contents.
                if (FindRec(key))
                {
                    m_Enregistrement = Get_Structure();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Same steps as the cle_compoexp_0 overload, but the key holds eight string fields and
        /// omits exp and col.
        /// </summary>
        public bool FindRec(cle_compoexp_1 structure)
        {
            byte[] key;
            // The offsets come from cle_compoexp_1, so a field shared with key 0, such as job, can
            // sit at a different position in this key.
            Type typeStructure = structure.GetType();
            {
                IntPtr offset;
                key = new byte[Marshal.SizeOf(typeStructure)];
                {
                    string TextValue = structure.job;
                    offset = Marshal.OffsetOf(typeStructure, "job");
                    AddToTabByte(ref key, TextValue, offset.ToInt32());
                    string TextValue1 = structure.fas;
                    offset = Marshal.OffsetOf(typeStructure, "fas");
                    AddToTabByte(ref key, TextValue1, offset.ToInt32());
                    string TextValue2 = structure.mef;
                    offset = Marshal.OffsetOf(typeStructure, "mef");
                    AddToTabByte(ref key, TextValue2, offset.ToInt32());
                    string TextValue3 = structure.dwg;
                    offset = Marshal.OffsetOf(typeStructure, "dwg");
                    AddToTabByte(ref key, TextValue3, offset.ToInt32());
                    string TextValue4 = structure.ass;
                    offset = Marshal.OffsetOf(typeStructure, "ass");
                    AddToTabByte(ref key, TextValue4, offset.ToInt32());
                    string TextValue5 = structure.src;
                    offset = Marshal.OffsetOf(typeStructure, "src");
                    AddToTabByte(ref key, TextValue5, offset.ToInt32());
                    string TextValue6 = structure.pce;
                    offset = Marshal.OffsetOf(typeStructure, "pce");
                    AddToTabByte(ref key, TextValue6, offset.ToInt32());
                    string TextValue7 = structure.com;
                    offset = Marshal.OffsetOf(typeStructure, "com");
                    AddToTabByte(ref key, TextValue7, offset.ToInt32());
                }
                // A match refreshes m_Enregistrement, and a miss returns false with the current
                // record untouched.
                if (FindRec(key))
                {
                    m_Enregistrement = Get_Structure();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Each navigation override moves first and reloads m_Enregistrement only when the move
        /// succeeds. After a false result, such as moving past the last record, the previous record
        /// stays loaded.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                m_Enregistrement = Get_Structure();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same pattern as MoveToFirstRec, positioning on the last record.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = Get_Structure();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same reload-on-success rule as the other navigation overrides.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = Get_Structure();
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Same reload-on-success rule as the other navigation overrides.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = Get_Structure();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// m_Enregistrement is copied into the raw record before the base insert, so edits must be
        /// made to m_Enregistrement. Bytes written to the raw record by other means are overwritten
        /// by this copy.
        /// </summary>
        public override bool InsertRec()
        {
            Set_Structure(m_Enregistrement);
            return base.InsertRec();
        }
        public override bool UpdateRec()
        {
            // As with InsertRec, the stored data is whatever m_Enregistrement holds at the moment
            // of the call.
            Set_Structure(m_Enregistrement);
            return base.UpdateRec();
        }
    }

}
