using System;
using System.Runtime.InteropServices;
using Jalvavel.Btrieve.Base.Rec;
using Jalvavel.Btrieve.Base.Cle;

namespace Jalvavel.Btrieve.Base
{
    /// <summary>
    /// Wraps login.mde: one record per user and application, holding a 21-byte user, a
    /// 21-byte password and a 16-byte application name.
    /// </summary>
    public class Login
        : BaseTable
    {
        Type types;
        public rec_login m_Enregistrement;

        public Login()
        {
            types = typeof(rec_login);
            // The record size comes from rec_login, so the buffer always matches the marshalled
            // layout.
            m_Enregistrement_Size = Marshal.SizeOf(types);
        }

        public override bool OpenFile(string PathWithoutFileName)
        {
            PathWithoutFileName = PathWithoutFileName.Trim();
            string zeFile = "";

            // Either form of the directory gives a single backslash before login.mde.
            if (PathWithoutFileName.EndsWith("\\") == true)
            {
                zeFile = PathWithoutFileName + "login.mde";
            }
            else
            {
                zeFile = PathWithoutFileName + "\\login.mde";
            }

            return base.OpenFile(zeFile);
        }

        /// <summary>
        /// Reads the loaded buffer into a new rec_login; string lengths must stay equal to those
        /// declared in rec_login.
        /// </summary>
        rec_login FillRec()
        {
            Type types = this.types;
            rec_login returnValue = new rec_login();
            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "pwd");
            returnValue.pwd = ReadToString(oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "user");
            returnValue.user = ReadToString(oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "soft");
            returnValue.soft = ReadToString(oPtr.ToInt32(), 16);

            return returnValue;
        }

        /// <summary>
        /// All three fields are written by offset, so changing the order of these calls does not
        /// change the stored bytes.
        /// </summary>
        private void WriteRec(rec_login structure)
        {
            Type types = this.types;
            IntPtr oPtr;


            oPtr = Marshal.OffsetOf(types, "user");
            WriteFromString(structure.user, oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "pwd");
            WriteFromString(structure.pwd, oPtr.ToInt32(), 21);

            oPtr = Marshal.OffsetOf(types, "soft");
            WriteFromString(structure.soft, oPtr.ToInt32(), 16);
        }

        /// <summary>
        /// The key is built from both user and application, so the same user can exist once per
        /// application and both fields are needed for a match.
        /// </summary>
        public bool FindRec(cle_login_0  structure)
        {
            Byte[] keyBuff = null;

            Type types = structure.GetType();

            // The buffer starts zeroed and is sized from cle_login_0, so its layout, not
            // rec_login, decides where each key part goes.
            keyBuff = new Byte[Marshal.SizeOf(types)];

            IntPtr oPtr;

            oPtr = Marshal.OffsetOf(types, "user");
            AddToTabByte(ref keyBuff, structure.user, oPtr.ToInt32());

            oPtr = Marshal.OffsetOf(types, "soft");
            AddToTabByte(ref keyBuff, structure.soft, oPtr.ToInt32());

            if (FindRec(keyBuff) == true)
            {
                // On failure m_Enregistrement is left unchanged and still shows the last loaded
                // record.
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
        /// m_Enregistrement is copied into the buffer first; an insert or update without setting it
        /// stores whatever it held last.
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
