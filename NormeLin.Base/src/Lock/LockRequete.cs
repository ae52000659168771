/*
 * Represents one request to lock rows of a table, named by exactly one source: a list of integer
 * ids, a list of SqlDataRecord rows, or a query string with a key count. Each constructor stores
 * that source and a fresh Guid, which every later Lock_Factory call uses to refer to this request.
 * Add registers the request with Lock_Factory.AddLockRequete and then calls
 * Lock_Factory.AutoAddLock. On failure, Add builds a translated message and either shows it or
 * throws it. The isSet flag sets the call order: Add is allowed only while isSet is false, and
 * Delete and SetLockType only while it is true.
 */
using System;
using System.Collections.Generic;
using Microsoft.SqlServer.Server;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Lock
{
    public partial class LockRequete
    {
        /// <summary>
        /// Holds the type last applied by Add or by a successful SetLockType.
        /// </summary>
        public LockType Lock_Type => lockType;

        private string tableName;

        private string programName;

        private LockType lockType;

        private bool isSet;

        /// <summary>
        /// Each constructor replaces Empty with a new Guid; the four-argument constructor does so
        /// through the query constructor it chains to.
        /// </summary>
        private Guid guid = Guid.Empty;

        private string query;

        private List<SqlDataRecord> sqlDataRecords;

        private IEnumerable<int> ids;

        /// <summary>
        /// Stays 1 unless the four-argument constructor sets it, and is passed to Lock_Factory only
        /// on the query path.
        /// </summary>
        private int keyCount = 1;

        public bool IsSet => isSet;

        public Guid Guid => guid;

        public LockRequete(string tableName, IEnumerable<int> idList, string programName)
        {
            if (idList == null)
            {
                throw new ArgumentNullException("Impossible d'affecter une valeur null à la liste des identifiants.");
            }

            guid = Guid.NewGuid();
            ids = idList;
            isSet = false;
            this.tableName = tableName;
            this.programName = programName;
        }

        public LockRequete(string tableName, List<SqlDataRecord> sqlDataRecordList, string programName)
        {
            if (sqlDataRecordList == null)
            {
                throw new ArgumentNullException("Impossible d'affecter une valeur null à la liste des sqlDataRecord.");
            }

            guid = Guid.NewGuid();
            sqlDataRecords = sqlDataRecordList;
            isSet = false;
            this.tableName = tableName;
            this.programName = programName;
        }

        public LockRequete(string tableName, string query, string programName)
        {
            if (query == null)
            {
                throw new ArgumentNullException("Impossible d'affecter une valeur null à la query");
            }

            guid = Guid.NewGuid();
            this.query = query;
            isSet = false;
            this.tableName = tableName;
            this.programName = programName;
        }

        /// <summary>
        /// Runs the query constructor first, including its null check and Guid, then overrides
        /// keyCount.
        /// </summary>
        public LockRequete(string tableName, string request, string prg, int nbKey) : this(tableName, request, prg)
        {
            keyCount = nbKey;
        }

        public bool Add(bool showMessage = true)
        {
            return this.Add(LockType.None, showMessage);
        }

        public bool Add(LockType lockRequeteType, bool showMessage = true)
        {
            bool flag = false;

            // Add can run again once Delete has cleared isSet.
            if (isSet)
            {
                throw new InvalidOperationException("La requête ne peut pas être verrouillée, elle a déjà été verrouillée.");
            }

            if (lockRequeteType == LockType.Unlock)
            {
                throw new ArgumentOutOfRangeException("L'argument LockRequeteType peut être None ou Write");
            }

            // The state is recorded before any factory call, so the Delete call further down
            // passes its own isSet check.
            lockType = lockRequeteType;

            isSet = true;
            flag = true;

            // A blank or whitespace-only table name skips every factory call and goes straight to
            // the failure message, with no item, so the message type is Error.
            if (tableName.Trim() == string.Empty)
            {
                flag = false;
            }

            int num;

            if (flag)
            {
                // The chain tests query, then the records, then the ids. Each constructor sets
                // only one of them, so at most one branch can apply.
                num = ((query == null) ? 1 : 0);

                if (num == 0)
                {
                    if (!Lock_Factory.AddLockRequete(tableName, query, programName, keyCount, lockRequeteType, guid))
                    {
                        flag = false;
                    }
                }
                else
                {
                    num = ((sqlDataRecords == null) ? 1 : 0);

                    if (num == 0)
                    {
                        if (!Lock_Factory.AddLockRequete(tableName, sqlDataRecords, programName, lockRequeteType, guid))
                        {
                            flag = false;
                        }
                    }
                    else
                    {
                        num = ((ids == null) ? 1 : 0);

                        if (num == 0)
                        {
                            if (!Lock_Factory.AddLockRequete(tableName, ids, programName, lockRequeteType, guid))
                            {
                                flag = false;
                            }
                        }
                        else
                        {
                            // Reached only if all three sources are null, which no constructor
                            // allows.
                            throw new InvalidOperationException();
                        }
                    }
                }
            }

            NormeLin.Base.Lock.Lock item = null;

            if (flag)
            {
                // On failure, Delete withdraws the request that was just registered. The item
                // returned here can still describe the existing lock for the message below.
                num = ((Lock_Factory.AutoAddLock(tableName, out item)) ? 1 : 0);

                if (num == 0)
                {
                    flag = false;
                    Delete();
                }
            }

            // The message starts with the translated text and a period. When an item exists, it
            // adds lines for the user (trimmed) and the computer (trimmed) if they are not empty,
            // and for the date if it is later than DateTime.MinValue. The type then becomes
            // Warning instead of Error.
            if (!flag)
            {
                LockMessageType messageType = LockMessageType.Error;
                string str = LockFonction.GetLockTradText(LockMessageBoxText.EnregistrementVerrouille) + ".";

                if (item != null)
                {
                    num = ((string.IsNullOrEmpty(item.User) ? 1 : 0));

                    if (num == 0)
                    {
                        str = str + Traduction.TradWord("Utilisateur") + " : " + item.User.Trim() + "\n";
                    }

                    if (item.DateTime > DateTime.MinValue)
                    {
                        str = str + Traduction.TradWord("Date") + " : " + item.DateTime + "\n";
                    }

                    num = ((string.IsNullOrEmpty(item.Computer) ? 1 : 0));

                    if (num == 0)
                    {
                        str = str + Traduction.TradWord("Ordinateur") + " : " + item.Computer.Trim() + "\n";
                    }

                    messageType = LockMessageType.Warning;
                }

                // With showMessage false, a failure throws an exception carrying the text, so Add
                // returns false only when showMessage is true.
                if (showMessage)
                {
                    LockFonction.OnActionAsking(new LockActionAskingEventArgs(messageType, LockMessageAction.Ok, str));
                }
                else
                {
                    throw new Exception(str);
                }
            }

            return flag;
        }

        /// <summary>
        /// Throws unless Add has set isSet. If Lock_Factory reports a failure, this throws and
        /// isSet stays true.
        /// </summary>
        public void Delete()
        {
            if (!isSet)
            {
                throw new Exception("Impossible de supprimer le verrou sur la requête, elle n'est pas verrouillée.");
            }

            if (!Lock_Factory.DeleteLockRequete(guid))
            {
                throw new Exception("Impossible de supprimer le verrou sur la requête, un problème est survenue !");
            }

            isSet = false;
        }

        /// <summary>
        /// Only None or Write may be chosen, and only a value that differs from the current type.
        /// </summary>
        public bool SetLockType(LockType LockRequeteType)
        {
            if (!isSet)
            {
                throw new InvalidOperationException("Il faut appeller d'abord Add");
            }

            if (LockRequeteType == LockType.Unlock)
            {
                throw new ArgumentOutOfRangeException("L'argument LockRequeteType peut être None ou Write");
            }

            if (LockRequeteType == lockType)
            {
                throw new ArgumentException("L'argument LockType est déjà avec cette valeur");
            }

            if (Lock_Factory.SetLockRequeteType(guid, LockRequeteType))
            {
                // The local lockType changes only if both the factory update and AutoAddLock
                // succeed.
                if (Lock_Factory.AutoAddLock(tableName))
                {
                    lockType = LockRequeteType;
                    return true;
                }

                // Restores the previous type at the factory. The result of this call is not
                // checked, and false is returned either way.
                Lock_Factory.SetLockRequeteType(guid, lockType);
                return false;
            }

            return false;
        }
    }
}
