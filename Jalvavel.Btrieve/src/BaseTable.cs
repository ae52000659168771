using static ValvoNia.Base.DllImport.Btrieve;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace Jalvavel.Btrieve
{
    /// <summary>
    /// Definit un objet d'accès aux enregistrement d'un fichier Btrieve
    /// </summary>
    public abstract class BaseTable : System.MarshalByRefObject, IBaseTable
    {
        protected const int m_MAX_REC = 10;
        // Extension of the data files named through Global.
        public const string ExtDat = ".DAT";
        protected byte[] m_posBlock;
        protected byte[] m_keyBuffer;
        protected byte m_keyLen;
        protected uint m_dataLen;
        protected uint m_memorySz;
        protected sbyte m_keyNum;
        protected sbyte m_KeyStructure;
        protected IntPtr m_dataBuffer;
        protected short m_bStat;
        protected bool m_fileOpened;
        protected string m_fullFilePath;
        protected Int32 m_Enregistrement_Size;
        protected Lock m_LockMode;
        protected RechercheType m_RechercheType;

        protected IntPtr m_InfoCreation;
        protected uint m_InfoCreation_size;
        protected Int32 m_InitInfoCreation_pos;
        /// <summary>
        /// Pour interrogation sur le statut du retour API du DLL Btrieve
        /// </summary>
        public Int32 State
        {
            get
            {
                // This is the raw status of the last engine call made through this object. It is 0
                // after a successful call and is reset to 0 at the start of most operations.
                return m_bStat;
            }
        }
        /// <summary>
        /// Message d'état correspondant à l'état du DLL Btrieve
        /// </summary>
        public string StateMessage
        {
            get
            {
                // The text depends on m_bStat and on whether a file is open. It is empty whenever
                // the file is closed.
                return GetBTRStatusMessage();
            }
        }
        /// <summary>
        /// Mode de verouillage
        /// </summary>
        public Lock LockMode
        {
            get
            {
                return m_LockMode;
            }
            set
            {
                m_LockMode = value;
            }
        }
        /// <summary>
        /// Type de Recherche
        /// </summary>
        public RechercheType RechercheType
        {
            get
            {
                return m_RechercheType;
            }
            set
            {
                m_RechercheType = value;
            }
        }
        /// <summary>
        /// Numéro de la clé utilisée pour la lecture des enregistrements
        /// </summary>
        public sbyte KeyStructure
        {
            get
            {
                return m_KeyStructure;
            }
            set
            {
                m_KeyStructure = value;
            }
        }
        /// <summary>
        /// Chemin complet du fichier
        /// </summary>
        public string FullFilePath
        {
            get
            {
                return m_fullFilePath;
            }
        }


        public BaseTable()
        {
            // The position block is 128 bytes and is handed to every file operation. It keeps the
            // engine's cursor for this file between calls.
            m_posBlock = new byte[128];
            m_keyNum = 0;
            m_KeyStructure = 0;
            // The key buffer starts at 255 bytes, the largest length m_keyLen can express. FindRec
            // later replaces it with a new array of the same size.
            m_keyBuffer = new byte[255];
            m_keyLen = 255;
            m_dataBuffer = IntPtr.Zero;
            m_memorySz = 0;
            m_dataLen = 0;
            m_bStat = 0;
            m_fileOpened = false;
            m_fullFilePath = string.Empty;
            // By default searches use an equal match without locking, so the FindRec sum reduces
            // to the plain search code.
            m_RechercheType = RechercheType.Equal;
            m_LockMode = Lock.No;
        }
        /// <summary>
        /// Alloc le buffer data our un enregistrement en fontion de la longueur de l'enregistrement traité (Enregistrement_Size)
        /// </summary>
        /// <returns></returns>
        private bool InitDataBuffer()
        {
            if (m_dataBuffer == IntPtr.Zero)
            {
                // The buffer size is taken from m_Enregistrement_Size on the first allocation
                // only, because later calls see a non-zero pointer and do nothing.
                // SetEnregistrementSize must therefore run before the first OpenFile. Changing the
                // size afterwards does not resize the buffer.
                m_dataLen = (UInt32)m_Enregistrement_Size;
                m_memorySz = m_dataLen;
                try
                {
                    // AllocHGlobal throws on failure. That is turned into false here, and
                    // m_dataBuffer then stays IntPtr.Zero.
                    m_dataBuffer = Marshal.AllocHGlobal((int)m_dataLen);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Renvoi les versions API et de données du fichier ouvert
        /// </summary>
        /// <param name="fn"> Nom du fichier dont il faut récupérer la version (c:\...\...\nom.dat) </param>
        /// <param name="ver"> Buffer ou sera copié la version du fichier </param>
        /// <returns></returns>
        public bool GetVersion(string fn, ref BTR_VERSION ver)
        {
            // The version is only requested while a file is open, and m_bStat is left unchanged in
            // that case.
            if (m_fileOpened == false)
            {
                return false;
            }
            m_bStat = 0;
            if (fn == string.Empty || fn.Length == 0)
            {
                return false;
            }
            // The data length is the marshalled size of BTR_VERSION, so the engine writes into the
            // caller's structure and not into m_dataBuffer.
            m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_VERSION));
            m_keyBuffer.Initialize();
            for (Int32 i = 0; i < fn.Length; i++)
            {
                // The file name is sent through the key buffer one byte per char. Names longer
                // than 255 characters do not fit this 255-byte array.
                m_keyBuffer[i] = (byte)fn[i];
            }
            m_keyLen = (byte)fn.Length;
            m_keyNum = 0;
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.GetVersion, m_posBlock, ref ver, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
            }
            catch
            {
                return false;
            }
            if (!(m_bStat == (int)BTR_ERR.NoError))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Renvoi les stats de version 1 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_1SEG stats)
        {
            // Nothing is attempted until a record size has been set. With a size of 0, false is
            // returned and m_bStat is not touched.
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;

                // The data length is the marshalled size of BTR_FILE_STATS_1SEG, so the engine
                // writes into the caller's structure.
                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_1SEG));
                m_keyLen = 0;
                m_keyNum = 0;
                try
                {
                    // The structure is passed by reference and filled in place, which makes it a
                    // copy of the engine's statistics.
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Renvoi les stats de version 2 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_2SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_2SEG));
                m_keyLen = 0;
                // The caller's key number is narrowed to sbyte, so values outside -128..127 wrap.
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Renvoi les stats de version 3 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_3SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;
                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_3SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Renvoi les stats de version 4 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_4SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;
                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_4SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Renvoi les stats de version 5 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_5SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;
                if (!m_fileOpened)
                    return false;
                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_5SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        ///  Renvoi les stats de version 6 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_6SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_6SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Renvoi les stats de version 7 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_7SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_7SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Renvoi les stats de version 8 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_8SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;
                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_8SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }

                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Renvoi les stats de version 9 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_9SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;
                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_9SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Renvoi les stats de version 10 du fichier ouvert ( c'est une copie)
        /// </summary>
        /// <param name="stats"> Buffer ou renvoyer les infos</param>
        /// <param name="key">Num de la clé utilisée retour</param>
        /// <returns></returns>
        public bool GetBTRStatus(ref BTR_FILE_STATS_10SEG stats, Int16 key)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                    return false;

                m_dataLen = (uint)Marshal.SizeOf(typeof(BTR_FILE_STATS_10SEG));
                m_keyLen = 0;
                m_keyNum = (sbyte)key;
                try
                {
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.Stat, m_posBlock, ref stats, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Détermine l'objet d'enregistrement Btrieve du fichier, la longueur en octet
        /// pour pouvoir commencer l'allocation mémoire pour les opérations de lecture/écriture
        /// </summary>
        /// <param name="Size">Longueur en octet</param>
        protected void SetEnregistrementSize(Int32 Size)
        {
            // This must be called before the first OpenFile, because the data buffer is allocated
            // only once from this value.
            m_Enregistrement_Size = Size;
        }
        /// <summary>
        /// Renvoi le messages d'état de la DLL interface Btrieve
        /// </summary>
        /// <returns></returns>
        private string GetBTRStatusMessage()
        {
            // While no file is open the message is empty, whatever status code m_bStat holds.
            if (!m_fileOpened)
                return "";

            String sTrace = "";
            // Codes without a case, such as 68, 75 or 89, also give an empty string.
            switch (m_bStat)
            {
                case 0: sTrace = d.hz(34083); break;
                case 1: sTrace = d.hz(34177); break;
                case 2: sTrace = d.hz(34235); break;
                case 3: sTrace = d.hz(33904); break;
                case 4: sTrace = d.hz(33943); break;
                case 5: sTrace = d.hz(33933); break;
                case 6: sTrace = d.hz(33955); break;
                case 7: sTrace = d.hz(34647); break;
                case 8: sTrace = d.hz(33118); break;
                case 9: sTrace = d.hz(33139); break;
                case 10: sTrace = d.hz(33129); break;
                case 11: sTrace = d.hz(33029); break;
                case 12: sTrace = d.hz(33006); break;
                case 13: sTrace = d.hz(32901); break;
                case 14: sTrace = d.hz(32955); break;
                case 15: sTrace = d.hz(33617); break;
                case 16: sTrace = d.hz(33609); break;
                case 17: sTrace = d.hz(33659); break;
                case 18: sTrace = d.hz(33641); break;
                case 19: sTrace = d.hz(33554); break;
                case 20: sTrace = d.hz(33544); break;
                case 21: sTrace = d.hz(33570); break;
                case 22: sTrace = d.hz(33756); break;
                case 23: sTrace = d.hz(33789); break;
                case 24: sTrace = d.hz(33682); break;
                case 25: sTrace = d.hz(33668); break;
                case 26: sTrace = d.hz(33718); break;
                case 27: sTrace = d.hz(33705); break;
                case 28: sTrace = d.hz(33374); break;
                case 29: sTrace = d.hz(33398); break;
                case 30: sTrace = d.hz(33386); break;
                case 31: sTrace = d.hz(33281); break;
                case 32: sTrace = d.hz(33337); break;
                case 33: sTrace = d.hz(33323); break;
                case 34: sTrace = d.hz(33503); break;
                case 35: sTrace = d.hz(33526); break;
                case 36: sTrace = d.hz(33512); break;
                case 37: sTrace = d.hz(33436); break;
                case 38: sTrace = d.hz(33460); break;
                case 39: sTrace = d.hz(36176); break;
                case 40: sTrace = d.hz(36168); break;
                case 41: sTrace = d.hz(36192); break;
                case 42: sTrace = d.hz(36120); break;
                case 43: sTrace = d.hz(36146); break;
                case 44: sTrace = d.hz(36141); break;
                case 45: sTrace = d.hz(36314); break;
                case 46: sTrace = d.hz(36341); break;
                case 47: sTrace = d.hz(36333); break;
                case 48: sTrace = d.hz(36224); break;
                case 49: sTrace = d.hz(36285); break;
                case 50: sTrace = d.hz(36268); break;
                case 51: sTrace = d.hz(35904); break;
                case 52: sTrace = d.hz(35952); break;
                case 53: sTrace = d.hz(35942); break;
                case 54: sTrace = d.hz(35866); break;
                case 55: sTrace = d.hz(35888); break;
                case 56: sTrace = d.hz(35878); break;
                case 57: sTrace = d.hz(36059); break;
                case 58: sTrace = d.hz(36047); break;
                case 59: sTrace = d.hz(36075); break;
                case 60: sTrace = d.hz(35969); break;
                case 61: sTrace = d.hz(36022); break;
                case 62: sTrace = d.hz(36690); break;
                case 63: sTrace = d.hz(36685); break;
                case 64: sTrace = d.hz(36711); break;
                case 65: sTrace = d.hz(36638); break;
                case 66: sTrace = d.hz(36658); break;
                case 67: sTrace = d.hz(36650); break;
                case 69: sTrace = d.hz(36852); break;
                case 70: sTrace = d.hz(36830); break;
                case 71: sTrace = d.hz(36841); break;
                case 72: sTrace = d.hz(36758); break;
                case 73: sTrace = d.hz(36793); break;
                case 74: sTrace = d.hz(36776); break;
                case 76: sTrace = d.hz(36417); break;
                case 77: sTrace = d.hz(36431); break;
                case 78: sTrace = d.hz(36453); break;
                case 79: sTrace = d.hz(36369); break;
                case 80: sTrace = d.hz(36357); break;
                case 81: sTrace = d.hz(36366); break;
                case 82: sTrace = d.hz(36410); break;
                case 83: sTrace = d.hz(36394); break;
                case 84: sTrace = d.hz(36551); break;
                case 85: sTrace = d.hz(36596); break;
                case 86: sTrace = d.hz(36579); break;
                case 87: sTrace = d.hz(36501); break;
                case 88: sTrace = d.hz(36491); break;
                case 90: sTrace = d.hz(36517); break;
                case 91: sTrace = d.hz(35161); break;
                case 92: sTrace = d.hz(35142); break;
                case 93: sTrace = d.hz(35169); break;
                case 94: sTrace = d.hz(35096); break;
                case 95: sTrace = d.hz(35085); break;
                case 96: sTrace = d.hz(35111); break;
                case 97: sTrace = d.hz(35292); break;
                case 98: sTrace = d.hz(35319); break;
                case 99: sTrace = d.hz(35218); break;
                case 100: sTrace = d.hz(35257); break;
                case 101: sTrace = d.hz(34896); break;
                case 102: sTrace = d.hz(34887); break;
                case 103: sTrace = d.hz(34819); break;
                case 104: sTrace = d.hz(34875); break;
                case 105: sTrace = d.hz(35830); break;
                case 106: sTrace = d.hz(35741); break;
                case 107: sTrace = d.hz(35418); break;
                case 109: sTrace = d.hz(35444); break;
                case 110: sTrace = d.hz(35438); break;
                case 111: sTrace = d.hz(35388); break;
                case 112: sTrace = d.hz(35541); break;
                case 113: sTrace = d.hz(35526); break;
                case 114: sTrace = d.hz(35559); break;
                case 115: sTrace = d.hz(35465); break;
                case 116: sTrace = d.hz(38224); break;
                case 130: sTrace = d.hz(38219); break;
                case 132: sTrace = d.hz(38247); break;
                case 133: sTrace = d.hz(38163); break;
                case 134: sTrace = d.hz(38192); break;
                case 135: sTrace = d.hz(38176); break;
                case 136: sTrace = d.hz(38190); break;
                case 137: sTrace = d.hz(38366); break;
                case 138: sTrace = d.hz(38386); break;
                case 139: sTrace = d.hz(38381); break;
                case 140: sTrace = d.hz(38272); break;
                case 141: sTrace = d.hz(38327); break;
                case 142: sTrace = d.hz(38312); break;
                case 143: sTrace = d.hz(37981); break;
                case 144: sTrace = d.hz(37964); break;
                case 145: sTrace = d.hz(37984); break;
                case 146: sTrace = d.hz(37912); break;
                case 147: sTrace = d.hz(37937); break;
                case 148: sTrace = d.hz(37927); break;
                case 149: sTrace = d.hz(38106); break;
                case 150: sTrace = d.hz(38128); break;
                case 151: sTrace = d.hz(38119); break;
                case 160: sTrace = d.hz(38025); break;
                case 161: sTrace = d.hz(38771); break;
                case 162: sTrace = d.hz(38675); break;
                case 163: sTrace = d.hz(38707); break;
                case 1001: sTrace = d.hz(38694); break;
                case 1002: sTrace = d.hz(38851); break;
                case 1003: sTrace = d.hz(38902); break;
                case 1004: sTrace = d.hz(38893); break;
                case 1005: sTrace = d.hz(38793); break;
                case 1006: sTrace = d.hz(38817); break;
                case 1007: sTrace = d.hz(38466); break;
                case 1008: sTrace = d.hz(38522); break;
                case 1009: sTrace = d.hz(37151); break;
                case 1010: sTrace = d.hz(37178); break;
                case 1011: sTrace = d.hz(37339); break;
                case 1012: sTrace = d.hz(37373); break;
                case 1013: sTrace = d.hz(37354); break;
                case 1014: sTrace = d.hz(37279); break;
                case 1015: sTrace = d.hz(40270); break;
                case 1016: sTrace = d.hz(40295); break;
                case 1017: sTrace = d.hz(40221); break;
                case 1018: sTrace = d.hz(40245); break;
                case 1019: sTrace = d.hz(40380); break;
                case 1020: sTrace = d.hz(40704); break;
                case 1021: sTrace = d.hz(40766); break;
                case 1022: sTrace = d.hz(40923); break;
                case 2000: sTrace = d.hz(40910); break;
                case 2001: sTrace = d.hz(40929); break;
                case 2002: sTrace = d.hz(40856); break;
                case 2003: sTrace = d.hz(40843); break;
                case 2004: sTrace = d.hz(40869); break;
                case 2005: sTrace = d.hz(40541); break;
                case 2006: sTrace = d.hz(40569); break;
                case 2007: sTrace = d.hz(40467); break;
                case 2008: sTrace = d.hz(40497); break;
                case 2009: sTrace = d.hz(40610); break;
                case 2010: sTrace = d.hz(39262); break;
                case 2011: sTrace = d.hz(39288); break;
                case 2012: sTrace = d.hz(39223); break;
                case 3000: sTrace = d.hz(39204); break;
                case 3001: sTrace = d.hz(39042); break;
                case 3002: sTrace = d.hz(39763); break;
                case 3003: sTrace = d.hz(39805); break;
                case 3004: sTrace = d.hz(39679); break;
                case 3005: sTrace = d.hz(39568); break;
                case 3006: sTrace = d.hz(39554); break;
                case 3007: sTrace = d.hz(39613); break;
                case 3008: sTrace = d.hz(42316); break;
                case 3009: sTrace = d.hz(42336); break;
                case 3010: sTrace = d.hz(42269); break;
                case 3011: sTrace = d.hz(42295); break;
                case 3012: sTrace = d.hz(42448); break;
                case 3013: sTrace = d.hz(42489); break;
                case 3014: sTrace = d.hz(42387); break;
                case 3015: sTrace = d.hz(42380); break;
                case 3016: sTrace = d.hz(42403); break;
                case 3017: sTrace = d.hz(42075); break;
                case 3018: sTrace = d.hz(42081); break;
                case 3019: sTrace = d.hz(42014); break;
                case 3020: sTrace = d.hz(42044); break;
                case 3021: sTrace = d.hz(42197); break;
                case 3022: sTrace = d.hz(42190); break;
                case 3023: sTrace = d.hz(42123); break;
                case 3024: sTrace = d.hz(42174); break;
                case 3025: sTrace = d.hz(42840); break;
                case 3026: sTrace = d.hz(42831); break;
                case 3027: sTrace = d.hz(42877); break;
                case 3028: sTrace = d.hz(42772); break;
                case 3101: sTrace = d.hz(42765); break;
                case 3102: sTrace = d.hz(42793); break;
                case 3103: sTrace = d.hz(42947); break;
                case 3104: sTrace = d.hz(43006); break;
                case 3105: sTrace = d.hz(42602); break;
                case 3106: sTrace = d.hz(42502); break;
                case 3107: sTrace = d.hz(42558); break;
                case 3108: sTrace = d.hz(42707); break;
                case 3109: sTrace = d.hz(42698); break;
                case 3110: sTrace = d.hz(48948); break;
                case 3111: sTrace = d.hz(49124); break;
                case 3112: sTrace = d.hz(49055); break;
                case 3113: sTrace = d.hz(48800); break;
                case 3114: sTrace = d.hz(47430); break;
                case 3115: sTrace = d.hz(47483); break;
                case 3116: sTrace = d.hz(47380); break;
                case 3117: sTrace = d.hz(47409); break;
                case 3118: sTrace = d.hz(47395); break;
                case 3119: sTrace = d.hz(47583); break;
                case 3120: sTrace = d.hz(47612); break;
                case 3121: sTrace = d.hz(47509); break;
                case 3122: sTrace = d.hz(47536); break;
                case 3123: sTrace = d.hz(47532); break;
                case 3124: sTrace = d.hz(47180); break;
                case 3125: sTrace = d.hz(47203); break;
                case 3126: sTrace = d.hz(47104); break;
                case 3127: sTrace = d.hz(47150); break;
                case 3128: sTrace = d.hz(47300); break;
            }
            return sTrace;
        }

        /// <summary>
        /// Déverouille un enregistrement ou un fichier
        /// Buffer et KeyNum : UNBlockType::0=Tout record ZONE , -1= Fichier tout record traités
        /// </summary>
        /// <param name="Type">Tout record dans la Zone Block_Type= 0 ou 
        /// tout record actuel du fichier Block_type= -1</param>
        /// <returns></returns>
        public bool Unlock(UnBlockType Type)
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;
                if (!m_fileOpened)
                {
                    return false;
                }
                m_dataLen = (UInt16)m_Enregistrement_Size;
                m_keyLen = 0;
                // UnBlockType is passed through the key number field: 0 unlocks every record
                // locked in the zone, and -1 unlocks all records of the file.
                m_keyNum = (sbyte)Type;

                try
                {
                    // GetPosition is called on key 0 and returns into m_dataBuffer. The unlock
                    // only runs if it succeeds, so a failed position request leaves the lock
                    // untouched and its status in m_bStat.
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.GetPosition, m_posBlock, m_dataBuffer, ref  m_dataLen, m_keyBuffer, m_keyLen, (sbyte)0);
                    if (m_bStat == (int)BTR_ERR.NoError)
                        m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.UnlockRecord, m_posBlock, m_dataBuffer, ref  m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Ouvre un fichier Btrieve
        /// </summary>
        /// <param name="fullFilePath">Nom complet du fichier</param>
        /// <returns></returns>
        public virtual bool OpenFile(string fullFilePath)
        {
            // The opened flag is dropped before any check. A failed call therefore leaves the
            // object closed even if a file was open before.
            m_fileOpened = false;
            if (m_dataBuffer == IntPtr.Zero)
            {
                if (!InitDataBuffer())
                {
                    return false;
                }
            }
            // A path longer than the key buffer cannot be passed to the engine, so it gives false.
            if (fullFilePath != string.Empty && fullFilePath.Length > 0 && fullFilePath.Length <= m_keyBuffer.Length)
            {
                // The path is copied into the key buffer on every call and the rest of the buffer
                // is zeroed, so no byte of an earlier path or key follows it. Each char is cast to
                // byte, which keeps only its low 8 bits.
                for (Int32 i = 0; i < m_keyBuffer.Length; i++)
                    m_keyBuffer[i] = i < fullFilePath.Length ? (byte)fullFilePath[i] : (byte)0;
                // The length is a byte cast; the check above keeps it within the 255-byte key buffer.
                m_keyLen = (byte)fullFilePath.Length;
                m_dataLen = 0;
                m_keyNum = 0;
                m_bStat = 0;
                try
                {
                    // Open needs no data buffer, so a null pointer with length 0 is passed. The
                    // file name travels in the key buffer.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Open, m_posBlock, IntPtr.Zero, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);

                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    // A second message box is only shown when the exception text contains the
                    // given marker.
                    if(ex.Message.Contains(d.hz(47963)))
                        System.Windows.Forms.MessageBox.Show(d.hz(47943));                     
                    // The stored path is cleared on failure, so FullFilePath stays empty while no
                    // file is open.
                    m_fullFilePath = string.Empty;
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    m_fileOpened = true;
                    // The path is only stored after a successful open. This makes FullFilePath
                    // empty whenever no file is open.
                    m_fullFilePath = fullFilePath;
                    return true;
                }
                else
                {
                    m_fullFilePath = string.Empty;
                }
            }
            return false;
        }
        /// <summary>
        /// Ferme le fichier actuellement ouvert
        /// </summary>
        /// <returns>true : pas d'erreur</returns>
        public bool CloseFile()
        {
            // The path is cleared even when nothing is open, and that case returns true without
            // calling the engine.
            m_fullFilePath = string.Empty;
            if (!m_fileOpened)
                return true;

            m_keyLen = 0;
            // The flag is cleared before the close call, so StateMessage returns an empty string
            // afterwards even if the close failed.
            m_fileOpened = false;
            m_keyNum = 0;
            m_posBlock.Initialize();
            m_bStat = 0;
            m_dataLen = 0;
            m_keyBuffer.Initialize();
            try
            {
                // The Close status lands in m_bStat, but the return value only reflects whether an
                // exception was thrown.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Close, m_posBlock, IntPtr.Zero, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Refraichissement interne de Btrieve
        /// </summary>
        /// <returns></returns>
        public bool Reset()
        {
            m_keyLen = 0;
            m_fullFilePath = string.Empty;
            m_fileOpened = false;
            m_keyNum = 0;
            m_posBlock.Initialize();
            m_bStat = 0;
            m_dataLen = 0;
            m_keyBuffer.Initialize();
            try
            {
                // Reset marks the object as closed whatever the engine returns. True means only
                // that no exception was thrown.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Reset, m_posBlock, IntPtr.Zero, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 1V One Segment
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_1SEG databuffer)
        {
            // A fixed suffix from d.hz is appended to the path before it is converted to bytes.
            fn += d.hz(47874);
            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            // The buffer length passed to Create is the marshalled size of the structure, so the
            // layout of BTR_FILE_STATS_1SEG sets what the engine receives.
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                // The create status is left in m_bStat and not checked. True only means no
                // exception was thrown, so callers must read State.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 2V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_2SEG databuffer)
        {
            fn += d.hz(47920);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 3V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_3SEG databuffer)
        {
            fn += d.hz(47934);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 4V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_4SEG databuffer)
        {
            fn += d.hz(47645);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 5V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_5SEG databuffer)
        {
            fn += d.hz(47670);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 6V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_6SEG databuffer)
        {
            fn += d.hz(47672);

            int i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 7V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_7SEG databuffer)
        {
            fn += d.hz(47825);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 8V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_8SEG databuffer)
        {
            fn += d.hz(50524);
            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 9V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_9SEG databuffer)
        {
            fn += d.hz(50502);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Création d'un fichier 10V
        /// </summary>
        /// <param name="fn">Chemin complet origine du nom du fichier à créer</param>
        /// <param name="databuffer">Buffer de la structure du fichier</param>
        /// <returns></returns>
        protected bool CreateFile(String fn, BTR_FILE_STATS_10SEG databuffer)
        {
            fn += d.hz(50538);

            Int32 i;
            uint fileLen;
            byte[] b;
            b = new byte[fn.Length];
            for (i = 0; i < fn.Length; i++)
                b[i] = (byte)(fn[i]);
            m_bStat = 0;
            fileLen = (uint)Marshal.SizeOf(databuffer);
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Create, m_posBlock, ref databuffer, ref fileLen, b, (byte)b.Length, 0);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Déplacement au 1er enregistrement du fichier ouvert
        /// </summary>
        /// <returns></returns>
        public virtual bool MoveToFirstRec()
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (!m_fileOpened)
                {
                    return false;
                }
                m_dataLen = (uint)m_Enregistrement_Size;
                // The full 255-byte key buffer length is passed so the engine can return the
                // current key value in it.
                m_keyLen = 255;
                try
                {
                    // Navigation uses m_KeyStructure as the key path, not m_keyNum. Changing
                    // KeyStructure switches the order in which records are walked.
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.FirstRecord, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, (sbyte)m_KeyStructure);
                }
                catch(Exception e)
                {
                    // Only this method writes the exception text to the console. The other move
                    // methods just return false.
                    Console.WriteLine(e.Message);
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Déplacement au suivant : enregitrement du fichier ouvert
        /// </summary>
        /// <returns></returns>
        public virtual bool MoveToNextRec()
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (m_fileOpened == false)
                {
                    return false;
                }
                m_dataLen = (uint)m_Enregistrement_Size;
                m_keyLen = 255;
                try
                {
                    // NextRecord continues from the position in m_posBlock. A first, last or find
                    // call must have positioned the file before.
                    m_bStat = BtrCall.BTRCALL((UInt16)BTR_OPERATION_CODE.NextRecord, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, (sbyte)m_KeyStructure);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }


        public virtual bool MoveToPreviousRec()
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (m_fileOpened == false)
                {
                    return false;
                }
                m_dataLen = (uint)m_Enregistrement_Size;
                m_keyLen = 255;
                try
                {
                    // PreviousRecord moves backwards from the position kept in m_posBlock along
                    // the same key path as MoveToFirstRec.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.PreviousRecord, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, (sbyte)m_KeyStructure);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        public virtual bool MoveToLastRec()
        {
            if (m_Enregistrement_Size > 0)
            {
                m_bStat = 0;

                if (m_fileOpened == false)
                {
                    return false;
                }
                m_dataLen = (uint)m_Enregistrement_Size;
                m_keyLen = 255;
                try
                {
                    // LastRecord positions on the end of the key path. MoveToPreviousRec can then
                    // walk backwards from there.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.LastRecord, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, m_KeyStructure);
                }
                catch
                {
                    return false;
                }
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Trouve un enregistrement à partir de la clé fournie, selon le type de recherche et le mode de verrouillage
        /// </summary>
        /// <param name="KeyBuffer"></param>
        protected bool FindRec(byte[] KeyBuffer)
        {
            // This is the loop index used to copy the caller's key bytes into the new key buffer.
            int MC_CHAR;
            m_bStat = 0;
            // A null key or a closed file gives false, with m_bStat already reset to 0.
            if (m_fileOpened != true || KeyBuffer == null)
            {
                return false;
            }
            
            // Every byte of the key buffer is set to 20 before FirstRecord, and the full 255-byte
            // length is passed.
            for (int ii = 0; ii < m_keyBuffer.Length; ii++)
                m_keyBuffer[ii] = (byte)20;
            m_keyLen = (byte)255;
            m_dataLen = (uint)m_Enregistrement_Size;
            try
            {
                // The file is first positioned with FirstRecord on the same key path
                // (m_KeyStructure). The actual search only runs if that call succeeds, so an empty
                // file or an error here skips it. In that case m_bStat holds the FirstRecord
                // status.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.FirstRecord, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, m_KeyStructure);
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    m_keyLen = (byte)KeyBuffer.Length;
                    // From here on, m_keyBuffer is replaced by a new 255-byte array that starts
                    // with the caller's key.
                    m_keyBuffer = new byte[255];
                    for (MC_CHAR = 0; MC_CHAR < m_keyLen; MC_CHAR++)
                    {
                        m_keyBuffer[MC_CHAR] = KeyBuffer[MC_CHAR];
                    }
                    // m_bStat is still NoError at this point, so this test always passes. The
                    // search itself always runs once the copy is done.
                    if (m_bStat == (int)BTR_ERR.NoError)
                        m_bStat = BtrCall.BTRCALL((ushort)((int)m_RechercheType + (int)m_LockMode), m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, m_KeyStructure);
                }
            }
            catch
            {
                return false;
            }
            if (m_bStat == (int)BTR_ERR.NoError)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Supprime l'enregistrement courant dans une transaction
        /// </summary>
        /// <returns></returns>
        public virtual bool DeleteRec()
        {
            byte[] TrackingHandle;
            byte[] positionblock2;
            m_bStat = 0;
            if (m_fileOpened != true)
            {
                return false;
            }
            m_dataLen = 0;
            TrackingHandle = new byte[128];
            m_keyLen = 0;
            positionblock2 = new byte[255];
            try
            {
                // The transaction uses its own 128-byte handle and 255-byte buffer, not
                // m_posBlock. This leaves the cursor of the open file unchanged while the
                // transaction starts.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.BeginTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    m_keyLen = 255;
                    // The delete works on the record currently positioned in m_posBlock, so a read
                    // or search must come first. m_keyNum is whatever the last operation left in
                    // it; Update and Insert reset it to 0.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.DeleteRecord, m_posBlock, IntPtr.Zero, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
            }
            catch
            {
                m_dataLen = 0;
                m_keyLen = 0;
                BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return false;
            }
            m_dataLen = 0;
            m_keyLen = 0;
            if (m_bStat == (int)BTR_ERR.NoError)
            {
                // The EndTransaction status is stored in m_bStat and decides the return value.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.EndTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return m_bStat == (int)BTR_ERR.NoError;
            }
            // The abort runs whenever begin or delete did not return NoError, including when
            // BeginTransaction itself failed.
            BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
            return false;
        }
        public virtual bool UpdateRec()
        {
            byte[] TrackingHandle;
            byte[] positionblock2;
            m_bStat = 0;
            if (m_fileOpened != true)
            {
                return false;
            }
            m_dataLen = 0;
            TrackingHandle = new byte[128];
            m_keyLen = 0;
            m_keyNum = 0;
            positionblock2 = new byte[255];
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.BeginTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    m_dataLen = (uint)m_Enregistrement_Size;
                    m_keyLen = 255;
                    // The update writes the whole m_dataBuffer (m_Enregistrement_Size bytes) over
                    // the current record. Fields must be written into the buffer before this call.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Update, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
            }
            catch
            {
                m_dataLen = 0;
                m_keyLen = 0;
                BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return false;
            }
            m_dataLen = 0;
            m_keyLen = 0;
            if (m_bStat == (int)BTR_ERR.NoError)
            {
                // As in DeleteRec, the commit result is stored in m_bStat and decides the return
                // value once the update succeeded.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.EndTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return m_bStat == (int)BTR_ERR.NoError;
            }
            BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
            return false;
        }
        public virtual bool InsertRec()
        {
            byte[] TrackingHandle;
            byte[] positionblock2;
            m_bStat = 0;
            if (m_fileOpened != true)
            {
                return false;
            }
            m_dataLen = 0;
            TrackingHandle = new byte[128];
            m_keyLen = 0;
            m_keyNum = 0;
            positionblock2 = new byte[255];
            try
            {
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.BeginTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                if (m_bStat == (int)BTR_ERR.NoError)
                {
                    m_dataLen = (uint)m_Enregistrement_Size;
                    m_keyLen = 255;
                    // Insert takes the record from m_dataBuffer with its full size, on key 0.
                    // Fields must be filled in with the Write methods first.
                    m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.Insert, m_posBlock, m_dataBuffer, ref m_dataLen, m_keyBuffer, m_keyLen, m_keyNum);
                }
            }
            catch
            {
                m_dataLen = 0;
                m_keyLen = 0;
                BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return false;
            }
            m_dataLen = 0;
            m_keyLen = 0;
            if (m_bStat == (int)BTR_ERR.NoError)
            {
                // As in DeleteRec, the commit result is stored in m_bStat and decides the return
                // value once the insert succeeded.
                m_bStat = BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.EndTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
                return m_bStat == (int)BTR_ERR.NoError;
            }
            BtrCall.BTRCALL((ushort)BTR_OPERATION_CODE.AbortTransaction, TrackingHandle, IntPtr.Zero, ref m_dataLen, positionblock2, m_keyLen, m_keyNum);
            return false;
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en directed'un enregistrement brut
        ///on renvoi les octets
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="Size"></param>
        /// <returns></returns>
        protected byte[] ReadToTabByte(int offset, int Size)
        {
            byte[] dest = new byte[Size];
            for (int i = 0; i < Size; i++)
            {
                // Bytes are copied one by one from the unmanaged record buffer. offset + Size must
                // not go past the allocated record size.
                dest[i] = Marshal.ReadByte(m_dataBuffer, offset + i);
            }
            return dest;
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en directed'un enregistrement brut
        ///on renvoi les caractères
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="Size"></param>
        /// <returns></returns>
        protected char[] ReadToTabChar(int offset, int Size)
        {
            char[] dest = new char[Size];
            for (int i = 0; i < Size; i++)
            {
                dest[i] = (char)Marshal.ReadByte(m_dataBuffer, offset + i);
            }
            return dest;
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct 
        /// D'un enregistrement brut on renvoi la chaine de caractère
        /// signée avec Null
        /// </summary>
        /// <param name="offset"></param>
        /// <param name="Size"></param>
        /// <returns></returns>
        protected string ReadToString(int offset, int Size)
        {
            StringBuilder CntData = new StringBuilder();

            for (Int32 i = 0; i < Size; i++)
            {
                // Each byte becomes the char with the same code, from 0 to 255, with no code page
                // conversion.
                CntData.Append((char)Marshal.ReadByte(m_dataBuffer, offset + i));
            }
            string strData = CntData.ToString();
            // The string stops at the first NUL byte. For example, the bytes 'A','B',0,'C' give
            // "AB". With no NUL, all Size characters are kept.
            int Pos = strData.IndexOf('\0');
            if (Pos != -1)
            {
                return strData.Substring(0, Pos);
            }
            return strData;
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi le caractère
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected byte ReadToChar(int offset)
        {
            return Marshal.ReadByte(m_dataBuffer, offset);
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un short signé
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected short ReadToShort(int offset)
        {
            return Marshal.ReadInt16(m_dataBuffer, offset);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un Int32 signé
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected Int32 ReadToInt(int offset)
        {
            // This reads 4 bytes from the record, the same as ReadToLong.
            return Marshal.ReadInt32(m_dataBuffer, offset);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un byte de 8 bits non signé
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected byte ReadToByte(int offset)
        {
            return Marshal.ReadByte(m_dataBuffer, offset);
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un Int32 signé
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected Int32 ReadToLong(int offset)
        {
            // Despite its name, this reads a 32-bit value, the same as ReadToInt.
            return Marshal.ReadInt32(m_dataBuffer, offset);
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un double signé 64bits 8 bytes
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected double ReadToDouble(int offset)
        {
            const int CstSz = 8;
            Int32 i;
            byte[] Buffer = new byte[CstSz];
            for (i = 0; i < CstSz; i++)
            {
                Buffer[i] = Marshal.ReadByte(m_dataBuffer, offset + i);
            }
            // BitConverter uses the byte order of the machine, which is little-endian on Windows
            // x86 and x64. The 8 bytes are read in buffer order.
            return BitConverter.ToDouble(Buffer, 0);
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct au byte 
        ///à l'offset spécifié du Buffer
        ///d'un enregistrement brut on renvoi un float signé 32bits 4 bytes
        /// </summary>
        /// <param name="offset"></param>
        /// <returns></returns>
        protected float ReadToFloat(int offset)
        {
            const int CstSz = 4;
            Int32 i;
            byte[] Buffer = new byte[CstSz];
            for (i = 0; i < CstSz; i++)
            {
                Buffer[i] = Marshal.ReadByte(m_dataBuffer, offset + i);
            }
            // As for doubles, the 4 bytes are decoded in the byte order of the machine.
            return BitConverter.ToSingle(Buffer, 0);
        }

        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct d'un 
        /// enregistrement brut on renvoi un tableau de byte renvoyé directement dans le buffer
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="offset"></param>
        /// <param name="sz"></param>
        protected void WriteFromByte(byte[] dest, int offset, int sz)
        {
            Int32 i;
            for (i = 0; i < sz; i++)
            {
                // The source array must hold at least sz bytes, and offset + sz must stay inside
                // the record buffer.
                Marshal.WriteByte(m_dataBuffer, offset + i, dest[i]);
            }
        }
        /// <summary>
        ///Interface pour accéder au buffer data Btrieve en direct  
        ///d'un enregistrement brut on écrit une chaine de caractères,
        ///complétée par des zéros
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        /// <param name="sz"></param>
        protected void WriteFromString(String source, int offset, int sz)
        {
            StringBuilder dest;
            Int32 i, size;
            // Leading and trailing spaces are removed before writing. The field is then filled to
            // exactly sz bytes. For example, " abc " with sz 5 writes 'a','b','c',0,0, and a
            // longer text is cut at sz bytes.
            source = source.Trim();
            dest = new StringBuilder(source);
            size = source.Length;
            for (i = 0; i < sz; i++)
            {
                if (i >= size)
                {
                    Marshal.WriteByte(m_dataBuffer, offset + i, 0);
                }
                else
                {
                    // Each char is narrowed to its low byte, so characters above 255 lose their
                    // high byte.
                    Marshal.WriteByte(m_dataBuffer, offset + i, (byte)dest[i]);
                }
            }
        }

        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un tableau de caractères 
        /// 16 bits(unicode) de 1 ou plusieurs bytes
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        /// <param name="sz"></param>
        protected void WriteFromTabChar(char[] source, int offset, int sz)
        {
            Int32 i;
            for (i = 0; i < sz; i++)
            {
                // Positions past the end of the array are filled with zeros, so exactly sz bytes
                // are always written.
                if (i < source.Length)
                {
                    Marshal.WriteByte(m_dataBuffer, offset + i, (byte)source[i]);
                }
                else
                {
                    Marshal.WriteByte(m_dataBuffer, offset + i, 0);
                }
            }
        }

        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on écrit un caractère
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromChar(byte source, int offset)
        {
            Marshal.WriteByte(m_dataBuffer, offset, source);
        }

        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un short  
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromShort(short source, int offset)
        {
            // This writes 2 bytes in machine byte order at offset.
            Marshal.WriteInt16(m_dataBuffer, offset, source);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un byte
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromByte(byte source, int offset)
        {
            Marshal.WriteByte(m_dataBuffer, offset, source);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un Int32
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromInt(int source, int offset)
        {
            Marshal.WriteInt32(m_dataBuffer, offset, source);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un Int32
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromLong(int source, int offset)
        {
            // This writes 4 bytes, the same as WriteFromInt.
            Marshal.WriteInt32(m_dataBuffer, offset, source);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct  
        /// d'un enregistrement brut on renvoi un double 64bits signé
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromDouble(double source, int offset)
        {
            Int32 i;
            // GetBytes gives 8 bytes in machine byte order, and they are written in that order at
            // offset.
            byte[] Buffer = BitConverter.GetBytes(source);
            for (i = 0; i < Buffer.Length; i++)
                Marshal.WriteByte(m_dataBuffer, offset + i, Buffer[i]);
        }
        /// <summary>
        /// Interface pour accéder au buffer data Btrieve en direct 
        /// d'un enregistrement brut on renvoi un float 32bits signé
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        protected void WriteFromFloat(float source, int offset)
        {
            Int32 i;
            byte[] Buffer = BitConverter.GetBytes(source);
            // The float takes 4 bytes starting at offset.
            for (i = 0; i < Buffer.Length; i++)
                Marshal.WriteByte(m_dataBuffer, offset + i, Buffer[i]);
        }
        protected static bool AddToTabByte(ref byte[] buffer, string val, int offset)
        {
            for (Int32 i = 0; i < val.Length; i++)
            {
                if (i + offset < buffer.Length)
                {
                    // Characters are written until the first one that falls outside the buffer.
                    // The bytes written before that stay in place when false is returned.
                    buffer[i + offset] = (byte)val[i];
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        protected static bool AddToTabByte(ref byte[] buffer, double val, int offset)
        {
            Int32 i;
            byte[] dest = BitConverter.GetBytes(val);
            for (i = 0; i < dest.Length; i++)
            {
                // With a 10-byte buffer and offset 8, a double writes 2 of its 8 bytes and then
                // returns false. The buffer is left partly written.
                if (i + offset < buffer.Length)
                {
                    buffer[i + offset] = dest[i];
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        protected static bool AddToTabByte(ref byte[] buffer, Int32 val, int offset)
        {
            int i;
            byte[] dest = BitConverter.GetBytes(val);
            for (i = 0; i < dest.Length; i++)
            {
                // An Int32 needs 4 bytes. With offset 6 in an 8-byte buffer, only 2 are written
                // before false is returned.
                if (i + offset < buffer.Length)
                {
                    buffer[i + offset] = dest[i];
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        protected static bool AddToTabByte(ref byte[] buffer, byte val, int offset)
        {
            // A single byte is only written when offset lies inside the buffer. Otherwise the
            // buffer is unchanged.
            if (offset < buffer.Length)
            {
                buffer[offset] = val;
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
