/*
 * Opens the LOTLAN.MKD table and copies its records between the inherited record buffer and the
 * public m_Enregistrement struct, one field at a time at the offsets Marshal computes from
 * rec_lotlan. Each successful lookup or cursor move copies the buffer into m_Enregistrement, and
 * InsertRec and UpdateRec copy m_Enregistrement into the buffer before calling the base method. A
 * lookup builds its key bytes from one of two key structs, placing each field at the offset that
 * struct's own layout gives it. Callers must call OpenFile before any lookup, move, insert or
 * update.
 */
using System;
using System.Windows.Forms;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;
using ValvoNia.Base;
using System.Runtime.InteropServices;
namespace Jalvavel.Btrieve.Data
{
    public class Lotlan : BaseTable
    {
        /// <summary>
        /// Cached rec_lotlan type. The read and write helpers take field offsets from it, so those
        /// offsets always follow the record layout and not a key layout.
        /// </summary>
        Type type;
        /// <summary>
        /// Holds the last record that a successful find or move read. A failed call leaves its
        /// previous contents unchanged. Set its fields before calling InsertRec or UpdateRec.
        /// </summary>
        public rec_lotlan m_Enregistrement; 
        public Lotlan ()
        {
            type = typeof(rec_lotlan);
            // Tells the base table the record length, which is the marshalled size of the whole
            // rec_lotlan struct, filler included.
            m_Enregistrement_Size = Marshal.SizeOf(type);
        }
        public override Boolean OpenFile(String PathWithoutFileName)
        {
            // Trim runs before the separator check, so "C:\data\ " and "C:\data" both become
            // "C:\data\LOTLAN.MKD". A null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            String tmp = "";
            if (PathWithoutFileName.EndsWith("\\"))
            {
                tmp = PathWithoutFileName + "LOTLAN.MKD";
            } 
            else
            
            tmp = PathWithoutFileName + "\\LOTLAN.MKD";  
            return base.OpenFile(tmp);
        }

        /// <summary>
        /// Field widths are written out as numbers: 16 for the seven string fields, 32 for cmt and
        /// 56 for filler, with qty read as an int. These numbers must match the rec_lotlan layout,
        /// because only the offsets come from the struct.
        /// </summary>
        private rec_lotlan Read_Record_m_Enregistrement()
        {
            rec_lotlan res = new rec_lotlan();
            Type type = this.type;
            IntPtr offset;
            offset = Marshal.OffsetOf(type, "com");
            res.com = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "fas");
            res.fas = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "job");
            res.job = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "com2");
            res.com2 = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "dwg");
            res.dwg = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "ass");
            res.ass = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "pce");
            res.pce = this.ReadToString(offset.ToInt32(), 16);
            offset = Marshal.OffsetOf(type, "qty");
            res.qty = this.ReadToInt(offset.ToInt32());
            offset = Marshal.OffsetOf(type, "cmt");
            res.cmt = this.ReadToString(offset.ToInt32(), 32);
            offset = Marshal.OffsetOf(type, "filler");
            res.filler = this.ReadToString(offset.ToInt32(), 56);
            return res;
        }
        /// <summary>
        /// Does the reverse of the read above with the same offsets and widths. Every field is
        /// written, filler included, so the whole record is taken from pEnreg.
        /// </summary>
        private void Write_Record_m_Enregistrement(rec_lotlan pEnreg)
        {
            Type type = this.type;
            IntPtr offset;
            string value7 = pEnreg.com;
            offset = Marshal.OffsetOf(type, "com");
            this.WriteFromString(value7, offset.ToInt32(), 16);
            string value = pEnreg.fas;
            offset = Marshal.OffsetOf(type, "fas");
            this.WriteFromString(value, offset.ToInt32(), 16);
            string value10 = pEnreg.job;
            offset = Marshal.OffsetOf(type, "job");
            this.WriteFromString(value10, offset.ToInt32(), 16);
            string value6 = pEnreg.com2;
            offset = Marshal.OffsetOf(type, "com2");
            this.WriteFromString(value6, offset.ToInt32(), 16);
            string value9 = pEnreg.dwg;
            offset = Marshal.OffsetOf(type, "dwg");
            this.WriteFromString(value9, offset.ToInt32(), 16);
            string value4 = pEnreg.ass;
            offset = Marshal.OffsetOf(type, "ass");
            this.WriteFromString(value4, offset.ToInt32(), 16);
            string value8 = pEnreg.pce;
            offset = Marshal.OffsetOf(type, "pce");
            this.WriteFromString(value8, offset.ToInt32(), 16);
            int value5 = pEnreg.qty;
            offset = Marshal.OffsetOf(type, "qty");
            this.WriteFromInt(value5, offset.ToInt32());
            string value2 = pEnreg.cmt;
            offset = Marshal.OffsetOf(type, "cmt");
            this.WriteFromString(value2, offset.ToInt32(), 32);
            string value3 = pEnreg.filler;
            offset = Marshal.OffsetOf(type, "filler");
            this.WriteFromString(value3, offset.ToInt32(), 56);
        }
        /// <summary>
        /// Key 0 lookup. The buffer is sized to cle_lotlan_0, and each of its seven string fields
        /// is copied to its offset in that struct. Each field goes to its own offset, so the order
        /// of these calls does not change the result.
        /// </summary>
        public Boolean FindRec(cle_lotlan_0 structure)
        {
            byte[] record = null;
            Type type = structure.GetType();
            record = new byte[Marshal.SizeOf(type)];
            IntPtr offset4 = Marshal.OffsetOf(type, "ass");
            BaseTable.AddToTabByte(ref record, structure.ass, offset4.ToInt32());
            IntPtr offset5 = Marshal.OffsetOf(type, "com");
            BaseTable.AddToTabByte(ref record, structure.com, offset5.ToInt32());
            IntPtr offset = Marshal.OffsetOf(type, "com2");
            BaseTable.AddToTabByte(ref record, structure.com2, offset.ToInt32());
            IntPtr offset2 = Marshal.OffsetOf(type, "dwg");
            BaseTable.AddToTabByte(ref record, structure.dwg, offset2.ToInt32());
            IntPtr offset6 = Marshal.OffsetOf(type, "fas");
            BaseTable.AddToTabByte(ref record, structure.fas, offset6.ToInt32());
            IntPtr offset7 = Marshal.OffsetOf(type, "job");
            BaseTable.AddToTabByte(ref record, structure.job, offset7.ToInt32());
            IntPtr offset3 = Marshal.OffsetOf(type, "pce");
            BaseTable.AddToTabByte(ref record, structure.pce, offset3.ToInt32());
            // m_Enregistrement is refreshed only when the base lookup succeeds. On a miss it keeps
            // the previously read record.
            if (base.FindRec(record))
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Key 1 lookup. It works the same way but uses only ass, com2, dwg and pce, sized and
        /// placed by the cle_lotlan_1 layout.
        /// </summary>
        public Boolean FindRec(cle_lotlan_1 structure)
        {
            byte[] record = null;
            Type type = structure.GetType();
            record = new byte[Marshal.SizeOf(type)];
            IntPtr offset4 = Marshal.OffsetOf(type, "ass");
            BaseTable.AddToTabByte(ref record, structure.ass, offset4.ToInt32());
            IntPtr offset3 = Marshal.OffsetOf(type, "com2");
            BaseTable.AddToTabByte(ref record, structure.com2, offset3.ToInt32());
            IntPtr offset = Marshal.OffsetOf(type, "dwg");
            BaseTable.AddToTabByte(ref record, structure.dwg, offset.ToInt32());
            IntPtr offset2 = Marshal.OffsetOf(type, "pce");
            BaseTable.AddToTabByte(ref record, structure.pce, offset2.ToInt32());
            if (base.FindRec(record))
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        /// <summary>
        /// This method and the other three move methods share one pattern: the cursor moves in the
        /// base table, then the new buffer is copied into m_Enregistrement. If the base call fails,
        /// nothing is copied and false is returned.
        /// </summary>
        public override Boolean MoveToFirstRec()
        {
            if (base.MoveToFirstRec())
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        public override Boolean MoveToLastRec()
        {
            if (base.MoveToLastRec())
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        public override Boolean MoveToNextRec()
        {
            if (base.MoveToNextRec())
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        public override Boolean MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec())
            {
                this.m_Enregistrement = this.Read_Record_m_Enregistrement();
                return true;
            }
            return false;
        }
        /// <summary>
        /// base.InsertRec takes no argument, so m_Enregistrement is copied into the buffer first.
        /// Without this copy, the buffer would still hold the last record read.
        /// </summary>
        public override Boolean InsertRec ()
        {
            this.Write_Record_m_Enregistrement(this.m_Enregistrement);
            return base.InsertRec();
        }
        /// <summary>
        /// Copies m_Enregistrement into the buffer the same way before updating. The base update
        /// then works on whatever record the cursor is on from the last find or move.
        /// </summary>
        public override Boolean UpdateRec()
        {
            this.Write_Record_m_Enregistrement(this.m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
