using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Wraps the visserie.mde file: each record holds a price, a weight and two 32-character names,
    /// read and written by field offset in the shared record buffer of BaseTable.
    /// </summary>
    class Visserie
        : BaseTable
    {
        Type types;
        public rec_visserie m_Enregistrement;

        public Visserie()
        {
            types = typeof(rec_visserie);
            // The base class needs the marshalled record size to size its buffer; if the fields of
            // rec_visserie change, this size and every offset below follow automatically.
            m_Enregistrement_Size = Marshal.SizeOf(types);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string zeFile = "";

            // The path is joined with a single backslash whether or not the caller ends it with
            // one, so "C:\data" and "C:\data\" both give "C:\data\visserie.mde".
            if (PathWithoutFileName.EndsWith("\\") == true)
            {
                zeFile = PathWithoutFileName + "visserie.mde";
            }
            else
            {
                zeFile = PathWithoutFileName + "\\visserie.mde";
            }

            return base.OpenFile(zeFile);
        }

        /// <summary>
        /// Copies the current record buffer into a new structure; it only makes sense after a
        /// successful read, find or move has loaded the buffer.
        /// </summary>
        rec_visserie FillRec()
        {
            Type types = this.types;
            rec_visserie returnValue = new rec_visserie();
            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "prx");
            returnValue.prx = ReadToDouble(oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "filler");
            // The lengths passed here must match the sizes declared in rec_visserie, otherwise a
            // read would spill into the next field.
            returnValue.filler = ReadToString(oPtr.ToInt32(), 28);

            oPtr = Marshal.OffsetOf(types, "pds");
            returnValue.pds = ReadToDouble(oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "nrm");
            returnValue.nrm = ReadToString(oPtr.ToInt32(), 32);

            oPtr = Marshal.OffsetOf(types, "nom");
            returnValue.nom = ReadToString(oPtr.ToInt32(), 32);

            return returnValue;
        }

        /// <summary>
        /// Writes every field of the structure back into the buffer before an insert or update;
        /// field order does not matter because each write is placed by its own offset.
        /// </summary>
        private void WriteRec(rec_visserie structure)
        {
            Type types = this.types;
            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "prx");
            WriteFromDouble(structure.prx, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "pds");
            WriteFromDouble(structure.pds, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "filler");
            WriteFromString(structure.filler, oPtr.ToInt32(), 28);

            oPtr = Marshal.OffsetOf(types, "nom");
            WriteFromString(structure.nom, oPtr.ToInt32(), 32);

            oPtr = Marshal.OffsetOf(types, "nrm");
            WriteFromString(structure.nrm, oPtr.ToInt32(), 32);
        }

        /// <summary>
        /// Builds a zeroed key buffer the size of cle_visserie_0 and places only the name in it, so
        /// bytes not covered by the name stay zero.
        /// </summary>
        public bool FindRec(cle_visserie_0  structure)
        {
            Byte[] keyBuff = null;

            Type types = structure.GetType();

            keyBuff = new Byte[Marshal.SizeOf(types)];

            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "nom");
            AddToTabByte(ref keyBuff, structure.nom, oPtr.ToInt32());

            if (FindRec(keyBuff) == true)
            {
                // m_Enregistrement is refreshed only on success; after a failed search it keeps
                // the previous record.
                m_Enregistrement = FillRec();
                return true;
            }
            return false;
        }

        //On redéfinit le MoveToFirstRec qui appel le MoveToFirstRec de la classe de base et qui appelle
        //le FillRec pour remplir l'enregistrement pointé.
        public override bool MoveToFirstRec()
        {
            if (base.MoveToFirstRec() == true)
            {
                m_Enregistrement = FillRec();
                return true;
            }
            return false;
        }

        //On redéfinit le MoveToLastRec qui appel le MoveToLastRec de la classe de base et qui appelle
        //le FillRec pour remplir l'enregistrement pointé.
        public override bool MoveToLastRec()
        {
            if (base.MoveToLastRec() == true)
            {
                m_Enregistrement = FillRec();
                return true;
            }
            return false;
        }

        //On redéfinit le MoveToNextRec qui appel le MoveToNextRec de la classe de base et qui appelle
        //le FillRec pour remplir l'enregistrement pointé.
        public override bool MoveToNextRec()
        {
            if (base.MoveToNextRec() == true)
            {
                m_Enregistrement = FillRec();
                return true;
            }
            return false;
        }

        //On redéfinit le MoveToPreviousRec qui appel le MoveToPreviousRec de la classe de base et qui appelle
        //le FillRec pour remplir l'enregistrement pointé.
        public override bool MoveToPreviousRec()
        {
            if (base.MoveToPreviousRec() == true)
            {
                m_Enregistrement = FillRec();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The buffer is filled from m_Enregistrement first, so callers must set that field before
        /// inserting or updating.
        /// </summary>
        public override bool InsertRec()
        {
            WriteRec(m_Enregistrement);
            return base.InsertRec();
        }
        public override bool UpdateRec()
        {
            WriteRec(m_Enregistrement);
            return base.UpdateRec();
        }
    }
}
