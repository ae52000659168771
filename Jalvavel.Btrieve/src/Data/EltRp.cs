using Jalvavel.Btrieve.Data.Cle;
using Jalvavel.Btrieve.Data.Rec;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve.Data
{
    # region ELTRP
    class EltRp : BaseTable
    {
        #region new
        /// <summary>
        /// The record type is kept so Marshal.OffsetOf and Marshal.SizeOf can be called on it;
        /// string fields must be copied one by one at fixed offsets instead of as a whole block.
        /// </summary>
        System.Type m_typeenr; // type of the record. Need this member due to record having variables strings !!!!
        public rec_eltrp m_Enregistrement = new rec_eltrp();    // buffer to receive data.

        public EltRp()
        {
            m_typeenr = typeof(rec_eltrp);          // store the type of the table's record, need it due to strings.
            // The buffer size is the marshalled size of rec_eltrp, so it follows every field
            // length declared in that struct.
            m_Enregistrement_Size = Marshal.SizeOf(m_typeenr);
        }
        /// <summary>
        /// Opening of a table in a Company directory.
        /// </summary>
        /// <param name="PathWithoutFileName">Path of the directory</param>
        /// <returns></returns>
        public override bool OpenFile(string PathWithoutFileName)
        {
            // define directory wih the separator like "C:\Informatique\Z\"
            PathWithoutFileName = PathWithoutFileName.Trim();
            string path = "";
            // The folder may or may not end with the separator; either branch gives one full file
            // path, so "C:\Informatique\Z" and "C:\Informatique\Z\" open the same table.
            if (PathWithoutFileName.EndsWith(d.hz(34697)))
            {
                path = PathWithoutFileName + d.hz(34739);
            }
            else
            {
                path = PathWithoutFileName + d.hz(34749);
            }

            // The base class opens the file only after the full path is built here.
            return base.OpenFile(path);   // execute super class method first
        }
        //############################################################################################
        // method to read the buffer and convert some char() into string
        rec_eltrp ReadTable()
        {
            IntPtr ptr = default(IntPtr);
            rec_eltrp structure = default(rec_eltrp);

            // Each offset is taken from the rec_eltrp layout by field name, so it tracks the
            // struct declaration; reordering or resizing fields there moves every read without
            // changes here.
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34427));                      // Field com
            // The length passed must match the field's fixed size in the record (16 for com); a
            // larger value would read into the next field, a smaller one would truncate.
            structure.com = ReadToString(ptr.ToInt32(), 16);                     // READ com

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34392));                      // Field nam
            structure.nam = ReadToString(ptr.ToInt32(), 16);                      // READ nam 

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(32975));                      // Field des
            structure.des = ReadToString(ptr.ToInt32(), 32);                     // READ des

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33018));                      // Field pri
            structure.pri = ReadToString(ptr.ToInt32(), 16);                     // READ pri

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33125));                      // Field trt
            structure.trt = ReadToString(ptr.ToInt32(), 32);                     // READ trt

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34371));                     // Field mat
            structure.mat = ReadToString(ptr.ToInt32(), 32);                     // READ mat

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(32994));                      // Field pnt
            structure.pnt = ReadToString(ptr.ToInt32(), 32);                     // READ pnt

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(32967));                      // Field fic
            structure.fic = ReadToString(ptr.ToInt32(), 12);                     // READ fic

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34380));                      // Field fmt
            structure.fmt = ReadToString(ptr.ToInt32(), 12);                     // READ fmt

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34423));                      // Field typ
            structure.typ = ReadToString(ptr.ToInt32(), 32);                     // READ typ

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34431));                      // Field enc
            structure.enc = ReadToString(ptr.ToInt32(), 32);                     // READ enc

            // The int, double and byte fields are read without a length; their size comes from the
            // read method itself, so changing a field's type in rec_eltrp needs the matching Read
            // call here.
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33011));                      // Field datc
            structure.datc = ReadToInt(ptr.ToInt32());                           // READ datc

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34396));                      // Field timc
            structure.timc = ReadToInt(ptr.ToInt32());                        // READ timc

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34403));                      // Field datm
            structure.datm = ReadToInt(ptr.ToInt32());                       // READ datm

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34416));                      // Field timm
            structure.timm = ReadToInt(ptr.ToInt32());                       // READ timm

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33022));                      // Field ech
            structure.ech = ReadToDouble(ptr.ToInt32());                         // READ ech

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34406));                      // Field mod
            structure.mod = ReadToString(ptr.ToInt32(), 16);                     // READ mod

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(32971));                      // Field seq
            structure.seq = ReadToInt(ptr.ToInt32());                            // READ seq

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33014));                      // Field man
            structure.man = ReadToByte(ptr.ToInt32());                           // READ man

            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34388));                      // Field liv
            structure.liv = ReadToInt(ptr.ToInt32());                        // READ liv

            // filler is read back like the other strings so a later update writes the same bytes
            // it found, instead of blanking that part of the record.
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34375));                      // Field filler
            structure.filler = ReadToString(ptr.ToInt32(), 16);                  // READ filler

            return structure;
        }
        // handling the table's record when needed.
        void WriteTable(rec_eltrp structure)                                                  // used by and Insert/Update
        {
            // WriteTable fills the shared record buffer field by field; any field not written
            // keeps whatever the last read or write left there.
            IntPtr ptr = default(IntPtr);

            // Store pointer on current field in ptr; Add result to enbuffer
            string local = structure.com;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33752));
            // The length must be the field's fixed size, as in ReadTable, so the string is laid
            // out in exactly its slot.
            WriteFromString(local, ptr.ToInt32(), 16);

            string local12 = structure.nam;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35703));
            WriteFromString(local12, ptr.ToInt32(), 16);

            string local4 = structure.des;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35012));
            WriteFromString(local4, ptr.ToInt32(), 32);

            string local7 = structure.pri;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34984));
            WriteFromString(local7, ptr.ToInt32(), 16);

            string local8 = structure.trt;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35664));
            WriteFromString(local8, ptr.ToInt32(), 32);

            string local9 = structure.mat;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35668));
            WriteFromString(local9, ptr.ToInt32(), 32);

            string local11 = structure.pnt;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35660));
            WriteFromString(local11, ptr.ToInt32(), 32);

            string local13 = structure.fic;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35707));
            WriteFromString(local13, ptr.ToInt32(), 12);

            string local2 = structure.fmt;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33785));
            WriteFromString(local2, ptr.ToInt32(), 12);

            string local6 = structure.typ;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35059));
            WriteFromString(local6, ptr.ToInt32(), 32);

            string local5 = structure.enc;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35016));
            WriteFromString(local5, ptr.ToInt32(), 32);

            int offset7 = structure.datc;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35711));
            WriteFromInt(offset7, ptr.ToInt32());

            int offset6 = structure.timc;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35696));
            WriteFromInt(offset6, ptr.ToInt32());

            int offset4 = structure.datm;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35649));
            WriteFromInt(offset4, ptr.ToInt32());

            int offset3 = structure.timm;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35020));
            WriteFromInt(offset3, ptr.ToInt32());

            double offset2 = structure.ech;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33781));
            WriteFromDouble(offset2, ptr.ToInt32());

            string local3 = structure.mod;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(34847));
            WriteFromString(local3, ptr.ToInt32(), 16);

            int offset5 = structure.seq;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35652));
            WriteFromInt(offset5, ptr.ToInt32());

            byte offset8 = structure.man;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35682));
            WriteFromByte(offset8, ptr.ToInt32());

            int offset1 = structure.liv;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(33777));
            WriteFromInt(offset1, ptr.ToInt32());

            string local10 = structure.filler;
            ptr = Marshal.OffsetOf(m_typeenr, d.hz(35672));
            // Each field written here must also be read in ReadTable with the same length, or a
            // record read and then updated would change.
            WriteFromString(local10, ptr.ToInt32(), 16);
        }
        #endregion
        #region method FindRec
        /// <summary>
        /// Find a specific record in the file.
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public bool FindRec(cle_eltrp_0 structure)
        {
            byte[] recbuf = default(byte[]);
            // The key buffer is sized from the key structure, not from the record, since the key
            // holds only its own field.
            System.Type tstructure = structure.GetType();

            // Get the size of the specific key.
            recbuf = new byte[Marshal.SizeOf(tstructure)];

            // Store pointer on current field in ptr
            string local = structure.com;
            IntPtr ptr = Marshal.OffsetOf(tstructure, d.hz(35593));
            // Only com is copied into the key buffer; it goes at that field's offset within
            // cle_eltrp_0.
            AddToTabByte(ref recbuf, local, ptr.ToInt32());

            // call super class FindRec method
            if (FindRec(recbuf))
            {
                // m_Enregistrement is replaced only on success; on failure it keeps the previous
                // record.
                m_Enregistrement = ReadTable();  // structure got the read table's record.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Find a specific record in a Key using a different key specific structure.
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public bool FindRec(cle_eltrp_1 structure)
        {
            byte[] recbuf = default(byte[]);
            System.Type tstructure = structure.GetType();

            // Get the size of the specific key - may be diffrent than m_tabrecbufsize since key has only one field.
            recbuf = new byte[Marshal.SizeOf(tstructure)];

            // Store pointer on current field in ptr
            string local = structure.nam;
            IntPtr ptr = Marshal.OffsetOf(tstructure, d.hz(35646));
            // Only nam is copied; this overload searches with the second key, cle_eltrp_1.
            AddToTabByte(ref recbuf, local, ptr.ToInt32());

            //  call super class implementation of FindRec
            if (FindRec(recbuf))
            {
                // As with the first key, the record is only read back when the search succeeds.
                m_Enregistrement = ReadTable();  // structure got the read table's record.
                return true;
            }
            return false;
        }
        #endregion
        #region method override
        /// <summary>
        /// Methode used to get the first record from a index(Key). The default index is Key 0.    
        /// </summary>
        /// <returns>True or False for successful retrieving of record</returns>
        public override bool MoveToFirstRec()
        {
            int num = 0;
            // num is 0 on success and 1 on failure; only 0 leads to reading the record.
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
                m_Enregistrement = ReadTable();
                return true;
            }
            return false;
        }
        public override bool MoveToLastRec()
        {
            int num = 0;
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
                m_Enregistrement = ReadTable();
                return true;
            }
            return false;
        }
        public override bool MoveToNextRec()
        {
            int num = 0;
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
                m_Enregistrement = ReadTable();
                return true;
            }
            return false;
        }
        public override bool MoveToPreviousRec()
        {
            int num = 0;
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
                m_Enregistrement = ReadTable();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Insert a record in the current file.
        /// </summary>
        /// <returns></returns>
        public override bool InsertRec()
        {
            // The fields must be copied into the buffer before the base insert, which writes from
            // that buffer; calling base.InsertRec alone would store stale data.
            WriteTable(m_Enregistrement);     // Copy m_Enregistrement values into enbuffer()
            return base.InsertRec();        // execute super class method which uses enbuffer()

        }
        public override bool UpdateRec()
        {
            // Write the current record buffer
            WriteTable(m_Enregistrement);
            return base.UpdateRec();
        }
        #endregion
    }
    # endregion


}
