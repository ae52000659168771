/*
 * Maps the rec_compteurexp record layout onto the generic record access in BaseTable, for the data
 * file CptExp.dat. After each successful first, last, next, previous or key search, _LoadRecord
 * copies every field into the public m_Enregistrement. Each field is read at the offset
 * Marshal.OffsetOf reports for it. Writing runs the other way: InsertRec and UpdateRec first copy
 * m_Enregistrement out through _WriteRecord and only then call the base operation. Callers
 * therefore edit m_Enregistrement and then insert or update.
 */
using System;
using System.Runtime.InteropServices;

using Jalvavel.Btrieve.Data;
using Jalvavel.Btrieve.Data.Rec;
using Jalvavel.Btrieve.Data.Cle;


namespace Jalvavel.Btrieve.Data
{
    public class CompteurExp : BaseTable
    {


        #region VARIABLES
        /// <summary>
        /// Record structure type, set once in the constructor; every Marshal.OffsetOf call in
        /// _LoadRecord and _WriteRecord depends on it being set.
        /// </summary>
        Type tyStructure;
        /// <summary>
        /// Current record. Each successful move or search replaces it, and InsertRec and UpdateRec
        /// send it. A failed move or search leaves the previous record in it.
        /// </summary>
        public rec_compteurexp m_Enregistrement = new rec_compteurexp();
        #endregion



        #region CONSTRUCTEUR
        public CompteurExp()
        {
            tyStructure = typeof(rec_compteurexp);
            // Gives the base class the marshalled byte size of rec_compteurexp, which includes any
            // layout padding between the fields handled below.
            this.m_Enregistrement_Size = Marshal.SizeOf(tyStructure);
        }
        #endregion



        #region METHODES PUBLIQUES
        public override bool OpenFile(string PathWithoutFileName)
        {
            // Trimming first means a path such as " C:\data\ " is still seen as ending with a
            // backslash; a null path throws here.
            PathWithoutFileName = PathWithoutFileName.Trim();
            string sPathFilename = "";

            // The separator is added only when missing, so "C:\data" and "C:\data\" both become
            // "C:\data\CptExp.dat".
            if (PathWithoutFileName.EndsWith(@"\") == true)
            {
                sPathFilename = PathWithoutFileName + @"CptExp.dat";
            }
            else
            {
                sPathFilename = PathWithoutFileName + @"\CptExp.dat";
            }
            return base.OpenFile(sPathFilename);
        }
        
        /// <summary>
        /// Builds a fresh structure from the current record data, using fixed widths: 16 bytes for
        /// mef, com and dwg, 24 for filler, one byte for typ and an int for cpt.
        /// </summary>
        rec_compteurexp _LoadRecord()
        {
            rec_compteurexp _struct = new rec_compteurexp();
            IntPtr ipPosition = new IntPtr();

            
            ipPosition = Marshal.OffsetOf(tyStructure, @"mef");
            _struct.mef =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"com");
            _struct.com =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"typ");
            _struct.typ =  ReadToByte(ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"dwg");
            _struct.dwg =  ReadToString(ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"filler");
            _struct.filler =  ReadToString(ipPosition.ToInt32(), 24);

            ipPosition = Marshal.OffsetOf(tyStructure, @"cpt");
            _struct.cpt =  ReadToInt(ipPosition.ToInt32());

            return _struct;
        }
        
        /// <summary>
        /// Mirror of _LoadRecord with the same offsets and widths. A width or field changed in only
        /// one of them would make records written in a different shape than they are read.
        /// </summary>
        void _WriteRecord(rec_compteurexp structure)
        {
            IntPtr ipPosition = new IntPtr();
            
            ipPosition = Marshal.OffsetOf(tyStructure, @"mef");
            this.WriteFromString(structure.mef,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"com");
            this.WriteFromString(structure.com,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"typ");
            this.WriteFromByte(structure.typ, ipPosition.ToInt32());

            ipPosition = Marshal.OffsetOf(tyStructure, @"dwg");
            this.WriteFromString(structure.dwg,ipPosition.ToInt32(), 16);

            ipPosition = Marshal.OffsetOf(tyStructure, @"filler");
            this.WriteFromString(structure.filler,ipPosition.ToInt32(), 24);

            ipPosition = Marshal.OffsetOf(tyStructure, @"cpt");
            this.WriteFromInt(structure.cpt, ipPosition.ToInt32());
        }
        
        /// <summary>
        /// Recherche des enregistrements correspondant à l'index en cours
        /// et à la condition passée en paramètre
        /// </summary>
        /// <param name="structure"></param>
        /// <returns></returns>
        public bool FindRec(cle_compteurexp_0 structure)
        {
            byte[] bKey = null;
            Type t = structure.GetType();

            //On ajoute les éléments apres les autres dans le bon ordre
            bKey = new byte[Marshal.SizeOf(t)];
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"mef");
                BaseTable.AddToTabByte(ref bKey, structure.mef, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"dwg");
                BaseTable.AddToTabByte(ref bKey, structure.dwg, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"typ");
                BaseTable.AddToTabByte(ref bKey, structure.typ, ipPosition.ToInt32());
            }
            {
                IntPtr ipPosition = Marshal.OffsetOf(t, @"com");
                BaseTable.AddToTabByte(ref bKey, structure.com, ipPosition.ToInt32());
            }

        
            // Searches through the byte-array overload; m_Enregistrement is reloaded only when
            // that search succeeds.
            if (FindRec(bKey) == false)
            {
                return false;
            }
            m_Enregistrement = _LoadRecord();
            return true;
        }
        public override bool MoveToFirstRec()
        {
            // As in the other three moves, the record is reloaded only after the base positioning
            // succeeds.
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
            // Serializes m_Enregistrement before the base insert, so the inserted data is whatever
            // the caller last placed in that structure.
            _WriteRecord(m_Enregistrement);
            return base.InsertRec();
        }
        public override bool UpdateRec()
        {
            // Same ordering as InsertRec: without this copy the base update would not carry the
            // values set in m_Enregistrement.
            _WriteRecord(m_Enregistrement);

            return base.UpdateRec();
        }
        #endregion
    }
}
