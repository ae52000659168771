/*
 * Gives typed access to the record file cyclemef.ser on top of BaseTable, copying data between the
 * rec_cyclemef struct held in m_Enregistrement and the byte buffer that the base class reads and
 * writes. Each find or move first asks the base class to position on a record, and only when that
 * succeeds copies the buffer into m_Enregistrement field by field, at the byte offsets of the
 * struct's marshalled layout. Inserts and updates go the other way: callers fill m_Enregistrement,
 * and the call copies it into the buffer before the base operation runs. Key lookups build a byte
 * array shaped like one of the key structs and pass it to the byte-array FindRec.
 */
using Jalvavel.Btrieve.Data.Rec;
using System;

using Jalvavel.Btrieve.Data.Cle;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    public class CycleMef : BaseTable
    {
        /// <summary>
        /// Current record: set by a successful find or move, and read by InsertRec and UpdateRec,
        /// so callers must fill it before either of those calls.
        /// </summary>
        public rec_cyclemef m_Enregistrement;

        /// <summary>
        /// Layout type passed to Marshal.OffsetOf, so each field's byte position follows the
        /// struct's declared layout instead of hand-written numbers.
        /// </summary>
        private Type tRec;

        public CycleMef()
            : base()
        {
            tRec = typeof(rec_cyclemef);
            // The record length comes from the marshalled size of rec_cyclemef, so adding,
            // removing or resizing a struct field changes the record length as well.
            m_Enregistrement_Size = Marshal.SizeOf(tRec);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            // Appends the file name and adds a backslash only when one is missing, so "C:\data"
            // and "C:\data\" both give "C:\data\cyclemef.ser"; a null path throws at Trim.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string FullPath = "";
            if (PathWithoutFileName.EndsWith(@"\"))
                FullPath = PathWithoutFileName + "cyclemef.ser";
            else
                FullPath = PathWithoutFileName + @"\cyclemef.ser";

            return base.OpenFile(FullPath);
        }

        #region Methodes pour lire et ecrire dans l'enregistrement
        /// <summary>
        /// Each field is read at its own offset, so the order of the reads does not matter, but
        /// each string length (32, 16 or 152) must equal that field's size in the struct, or the
        /// read runs into the next field.
        /// </summary>
        private rec_cyclemef ReadRecord()
        {
            rec_cyclemef DataRead = new rec_cyclemef();

            IntPtr ptrOffset = Marshal.OffsetOf(tRec, "gam");
            DataRead.gam = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "flg");
            DataRead.flg = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "ord");
            DataRead.ord = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "fin");
            DataRead.fin = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "bar");
            DataRead.bar = ReadToString(ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "liv");
            DataRead.liv = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "usi");
            DataRead.usi = ReadToString(ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "qty");
            DataRead.qty = ReadToDouble(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "deb");
            DataRead.deb = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "typ");
            DataRead.typ = ReadToString(ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "prg");
            DataRead.prg = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "rmq");
            DataRead.rmq = ReadToString(ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "des");
            DataRead.des = ReadToString(ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "filler");
            DataRead.filler = ReadToString(ptrOffset.ToInt32(), 152);
            ptrOffset = Marshal.OffsetOf(tRec, "eqp");
            DataRead.eqp = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "tps");
            DataRead.tps = ReadToDouble(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "pfx");
            DataRead.pfx = ReadToString(ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "pce");
            DataRead.pce = ReadToInt(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "grp");
            DataRead.grp = ReadToString(ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "cts");
            DataRead.cts = ReadToDouble(ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "mef");
            DataRead.mef = ReadToString(ptrOffset.ToInt32(), 16);

            return DataRead;
        }

        /// <summary>
        /// The fields are written in a different order than ReadRecord reads them, which is
        /// harmless because every write targets its own offset; any field left out here would keep
        /// whatever bytes the buffer last held.
        /// </summary>
        private void WriteRecord(rec_cyclemef DataToWrite)
        {
            IntPtr ptrOffset = Marshal.OffsetOf(tRec, "mef");
            WriteFromString(DataToWrite.mef, ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "bar");
            WriteFromString(DataToWrite.bar, ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "gam");
            WriteFromInt(DataToWrite.gam, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "cts");
            WriteFromDouble(DataToWrite.cts, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "typ");
            WriteFromString(DataToWrite.typ, ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "qty");
            WriteFromDouble(DataToWrite.qty, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "fin");
            WriteFromInt(DataToWrite.fin, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "grp");
            WriteFromString(DataToWrite.grp, ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "eqp");
            WriteFromInt(DataToWrite.eqp, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "usi");
            WriteFromString(DataToWrite.usi, ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "prg");
            WriteFromInt(DataToWrite.prg, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "liv");
            WriteFromInt(DataToWrite.liv, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "pce");
            WriteFromInt(DataToWrite.pce, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "ord");
            WriteFromInt(DataToWrite.ord, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "flg");
            WriteFromInt(DataToWrite.flg, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "filler");
            WriteFromString(DataToWrite.filler, ptrOffset.ToInt32(), 152);
            ptrOffset = Marshal.OffsetOf(tRec, "tps");
            WriteFromDouble(DataToWrite.tps, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "deb");
            WriteFromInt(DataToWrite.deb, ptrOffset.ToInt32());
            ptrOffset = Marshal.OffsetOf(tRec, "des");
            WriteFromString(DataToWrite.des, ptrOffset.ToInt32(), 32);
            ptrOffset = Marshal.OffsetOf(tRec, "pfx");
            WriteFromString(DataToWrite.pfx, ptrOffset.ToInt32(), 16);
            ptrOffset = Marshal.OffsetOf(tRec, "rmq");
            WriteFromString(DataToWrite.rmq, ptrOffset.ToInt32(), 32);
        }
        #endregion

        #region Methode sur la lecture des fichiers
        /// <summary>
        /// Looks up a record by the key made of grp, usi and mef, each placed at its offset in a
        /// new array the size of cle_cyclemef_0; the array starts zeroed, so bytes not covered by
        /// these fields are zero.
        /// </summary>
        public bool FindRec(cle_cyclemef_0 structure)
        {
            byte[] tabByteStructure = null;

            Type thisType = structure.GetType();
            IntPtr ptrOffset;

            tabByteStructure = new byte[Marshal.SizeOf(thisType)];

            ptrOffset = Marshal.OffsetOf(thisType, "grp");
            AddToTabByte(ref tabByteStructure, structure.grp, ptrOffset.ToInt32());

            ptrOffset = Marshal.OffsetOf(thisType, "usi");
            AddToTabByte(ref tabByteStructure, structure.usi, ptrOffset.ToInt32());

            ptrOffset = Marshal.OffsetOf(thisType, "mef");
            AddToTabByte(ref tabByteStructure, structure.mef, ptrOffset.ToInt32());

            // Only a successful lookup loads the record; on failure m_Enregistrement keeps the
            // values it had before the call.
            if (FindRec(tabByteStructure))
            {
                m_Enregistrement = ReadRecord();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as the other overload, with the key made of mef, ord and grp laid out as in
        /// cle_cyclemef_1; which overload runs depends only on the key struct type passed in.
        /// </summary>
        public bool FindRec(cle_cyclemef_1 structure)
        {
            byte[] tabByteStructure = null;

            Type thisType = structure.GetType();
            IntPtr ptrOffset;

            tabByteStructure = new byte[Marshal.SizeOf(thisType)];

            ptrOffset = Marshal.OffsetOf(thisType, "mef");
            AddToTabByte(ref tabByteStructure, structure.mef, ptrOffset.ToInt32());

            ptrOffset = Marshal.OffsetOf(thisType, "ord");
            AddToTabByte(ref tabByteStructure, structure.ord, ptrOffset.ToInt32());

            ptrOffset = Marshal.OffsetOf(thisType, "grp");
            AddToTabByte(ref tabByteStructure, structure.grp, ptrOffset.ToInt32());

            if (FindRec(tabByteStructure))
            {
                m_Enregistrement = ReadRecord();
                return true;
            }

            return false;
        }

        #endregion

        #region Methodes pour la navigation
        /// <summary>
        /// All four navigation overrides follow one rule: move in the base class first and read the
        /// buffer only if the move succeeded, so a failed move leaves m_Enregistrement holding the
        /// last record read.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (!base.MoveToFirstRec())
                return false;

            m_Enregistrement = ReadRecord();
            return true;
        }

        public override bool MoveToLastRec()
        {
            if (!base.MoveToLastRec())
                return false;

            m_Enregistrement = ReadRecord();
            return true;
        }

        public override bool MoveToNextRec()
        {
            if (!base.MoveToNextRec())
                return false;

            m_Enregistrement = ReadRecord();
            return true;
        }

        public override bool MoveToPreviousRec()
        {
            if (!base.MoveToPreviousRec())
                return false;

            m_Enregistrement = ReadRecord();
            return true;
        }
        #endregion

        #region Methodes pour modifier le fichier
        /// <summary>
        /// WriteRecord must run before the base insert so the buffer holds m_Enregistrement's
        /// values; calling the base insert alone would use whatever the buffer last contained.
        /// </summary>
        public override bool InsertRec()
        {
            WriteRecord(m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// Same ordering as InsertRec: the buffer is refreshed from m_Enregistrement before the
        /// base update, so edits made to m_Enregistrement after a find or move are the ones saved.
        /// </summary>
        public override bool UpdateRec()
        {
            WriteRecord(m_Enregistrement);
            return base.UpdateRec();
        }
        #endregion


    }
}
