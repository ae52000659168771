/*
 * Maps records of the eltrs.dat table between a byte buffer handled by BaseTable and the managed
 * rec_eltrs value kept in m_Enregistrement. OpenFile must run first so the base class has a file
 * to work on. Every read (FindRec and the four Move methods) calls the base operation and, only on
 * success, decodes the buffer into m_Enregistrement. InsertRec and UpdateRec go the other way:
 * they encode m_Enregistrement into the buffer before calling the base write. Field positions come
 * from Marshal.OffsetOf on rec_eltrs, so the struct's marshalled layout defines where each field
 * sits.
 */
using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;

// ReSharper disable once CheckNamespace
namespace   Jalvavel.Btrieve.Data
{
    public class EltRs : BaseTable
    {
        /// <summary>
        /// Record type whose marshalled layout supplies both the total size and each field offset
        /// used for decoding and encoding.
        /// </summary>
        private readonly Type Typ;
        /// <summary>
        /// Current record: filled by each successful read and read back by InsertRec and UpdateRec;
        /// a failed read leaves the previous value in place.
        /// </summary>
        public rec_eltrs m_Enregistrement;


        public EltRs()
        {
            Typ = typeof (rec_eltrs);
            // Tells the base class how many bytes one record takes, taken from the marshalled size
            // of rec_eltrs.
            m_Enregistrement_Size = Marshal.SizeOf(Typ);
        }


        /// <summary>
        /// Builds the full path from a folder and opens it through the base class. For example, "
        /// C:\data " becomes "C:\data\eltrs.dat", and "C:\data\" becomes the same path without a
        /// doubled separator. An empty string yields "\eltrs.dat", and a null argument throws on
        /// Trim.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();

            string cX = @"";

            if (PathWithoutFileName.EndsWith(@"\") == false)
            {
                cX = PathWithoutFileName + @"\eltrs.dat";
            }
            else
            {
                cX = PathWithoutFileName + @"eltrs.dat";
            }
            return base.OpenFile(cX);
        }

        /// <summary>
        /// Decodes the base buffer field by field at the rec_eltrs offsets. The string lengths
        /// passed here match the ones in m_EnregistrementToTrameFichier for every field, so
        /// changing a field's size means editing both methods and the rec_eltrs layout together.
        /// </summary>
        private rec_eltrs TrameFichierToRec()
        {
            var st = new rec_eltrs();
            var offset = Marshal.OffsetOf(Typ, @"com");
            st.com = ReadToString((Int32) (offset), 16);

            offset = Marshal.OffsetOf(Typ, @"fic");
            st.fic = ReadToString((Int32) (offset), 12);
            offset = Marshal.OffsetOf(Typ, @"wgh");
            st.wgh = ReadToDouble((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"filler");
            // The filler span is read and kept like any other field, so its bytes are written back
            // unchanged on insert or update.
            st.filler = ReadToString((Int32) (offset), 77);

            offset = Marshal.OffsetOf(Typ, @"fmt");
            st.fmt = ReadToString((Int32) (offset), 12);
            offset = Marshal.OffsetOf(Typ, @"con");
            st.con = ReadToByte((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"datc");
            st.datc = ReadToInt((Int32) (offset));
            offset = Marshal.OffsetOf(Typ, @"timc");
            st.timc = ReadToInt((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"nam");
            st.nam = ReadToString((Int32) (offset), 16);
            offset = Marshal.OffsetOf(Typ, @"prf");
            st.prf = ReadToString((Int32) (offset), 31);

            offset = Marshal.OffsetOf(Typ, @"app");
            st.app = ReadToString((Int32) (offset), 16);

            offset = Marshal.OffsetOf(Typ, @"len");
            st.len = ReadToDouble((Int32) (offset));
            offset = Marshal.OffsetOf(Typ, @"mod");
            st.mod = ReadToString((Int32) (offset), 32);

            offset = Marshal.OffsetOf(Typ, @"wdt");
            st.wdt = ReadToDouble((Int32) (offset));
            offset = Marshal.OffsetOf(Typ, @"datm");
            st.datm = ReadToInt((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"timm");
            st.timm = ReadToInt((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"ech");
            st.ech = ReadToDouble((Int32) (offset));
            offset = Marshal.OffsetOf(Typ, @"bid");
            st.bid = ReadToByte((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"des");
            st.des = ReadToString((Int32) (offset), 32);
            offset = Marshal.OffsetOf(Typ, @"trt");
            st.trt = ReadToString((Int32) (offset), 32);

            offset = Marshal.OffsetOf(Typ, @"uni");
            st.uni = ReadToByte((Int32) (offset));
            offset = Marshal.OffsetOf(Typ, @"man");
            st.man = ReadToByte((Int32) (offset));

            offset = Marshal.OffsetOf(Typ, @"cmt1");
            st.cmt1 = ReadToString((Int32) (offset), 32);
            offset = Marshal.OffsetOf(Typ, @"cmt2");
            st.cmt2 = ReadToString((Int32) (offset), 32);

            offset = Marshal.OffsetOf(Typ, @"cmt3");
            st.cmt3 = ReadToString((Int32) (offset), 32);
            offset = Marshal.OffsetOf(Typ, @"grp");
            st.grp = ReadToString((Int32) (offset), 16);

            offset = Marshal.OffsetOf(Typ, @"pnt");
            st.pnt = ReadToString((Int32) (offset), 32);
            offset = Marshal.OffsetOf(Typ, @"mat");
            st.mat = ReadToString((Int32) (offset), 32);

            return st;
        }

        /// <summary>
        /// Mirror of TrameFichierToRec: writes each field of st into the base buffer at the same
        /// offset with the same length, so a decoded record encodes back into the same layout.
        /// </summary>
        private void m_EnregistrementToTrameFichier(rec_eltrs st)
        {
            IntPtr offset;
            offset = Marshal.OffsetOf(Typ, @"com");
            WriteFromString(st.com, (Int32)(offset), 16);

            offset = Marshal.OffsetOf(Typ, @"fic");
            WriteFromString(st.fic, (Int32)(offset), 12);
            offset = Marshal.OffsetOf(Typ, @"wgh");
            WriteFromDouble(st.wgh, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"filler");
            WriteFromString(st.filler, (Int32)(offset), 77);

            offset = Marshal.OffsetOf(Typ, @"fmt");
            WriteFromString(st.fmt, (Int32)(offset), 12);
            offset = Marshal.OffsetOf(Typ, @"con");
            WriteFromByte(st.con, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"datc");
            WriteFromInt(st.datc, (Int32)(offset));
            offset = Marshal.OffsetOf(Typ, @"timc");
            WriteFromInt(st.timc, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"nam");
            WriteFromString(st.nam, (Int32)(offset), 16);
            offset = Marshal.OffsetOf(Typ, @"prf");
            WriteFromString(st.prf, (Int32)(offset), 31);

            offset = Marshal.OffsetOf(Typ, @"app");
            WriteFromString(st.app, (Int32)(offset), 16);

            offset = Marshal.OffsetOf(Typ, @"len");
            WriteFromDouble(st.len, (Int32)(offset));
            offset = Marshal.OffsetOf(Typ, @"mod");
            WriteFromString(st.mod, (Int32)(offset), 32);

            offset = Marshal.OffsetOf(Typ, @"wdt");
            WriteFromDouble(st.wdt, (Int32)(offset));
            offset = Marshal.OffsetOf(Typ, @"datm");
            WriteFromInt(st.datm, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"timm");
            WriteFromInt(st.timm, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"ech");
            WriteFromDouble(st.ech, (Int32)(offset));
            offset = Marshal.OffsetOf(Typ, @"bid");
            WriteFromByte(st.bid, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"des");
            WriteFromString(st.des, (Int32)(offset), 32);
            offset = Marshal.OffsetOf(Typ, @"trt");
            WriteFromString(st.trt, (Int32)(offset), 32);

            offset = Marshal.OffsetOf(Typ, @"uni");
            WriteFromByte(st.uni, (Int32)(offset));
            offset = Marshal.OffsetOf(Typ, @"man");
            WriteFromByte(st.man, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"cmt1");
            WriteFromString(st.cmt1, (Int32)(offset), 32);
            offset = Marshal.OffsetOf(Typ, @"cmt2");
            WriteFromString(st.cmt2, (Int32)(offset), 32);

            offset = Marshal.OffsetOf(Typ, @"cmt3");
            WriteFromString(st.cmt3, (Int32)(offset), 32);
            offset = Marshal.OffsetOf(Typ, @"grp");
            WriteFromString(st.grp, (Int32)(offset), 16);

            offset = Marshal.OffsetOf(Typ, @"pnt");
            WriteFromString(st.pnt, (Int32)(offset), 32);
            offset = Marshal.OffsetOf(Typ, @"mat");
            WriteFromString(st.mat, (Int32)(offset), 32);
        }


        /// <summary>
        /// Looks up a record by key. The key buffer is sized to cle_eltrs_0 and filled with com and
        /// nam at that struct's own offsets. On a match the found record is decoded into
        /// m_Enregistrement; on a miss false is returned and m_Enregistrement keeps its old value.
        /// </summary>
        public bool FindRec(cle_eltrs_0 structure)
        {

            byte[] bArrray;
            // This local hides the Typ field, so the offsets below come from the key struct, not
            // from rec_eltrs.
            var Typ = structure.GetType();

            bArrray = new byte[Marshal.SizeOf(Typ)];

            var offset = Marshal.OffsetOf(Typ, @"com");
            AddToTabByte(ref bArrray, structure.com, (Int32)(offset));

            offset = Marshal.OffsetOf(Typ, @"nam");
            AddToTabByte(ref bArrray, structure.nam, (Int32)(offset));


            // Calls the inherited byte-array overload of FindRec, which does the actual search.
            if (FindRec(bArrray))
            {
                m_Enregistrement = TrameFichierToRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Moves to the first record through the base class and decodes it only when that move
        /// succeeds.
        /// </summary>
        public override bool MoveToFirstRec()
        {

            if (base.MoveToFirstRec())
            {
                m_Enregistrement = TrameFichierToRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern for the last record: decode only after a successful base move.
        /// </summary>
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                m_Enregistrement = TrameFichierToRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Advances to the next record; at the end of the table the base call returns false and
        /// m_Enregistrement stays on the last record read.
        /// </summary>
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                m_Enregistrement = TrameFichierToRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Steps back one record; as with MoveToNextRec, nothing is decoded when the base move
        /// fails.
        /// </summary>
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                m_Enregistrement = TrameFichierToRec();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encoding must happen before the base insert, because the base class writes whatever is
        /// in its buffer; skipping it would insert the last record read instead of
        /// m_Enregistrement.
        /// </summary>
        public override bool InsertRec()
        {
            m_EnregistrementToTrameFichier(m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// Same ordering as InsertRec: the buffer is refreshed from m_Enregistrement before the
        /// base update writes it.
        /// </summary>
        public override bool UpdateRec()
        {
            m_EnregistrementToTrameFichier(m_Enregistrement);
            return base.UpdateRec();
        }


    }
}
