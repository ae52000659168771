/*
 * Maps the fixed-layout record type Rec.rec_expedition onto the record buffer of a BaseTable
 * opened on the file EXPEDITI, and keeps the last record read in the public field
 * m_Enregistrement. Every successful navigation or key search copies the buffer into that
 * structure through RecordToStructure. InsertRec and UpdateRec go the other way: they write the
 * structure into the buffer through StructureToRecord before calling the base operation. Each
 * field's place in the buffer comes from Marshal.OffsetOf on the record type, so the struct's
 * layout decides where every field is read and written.
 */
using System;

namespace Jalvavel.Btrieve.Data
{
    public class Expedition : BaseTable
    {
        /// <summary>
        /// Record type handed to Marshal.SizeOf and Marshal.OffsetOf; set once in the constructor
        /// and used by every read and write of the buffer.
        /// </summary>
        private System.Type TypeRec;
        /// <summary>
        /// Current record: refreshed after each successful move or search, and the source of the
        /// data for InsertRec and UpdateRec, so callers set its fields before inserting or
        /// updating.
        /// </summary>
        public Rec.rec_expedition m_Enregistrement;

        public Expedition()
            : base()
        {
            TypeRec = typeof(Rec.rec_expedition);
            // The buffer size given to the base class is the marshalled size of the whole record
            // struct, including the filler and cle1 fields.
            this.m_Enregistrement_Size = System.Runtime.InteropServices.Marshal.SizeOf(TypeRec);

        }

        /// <summary>
        /// Builds the full file name from a directory and the fixed name EXPEDITI, then opens it
        /// through the base class; the result is the base result unchanged.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // A null argument throws here. Trimming first means a trailing space doesn't hide a
            // trailing backslash: "C:\data\ " becomes "C:\data\EXPEDITI", and so does "C:\data".
            PathWithoutFileName = PathWithoutFileName.Trim();

            string NomCompletDeFichier = "";

            if (PathWithoutFileName.EndsWith("\\") == false)
            {
                // An empty directory ends up as "\EXPEDITI", a path from the root of the current
                // drive.
                NomCompletDeFichier = PathWithoutFileName + "\\EXPEDITI" ;
            }
            else
            {
                NomCompletDeFichier = PathWithoutFileName + "EXPEDITI";
            }
            Boolean ret = base.OpenFile(NomCompletDeFichier);
            return ret;
        }

        /// <summary>
        /// Builds a new structure by reading each field at its marshalled offset with the length
        /// used in the layout, for example 32 characters for des and 80 for fac and add; tim and
        /// dat are read as ints and pre as a byte. cle1 is not read back.
        /// </summary>
        private Rec.rec_expedition RecordToStructure()
        {
            Rec.rec_expedition TheRecord = new Rec.rec_expedition();
            IntPtr pointerVers_champ;

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "des");
            TheRecord.des = ReadToString(pointerVers_champ.ToInt32(), 32);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "tra");
            TheRecord.tra = ReadToString(pointerVers_champ.ToInt32(), 32);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "exp");
            TheRecord.exp = ReadToString(pointerVers_champ.ToInt32(), 16);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "filler");
            TheRecord.filler = ReadToString(pointerVers_champ.ToInt32(), 52);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "ope");
            TheRecord.ope = ReadToString(pointerVers_champ.ToInt32(), 20);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "mef");
            TheRecord.mef = ReadToString(pointerVers_champ.ToInt32(), 16);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "tim");
            TheRecord.tim = ReadToInt(pointerVers_champ.ToInt32());

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "cli");
            TheRecord.cli = ReadToString(pointerVers_champ.ToInt32(), 32);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "enl");
            TheRecord.enl = ReadToString(pointerVers_champ.ToInt32(), 16);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "dat");
            TheRecord.dat = ReadToInt(pointerVers_champ.ToInt32());

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "pre");
            TheRecord.pre = ReadToByte(pointerVers_champ.ToInt32());

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "mod");
            TheRecord.mod = ReadToString(pointerVers_champ.ToInt32(), 16);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "fac");
            TheRecord.fac = ReadToString(pointerVers_champ.ToInt32(), 80);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "add");
            TheRecord.add = ReadToString(pointerVers_champ.ToInt32(), 80);

            return TheRecord;
        }

        /// <summary>
        /// Writes every field of the given structure into the buffer at its marshalled offset.
        /// Because each write uses its own offset, the order of the steps doesn't matter.
        /// </summary>
        private void StructureToRecord(Rec.rec_expedition TheRecord)
        {
            // cle1 always gets the same 16 characters as mef, so the stored key field follows mef
            // and can't be set on its own.
            string cle1Fut = TheRecord.mef;
            IntPtr pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "cle1");
            WriteFromString(cle1Fut, pointerVers_champ.ToInt32(), 16);

            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "mef");
            WriteFromString(cle1Fut, pointerVers_champ.ToInt32(), 16);

            string clef3 = TheRecord.filler;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "filler");
            WriteFromString(clef3, pointerVers_champ.ToInt32(), 52);

            int danchar = TheRecord.dat;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "dat");
            WriteFromInt(danchar, pointerVers_champ.ToInt32());

            string ajd = TheRecord.add;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "add");
            WriteFromString(ajd, pointerVers_champ.ToInt32(), 80);

            string XPQ = TheRecord.exp;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "exp");
            WriteFromString(XPQ, pointerVers_champ.ToInt32(), 16);

            string fayc = TheRecord.mod;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "mod");
            WriteFromString(fayc, pointerVers_champ.ToInt32(), 16);

            byte Pre = TheRecord.pre;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "pre");
            WriteFromByte(Pre, pointerVers_champ.ToInt32());

            string CLT = TheRecord.cli;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "cli");
            WriteFromString(CLT, pointerVers_champ.ToInt32(), 32);

            string OP = TheRecord.ope;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "ope");
            WriteFromString(OP, pointerVers_champ.ToInt32(), 20);

            string Des = TheRecord.des;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "des");
            WriteFromString(Des, pointerVers_champ.ToInt32(), 32);

            int tim = TheRecord.tim;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "tim");
            WriteFromInt(tim, pointerVers_champ.ToInt32());

            string fac = TheRecord.fac;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "fac");
            WriteFromString(fac, pointerVers_champ.ToInt32(), 80);

            string tra = TheRecord.tra;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "tra");
            WriteFromString(tra, pointerVers_champ.ToInt32(), 32);

            string enl = TheRecord.enl;
            pointerVers_champ = System.Runtime.InteropServices.Marshal.OffsetOf(TypeRec, "enl");
            WriteFromString(enl, pointerVers_champ.ToInt32(), 16);
        }

        /// <summary>
        /// Fills a zeroed byte array the size of the key struct with mef and exp at their offsets
        /// within that struct and searches with it. Only on a match is m_Enregistrement reloaded;
        /// on failure it keeps its previous content.
        /// </summary>
        public bool FindRec(Cle.cle_expedition_0 structure)
        {
            Type type = structure.GetType();
            // Bytes not covered by mef or exp stay zero in the search key.
            Byte[] ArrayFut = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(type)];

            string strMef = structure.mef;
            System.IntPtr retVal_0_sur2 = System.Runtime.InteropServices.Marshal.OffsetOf(type, "mef");
            AddToTabByte(ref ArrayFut, strMef, retVal_0_sur2.ToInt32());

            string Exp = structure.exp;
            System.IntPtr retVal_1_sur2 = System.Runtime.InteropServices.Marshal.OffsetOf(type, "exp");
            AddToTabByte(ref ArrayFut, Exp, retVal_1_sur2.ToInt32());

            if (FindRec(ArrayFut))
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        
        /// <summary>
        /// Same steps as the cle_expedition_0 overload, with offsets taken from cle_expedition_1;
        /// both key types carry mef and exp.
        /// </summary>
        public bool FindRec(Cle.cle_expedition_1 structure)
        {
            Type type = structure.GetType();
            Byte[] ArrayFut = new Byte[System.Runtime.InteropServices.Marshal.SizeOf(type)];

            string strNum = structure.mef;
            System.IntPtr adrNum = System.Runtime.InteropServices.Marshal.OffsetOf(type, "mef");
            AddToTabByte(ref ArrayFut, strNum, adrNum.ToInt32());

            string strNomPrenom = structure.exp;
            System.IntPtr adrNomPrenom = System.Runtime.InteropServices.Marshal.OffsetOf(type, "exp");
            AddToTabByte(ref ArrayFut, strNomPrenom, adrNomPrenom.ToInt32());

            if (FindRec(ArrayFut))
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// The four move methods share one rule: the structure is reloaded only when the base move
        /// succeeds, so after a failed move m_Enregistrement still describes the last record read.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                this.m_Enregistrement = this.RecordToStructure();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Copies m_Enregistrement into the buffer before the base insert; skipping this step would
        /// insert whatever the buffer last held.
        /// </summary>
        public override bool InsertRec()
        {
            StructureToRecord(this.m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// As with InsertRec, the buffer is rebuilt from m_Enregistrement first, so a change to the
        /// structure reaches the file only through this call.
        /// </summary>
        public override bool UpdateRec()
        {
            StructureToRecord(this.m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
