/*
 * Maps the rec_cyclecn record layout onto the generic record access in BaseTable, for the data
 * file CNCGRP.DAT. Every successful positioning call or key search is followed by _LoadRecord,
 * which fills the public m_Enregistrement field by field from marshalled offsets. InsertRec and
 * UpdateRec first serialize m_Enregistrement through _WriteRecord, then call the base operation.
 * Two FindRec overloads build search keys from two key structures that hold the same four fields
 * in different layouts.
 */
using System;
using System.Runtime.InteropServices;

using Jalvavel.Btrieve.Data;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;


namespace Jalvavel.Btrieve.Data
{
    public class CycleCn : BaseTable
    {


        #region VARIABLES
        /// <summary>
        /// Record structure type used for every offset lookup; it is assigned in the constructor
        /// before any read or write can use it.
        /// </summary>
        Type tyStructure;
        /// <summary>
        /// Current record, replaced only when a move or search succeeds, so after a failure it
        /// still holds the last record loaded. It is also the data source for InsertRec and
        /// UpdateRec.
        /// </summary>
        public rec_cyclecn m_Enregistrement = new rec_cyclecn();
        #endregion



        #region CONSTRUCTEUR
        public CycleCn()
        {
            tyStructure = typeof(rec_cyclecn);
            // The marshalled size of rec_cyclecn, padding included, becomes the record size the
            // base class works with.
            this.m_Enregistrement_Size = Marshal.SizeOf(tyStructure);
        }
        #endregion



        #region METHODES PUBLIQUES
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trim runs before the trailing-backslash test, so surrounding spaces do not hide a
            // final separator; a null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string sPathFilename = "";

            // Adds the separator only when missing: "D:\prod" and "D:\prod\" both yield
            // "D:\prod\CNCGRP.DAT".
            if (PathWithoutFileName.EndsWith(@"\") == true)
            {
                sPathFilename = PathWithoutFileName + @"CNCGRP.DAT";
            }
            else
            {
                sPathFilename = PathWithoutFileName + @"\CNCGRP.DAT";
            }
            return base.OpenFile(sPathFilename);
        }
        
        /// <summary>
        /// Reads fields in declaration order from their marshalled offsets. mef, usi, cnc, grp and
        /// ope1 to ope5 are 16-byte strings, bon is 32 bytes and filler is 45. typ is a byte, tps
        /// and cts are ints, and tpu is a double.
        /// </summary>
        rec_cyclecn _LoadRecord()
        {
            rec_cyclecn _struct = new rec_cyclecn();
            IntPtr ipPosition = new IntPtr();

            
            ipPosition = Marshal.OffsetOf(tyStructure, @"mef");
            _struct.mef =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"usi");
            _struct.usi =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"typ");
            _struct.typ =  ReadToByte(ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"cnc");
            _struct.cnc =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"grp");
            _struct.grp =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"bon");
            _struct.bon =  ReadToString(ipPosition.ToInt32(), 32);

            ipPosition = Marshal.OffsetOf(tyStructure, @"tps");
            _struct.tps =  ReadToInt(ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"cts");
            _struct.cts =  ReadToInt(ipPosition.ToInt32());

            // tpu is the only floating-point field, so it alone goes through the double reader;
            // its offset comes from the layout like the others rather than from a fixed position.
            ipPosition = Marshal.OffsetOf(tyStructure, @"tpu");
            _struct.tpu =  ReadToDouble(ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope1");
            _struct.ope1 =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope2");
            _struct.ope2 =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope3");
            _struct.ope3 =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope4");
            _struct.ope4 =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope5");
            _struct.ope5 =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"filler");
            _struct.filler =  ReadToString(ipPosition.ToInt32(), 45);

            return _struct;
        }
        
        /// <summary>
        /// Exact inverse of _LoadRecord, field for field, with identical widths. A width change in
        /// one method and not the other would make a record read back differently from how it was
        /// written.
        /// </summary>
        void _WriteRecord(rec_cyclecn structure)
        {
            IntPtr ipPosition = new IntPtr();
            
            ipPosition = Marshal.OffsetOf(tyStructure, @"mef");
            this.WriteFromString(structure.mef,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"usi");
            this.WriteFromString(structure.usi,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"typ");
            this.WriteFromByte(structure.typ, ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"cnc");
            this.WriteFromString(structure.cnc,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"grp");
            this.WriteFromString(structure.grp,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"bon");
            this.WriteFromString(structure.bon,ipPosition.ToInt32(), 32);

            ipPosition = Marshal.OffsetOf(tyStructure, @"tps");
            this.WriteFromInt(structure.tps, ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"cts");
            this.WriteFromInt(structure.cts, ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"tpu");
            // Mirrors the double read of tpu; using an int writer here would store a different
            // byte pattern at that offset.
            this.WriteFromDouble(structure.tpu, ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope1");
            this.WriteFromString(structure.ope1,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope2");
            this.WriteFromString(structure.ope2,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope3");
            this.WriteFromString(structure.ope3,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope4");
            this.WriteFromString(structure.ope4,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"ope5");
            this.WriteFromString(structure.ope5,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"filler");
            // Filler is written back as well, so an update rewrites the whole record from
            // m_Enregistrement, including bytes not otherwise used here.
            this.WriteFromString(structure.filler,ipPosition.ToInt32(), 45);
        }
        
        /// <summary>
        /// Recherche des enregistrements correspondant à l'index en cours
        /// et à la condition passée en paramètre
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public bool FindRec(cle_cyclecn_0 structure)
        {
            byte[] bKey = null;
            Type t = structure.GetType();

            //On ajoute les éléments apres les autres dans le bon ordre
            bKey = new byte[Marshal.SizeOf( t)];
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"grp");
                BaseTable.AddToTabByte(ref bKey, structure.grp, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"mef");
                BaseTable.AddToTabByte(ref bKey, structure.mef, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"cnc");
                BaseTable.AddToTabByte(ref bKey, structure.cnc, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"usi");
                BaseTable.AddToTabByte(ref bKey, structure.usi, ipPosition.ToInt32());
            }

        
            // On a failed search the method returns before reloading, leaving m_Enregistrement
            // unchanged.
            if (FindRec(bKey) == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }
        /// <summary>
        /// Recherche des enregistrements correspondant à l'index en cours
        /// et à la condition passée en paramètre
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public bool FindRec(cle_cyclecn_1 structure)
        {
            byte[] bKey = null;
            Type t = structure.GetType();

            //On ajoute les éléments apres les autres dans le bon ordre
            bKey = new byte[Marshal.SizeOf( t)];
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"cnc");
                BaseTable.AddToTabByte(ref bKey, structure.cnc, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"mef");
                BaseTable.AddToTabByte(ref bKey, structure.mef, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"usi");
                BaseTable.AddToTabByte(ref bKey, structure.usi, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"grp");
                BaseTable.AddToTabByte(ref bKey, structure.grp, ipPosition.ToInt32());
            }

        
            // As with the first key type, the current record is refreshed only after the
            // byte-array search reports success.
            if (FindRec(bKey) == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }
        public override bool MoveToFirstRec()
        {
            // Each of the four move overrides follows this order: base positioning first, then
            // _LoadRecord, so the loaded data always matches the record the base call reached.
            if (base.MoveToFirstRec() == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }


        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }

        public override bool InsertRec()
        {
            // The caller's values in m_Enregistrement are serialized before the base insert,
            // because the base call sends whatever record data is current at that moment.
            _WriteRecord(m_Enregistrement);
            return base.InsertRec();
        }
        public override bool UpdateRec()
        {
            // Copies m_Enregistrement out first for the same reason as InsertRec; fields left
            // unchanged since the last load are written back as they were read.
            _WriteRecord(m_Enregistrement);

            return base.UpdateRec();
        }
        #endregion
    }
}
