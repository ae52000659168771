using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Wraps menulog.mde: entries tied to a user and an application, each with a numeric ID and a
    /// one-character flag.
    /// </summary>
    public class MenuLog
        : BaseTable
    {
        Type types;
        public rec_menulog m_Enregistrement;

        public MenuLog()
        {
            types = typeof(rec_menulog);
            // The buffer size is taken from rec_menulog, so it follows any change to that
            // structure.
            m_Enregistrement_Size = Marshal.SizeOf(types);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string zeFile = "";

            // A trailing backslash is accepted or added, giving one separator before menulog.mde.
            if (PathWithoutFileName.EndsWith("\\") == true)
            {
                zeFile = PathWithoutFileName + "menulog.mde";
            }
            else
            {
                zeFile = PathWithoutFileName + "\\menulog.mde";
            }

            return base.OpenFile(zeFile);
        }

        /// <summary>
        /// Converts the current buffer into a rec_menulog; it only holds meaningful data after a
        /// successful read or move.
        /// </summary>
        rec_menulog FillRec()
        {
            Type types = this.types;
            rec_menulog returnValue = new rec_menulog();
            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "flg");
            returnValue.flg = ReadToChar(oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "ID");
            returnValue.ID = ReadToLong(oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "user");
            // The user field here is 21 characters, unlike the 32 in login records, so values
            // longer than that do not fit in this file.
            returnValue.user = ReadToString(oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "soft");
            returnValue.soft = ReadToString(oPtr.ToInt32(), 16);

            return returnValue;
        }

        /// <summary>
        /// Each field goes to its own offset, so the order of the writes is free; lengths must
        /// match rec_menulog.
        /// </summary>
        private void WriteRec(rec_menulog structure)
        {
            Type types = this.types;
            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "ID");
            WriteFromLong(structure.ID, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "flg");
            WriteFromChar(structure.flg, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "user");
            WriteFromString(structure.user, oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "soft");
            WriteFromString(structure.soft, oPtr.ToInt32(), 16);
        }

        /// <summary>
        /// The key combines ID, application and user; the offsets come from cle_menulog_0, whose
        /// field order can differ from the order of these calls.
        /// </summary>
        public bool FindRec(cle_menulog_0  structure)
        {
            Byte[] keyBuff = null;

            Type types = structure.GetType();

            // Key bytes not written by the three parts stay zero.
            keyBuff = new Byte[Marshal.SizeOf(types)];

            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "ID");
            AddToTabByte(ref keyBuff, structure.ID, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "soft");
            AddToTabByte(ref keyBuff, structure.soft, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "user");
            AddToTabByte(ref keyBuff, structure.user, oPtr.ToInt32());

            if (FindRec(keyBuff) == true)
            {
                // A failed search leaves m_Enregistrement holding its previous content.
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
        /// The buffer is loaded from m_Enregistrement before the base call, so that field must hold
        /// the record to store.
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
