/*
 * Holds the settings of a standard lock: program name, table name, LockKey and a CanIgnore flag.
 * Each one is a plain property over a private field, with no checks or side effects. The
 * constructors fill the names and, optionally, the key. CanIgnore starts as true in every
 * constructor because of its field initializer, and the key stays unset unless the three-argument
 * constructor or the Key setter provides it.
 */
using ValvoNia.Base;

namespace NormeLin.Base.Lock
{
    public class LockStandard
    {
        public string ProgramName
        {
            get
            {
                return programName;
            }
            set
            {
                programName = value;
            }
        }

        public string TableName
        {
            get
            {
                return tableName;
            }
            set
            {
                tableName = value;
            }
        }

        public LockKey Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public bool CanIgnore
        {
            get
            {
                return canIgnore;
            }
            set
            {
                canIgnore = value;
            }
        }

        private string programName;

        private string tableName;

        private LockKey key;

        /// <summary>
        /// No constructor sets this value, so only the CanIgnore setter can make it false.
        /// </summary>
        private bool canIgnore = true;

        public LockStandard()
        {
        }

        public LockStandard(string programName, string tableName)
        {
            this.programName = programName;
            this.tableName = tableName;
        }

        public LockStandard(string programName, string tableName, LockKey key)
        {
            this.programName = programName;
            this.tableName = tableName;
            this.key = key;
        }
    }
}
