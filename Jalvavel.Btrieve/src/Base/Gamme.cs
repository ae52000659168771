/*
 * Maps one record type, rec_gamme, onto the table operations inherited from BaseTable, keeping the
 * current record in m_Enregistrement. Each read path (both FindRec overloads and the four Move
 * overrides) runs the base operation and, only when it returns true, rebuilds m_Enregistrement
 * through LireEnregistrement. InsertRec and UpdateRec go the other way: they copy m_Enregistrement
 * out field by field with EcrireEnregistrement before calling the base operation. Every byte
 * position comes from Marshal.OffsetOf on rec_gamme, or on gam_cycle for the six repeated cycle
 * blocks, so the layout declared on those types decides where each value is read and written.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jalvavel.Btrieve.Base;
using Jalvavel.Btrieve.Base.Cle;
using Jalvavel.Btrieve.Base.Rec;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Callers edit m_Enregistrement directly and then call InsertRec or UpdateRec, or call a find
    /// or move method and read m_Enregistrement afterwards.
    /// </summary>
    public class Gamme : BaseTable
    {
        /// <summary>
        /// Layout type of the whole record, used for top-level field offsets.
        /// </summary>
        private Type m_TypeEnregistrement;

        /// <summary>
        /// Layout type of one cycle block; its field offsets are relative to the start of the
        /// block, not of the record.
        /// </summary>
        private Type m_TypeCycle;

        /// <summary>
        /// Holds the last record read successfully; a failed find or move leaves the previous value
        /// in place.
        /// </summary>
        public rec_gamme m_Enregistrement;

        public Gamme()
        {
            m_TypeEnregistrement = typeof(rec_gamme);
            // Marshal.SizeOf gives the unmanaged size of rec_gamme, so the inherited size field
            // follows the declared struct layout rather than any count written here.
            m_Enregistrement_Size = Marshal.SizeOf(m_TypeEnregistrement);
            m_TypeCycle = typeof(gam_cycle);
        }

        /// <summary>
        /// Builds the full file path from a folder path and hands it to the base OpenFile,
        /// returning its result.
        /// </summary>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first means trailing spaces cannot hide the suffix tested on the next step.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string text = "";
            int num;
            // The flag only picks which of two suffixes is appended: 0 when the path already ends
            // with the tested string, 1 otherwise.
            if (PathWithoutFileName.EndsWith(d.hz(48866)))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                text = PathWithoutFileName + d.hz(48875);
            }
            else
            {
                text = PathWithoutFileName + d.hz(48791);
            }
            return base.OpenFile(text);
        }

        /// <summary>
        /// Rebuilds a rec_gamme from the inherited record data, one field at a time, each read at
        /// the byte offset that Marshal.OffsetOf reports for that field.
        /// </summary>
        private rec_gamme LireEnregistrement()
        {
            rec_gamme result = default(rec_gamme);
            Type type = m_TypeEnregistrement;
            IntPtr intPtr = Marshal.OffsetOf(type, d.hz(50204));
            // Strings are read with a fixed width: 16 here, 14 for pfx and 96 for filler, which
            // must agree with the sizes declared in rec_gamme.
            result.fab = ReadToString(intPtr.ToInt32(), 16);
            intPtr = Marshal.OffsetOf(type, d.hz(50278));
            result.num = ReadToChar(intPtr.ToInt32());
            intPtr = Marshal.OffsetOf(type, d.hz(50282));
            result.usi = ReadToString(intPtr.ToInt32(), 16);
            intPtr = Marshal.OffsetOf(type, d.hz(50371));
            result.pfx = ReadToString(intPtr.ToInt32(), 14);
            intPtr = Marshal.OffsetOf(type, d.hz(50375));
            result.lie = ReadToChar(intPtr.ToInt32());

            // The zero is overwritten at once; num carries the start offset of the current cycle
            // block through each group of three reads.
            int num = 0;
            intPtr = Marshal.OffsetOf(type, d.hz(50297));
            num = intPtr.ToInt32();
            // A cycle field's record offset is the block offset plus the field's offset inside
            // gam_cycle. For example, a block at offset 48 with a subfield at offset 16 is read at
            // 64.
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc0.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc0.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc0.tran = ReadToDouble(intPtr.ToInt32() + num);

            // Same three reads repeated for each of the six blocks, changing only the block offset
            // stored in num.
            intPtr = Marshal.OffsetOf(type, d.hz(50300));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc1.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc1.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc1.tran = ReadToDouble(intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50190));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc2.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc2.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc2.tran = ReadToDouble(intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50187));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc3.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc3.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc3.tran = ReadToDouble(intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50194));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc4.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc4.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc4.tran = ReadToDouble(intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50176));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(48816));
            result.cyc5.cnc = ReadToString(intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50293));
            result.cyc5.bat = ReadToDouble(intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50275));
            result.cyc5.tran = ReadToDouble(intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50233));
            // The filler is read back too, so an insert or update writes those bytes back
            // unchanged instead of blanking them.
            result.filler = ReadToString(intPtr.ToInt32(), 96);
            return result;
        }

        /// <summary>
        /// Mirror of LireEnregistrement: writes every field of the given record at the same offsets
        /// and widths, so a read followed by a write leaves the record data as it was.
        /// </summary>
        private void EcrireEnregistrement(rec_gamme enregistrement)
        {
            int num = 0;
            IntPtr intPtr = default(IntPtr);
            Type type = m_TypeEnregistrement;

            intPtr = Marshal.OffsetOf(type, d.hz(50047));
            WriteFromString(enregistrement.fab, intPtr.ToInt32(), 16);
            intPtr = Marshal.OffsetOf(type, d.hz(50023));
            WriteFromChar(enregistrement.num, intPtr.ToInt32());
            intPtr = Marshal.OffsetOf(type, d.hz(50008));
            WriteFromString(enregistrement.usi, intPtr.ToInt32(), 16);
            intPtr = Marshal.OffsetOf(type, d.hz(50012));
            WriteFromString(enregistrement.pfx, intPtr.ToInt32(), 14);
            intPtr = Marshal.OffsetOf(type, d.hz(49994));
            WriteFromChar(enregistrement.lie, intPtr.ToInt32());
            num = 0;

            // As in the read, each cycle field is written at block offset plus its offset inside
            // gam_cycle.
            intPtr = Marshal.OffsetOf(type, d.hz(50040));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc0.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc0.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc0.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(49991));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc1.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc1.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc1.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50027));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc2.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc2.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc2.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(49984));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc3.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc3.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc3.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50037));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc4.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc4.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc4.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(49998));
            num = intPtr.ToInt32();
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50004));
            WriteFromString(enregistrement.cyc5.cnc, intPtr.ToInt32() + num, 16);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(49212));
            WriteFromDouble(enregistrement.cyc5.bat, intPtr.ToInt32() + num);
            intPtr = Marshal.OffsetOf(m_TypeCycle, d.hz(50001));
            WriteFromDouble(enregistrement.cyc5.tran, intPtr.ToInt32() + num);

            intPtr = Marshal.OffsetOf(type, d.hz(50030));
            // The filler is written last with width 96, matching the width used when reading it.
            WriteFromString(enregistrement.filler, intPtr.ToInt32(), 96);
        }

        /// <summary>
        /// Searches by the key described by cle_gamme_0, made of fab and num, and loads the found
        /// record into m_Enregistrement.
        /// </summary>
        public bool FindRec(cle_gamme_0 structure)
        {
            byte[] cle = default(byte[]);
            Type type = ((object)structure).GetType();
            // The key buffer has the marshaled size of the key struct, and each part is copied at
            // its own field offset, so the bytes match the key layout declared on that type.
            cle = new byte[Marshal.SizeOf(type)];
            BaseTable.AddToTabByte(ref cle, structure.fab, Marshal.OffsetOf(type, d.hz(49925)).ToInt32());
            BaseTable.AddToTabByte(ref cle, structure.num, Marshal.OffsetOf(type, d.hz(52482)).ToInt32());
            int num;
            // Calls the byte-array overload inherited from BaseTable; on false, m_Enregistrement
            // is not touched and still holds the previous record.
            if (FindRec(cle))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as the other overload, but with the key described by cle_gamme_1, built from fab
        /// and usi.
        /// </summary>
        public bool FindRec(cle_gamme_1 structure)
        {
            byte[] cle = default(byte[]);
            Type type = ((object)structure).GetType();
            cle = new byte[Marshal.SizeOf(type)];
            BaseTable.AddToTabByte(ref cle, structure.fab, Marshal.OffsetOf(type, d.hz(52673)).ToInt32());
            BaseTable.AddToTabByte(ref cle, structure.usi, Marshal.OffsetOf(type, d.hz(52681)).ToInt32());
            int num;
            if (FindRec(cle))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each move override follows one pattern: run the base move, then rebuild m_Enregistrement
        /// only if it returned true. On false the caller still sees the record from before the
        /// move, so the return value must be checked.
        /// </summary>
        public override bool MoveToFirstRec()
        {
            int num;
            if (base.MoveToFirstRec())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        public override bool MoveToLastRec()
        {
            int num;
            if (base.MoveToLastRec())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        public override bool MoveToNextRec()
        {
            int num;
            if (base.MoveToNextRec())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        public override bool MoveToPreviousRec()
        {
            int num;
            if (base.MoveToPreviousRec())
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if (num == 0)
            {
                m_Enregistrement = LireEnregistrement();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The record is copied out before the base insert runs; in the other order the base
        /// operation would run before this record's values are written.
        /// </summary>
        public override bool InsertRec()
        {
            EcrireEnregistrement(m_Enregistrement);
            return base.InsertRec();
        }

        /// <summary>
        /// Same order as InsertRec: copy the edited m_Enregistrement first, then run the base
        /// update.
        /// </summary>
        public override bool UpdateRec()
        {
            EcrireEnregistrement(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
