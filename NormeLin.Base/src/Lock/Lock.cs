/*
 * Holds one lock record: its id, program, table, key and type, plus an optional time, computer and
 * user. It is built either from a Lock_Row or from explicit values. All members are read-only
 * except the type. SetTypeLock changes the type only after LockFonction.SetTypeLock accepts the
 * change.
 */
using System;
using System.Runtime.CompilerServices;
using ValvoNia.Base.Extensions;
using NormeLin;

namespace NormeLin.Base.Lock
{
    public class Lock
    {
        private int _iLckID;
        private string _sPrg;
        private string _sTab;
        private LockKey _Key;
        private ValvoNia.Base.Enums.LockType _iLckType;
        /// <summary>
        /// Stays at default(DateTime), which is DateTime.MinValue, when no date is given; the
        /// Lock_Row constructor never sets it.
        /// </summary>
        private DateTime _DateTime;
        private string _sInformaticComputer;
        private string _sInformaticUser;

        public int ID
        {
            get
            {
                return _iLckID;
            }
        }
        public string Prg
        {
            get
            {
                return _sPrg;
            }
        }
        public string Table
        {
            get
            {
                return _sTab;
            }
        }
        public LockKey Key
        {
            get
            {
                return _Key;
            }
        }
        public ValvoNia.Base.Enums.LockType LockType
        {
            get
            {
                return _iLckType;
            }
        }

        public string User
        {
            get
            {
                return _sInformaticUser;
            }
        }
        public string Computer
        {
            get
            {
                return _sInformaticComputer;
            }
        }
        public DateTime DateTime
        {
            get
            {
                return _DateTime;
            }
        }

        #region Constructeurs
        /// <summary>
        /// Each column is read through ToString. Type and ID go through Convert.ToInt32, so text
        /// that is not an integer throws FormatException. The five key columns are combined by
        /// LockKey.Key. This constructor leaves DateTime, User and Computer at their defaults.
        /// </summary>
        public Lock(Lock_Row Row)
        {
            _sPrg = Row.LCK_PRG.ToString().Trim();
            _Key = LockKey.Key(Row.LCK_KEY_1.ToString(), Row.LCK_KEY_2.ToString(), Row.LCK_KEY_3.ToString(), Row.LCK_KEY_4.ToString(), Row.LCK_KEY_5.ToString());
            _iLckType = (ValvoNia.Base.Enums.LockType)Convert.ToInt32(Row.LCK_TYP.ToString().Trim());
            _iLckID = Convert.ToInt32(Row.LCK_ID.ToString().Trim());
            _sTab = Row.LCK_TBL.ToString().Trim();
        }

        /// <summary>
        /// Prg and Table are trimmed, and a null value stays null through the ?. operator; Key is
        /// stored as given.
        /// </summary>
        public Lock(string Prg, string Table, LockKey Key, ValvoNia.Base.Enums.LockType Type, int ID, DateTime? dateTime=null, string computer = null, string user = null)
        {
            _sPrg = Prg?.Trim();
            _sTab = Table?.Trim();
            _Key = Key;
            _iLckType = Type;
            _iLckID = ID;
            if (!(dateTime is null))
                _DateTime = (DateTime) dateTime;
            _sInformaticComputer = computer;
            _sInformaticUser = user;
        }
        #endregion

        
        #region méthodes
        /// <summary>
        /// Returns the result of LockFonction.SetTypeLock. The cached type is replaced only when
        /// that call returns true, so after false this object keeps its previous type.
        /// </summary>
        public bool SetTypeLock(ValvoNia.Base.Enums.LockType Type)
        {
            if (LockFonction.SetTypeLock(this, Type))
            {
                _iLckType = Type;
                return true;
            }
            else { return false; }
        }
        #endregion


    }
}
