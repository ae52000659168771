/*
 * Keeps the record locks that one program holds on one table for the current user, and leaves
 * acquiring and releasing them to LockFonction and Lock_Factory. Locks taken by Add and
 * suppression locks recorded by the CanDelete methods share one list, which Remove,
 * RemoveLockSuppression, Clear and SetTypeLock work on. Add also exposes the lock it just took as
 * CurrentLock until the next Add or CancelCurrentLock. Visualisation locks are kept apart:
 * SetLockVisualisation fills five per-level fields that the list operations never touch, and
 * DeleteLockVisualisation releases them by program name.
 */
using System;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Base.Lock
{
    public class LockManager
    {
        /// <summary>
        /// Held locks in the order they were taken. Clear and RemoveLockSuppression walk it
        /// backwards so RemoveAt never shifts an entry that has not been visited yet.
        /// </summary>
        private List<Lock> m_Locks;
        private string m_User;
        private string m_ProgramName;
        private string m_TableName;
        /// <summary>
        /// Written directly as the out argument of AddVerrou, then reset to null when that call
        /// does not return LockOk.
        /// </summary>
        private Lock m_CurrentLock;
        private Lock m_ContractLock;
        private Lock m_PhaseLock;
        private Lock m_DrawingLock;
        private Lock m_AssemblyLock;
        private Lock m_PartLock;

        public Lock CurrentLock
        {
            get { return m_CurrentLock; }
        }

        public Lock ContractLock
        {
            get { return m_ContractLock; }
        }
        public Lock ProjectLock
        {
            get { return m_PhaseLock; }
        }
        public Lock DrawingLock
        {
            get { return m_DrawingLock; }
        }
        public Lock AssemblyLock
        {
            get { return m_AssemblyLock; }
        }
        public Lock PartLock
        {
            get { return m_PartLock; }
        }

        /// <summary>
        /// Starts true and is passed unchanged to every AddVerrou call; changing it affects only
        /// later Add calls.
        /// </summary>
        private bool m_CanIgnore = true;
        public bool CanIgnore
        {
            get { return m_CanIgnore; }
            set { m_CanIgnore = value; }
        }

        public LockManager(string programName, string tableName)
        {
            this.m_Locks = new List<Lock>();
            // The login is captured once here and used only by Remove, so a manager keeps acting
            // for the user who created it.
            this.m_User = CurrentUser.Login;
            this.m_TableName = tableName;
            this.m_ProgramName = programName;
        }

        public bool Add(LockKey key, LockType type)
        {
            // Only a LockOk result counts as success; any other Verrou value leaves the list
            // unchanged and clears CurrentLock.
            if (LockFonction.AddVerrou(type, m_ProgramName, m_TableName, key, m_CanIgnore, out m_CurrentLock) == Verrou.LockOk)
            {
                this.m_Locks.Add(m_CurrentLock);
                return true;
            }
            this.m_CurrentLock = null;
            return false;
        }
        /// <summary>
        /// Always takes an Object-type lock and discards the reported state.
        /// </summary>
        public bool Add(LockKey key)
        {
            LockState state;
            return this.Add(key, out state);
        }
        public bool Add(LockKey key, out LockState state)
        {
            Verrou verrou = LockFonction.AddVerrou(LockType.Object, m_ProgramName, m_TableName, key, m_CanIgnore, out m_CurrentLock);

            // Read straight after AddVerrou so that it describes this attempt, whether it
            // succeeded or not.
            state = LockFonction.State;

            if (verrou == Verrou.LockOk)
            {
                this.m_Locks.Add(m_CurrentLock);
                return true;
            }
            this.m_CurrentLock = null;
            return false;
        }

        /// <summary>
        /// Undoes only the most recent successful Add, releasing it by ID. A second call returns
        /// false because CurrentLock is then null.
        /// </summary>
        public bool CancelCurrentLock()
        {
            if (m_CurrentLock != null)
            {
                LockFonction.DelVerrou(this.m_CurrentLock.ID);

                this.m_Locks.Remove(this.m_CurrentLock);
                this.m_CurrentLock = null;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches with LockKey value equality and removes only the first match. The release goes
        /// through program, table, user and key rather than the Lock object, and CurrentLock is
        /// left unchanged even if it is the lock removed.
        /// </summary>
        public bool Remove(LockKey key)
        {
            for (int i = 0; i < this.m_Locks.Count; i++)
            {
                if (this.m_Locks[i].Key == key)
                {
                    LockFonction.DelVerrou(this.m_ProgramName, this.m_TableName, m_User, key);
                    this.m_Locks.RemoveAt(i);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Releases every Suppression lock and reports whether the list is now empty. For example,
        /// with one Object lock and one Suppression lock, the Suppression lock is released and the
        /// result is false.
        /// </summary>
        public bool RemoveLockSuppression()
        {
            for (int i = this.m_Locks.Count - 1; i >= 0; i--)
            {
                if (this.m_Locks[i].LockType == LockType.Suppression)
                {
                    LockFonction.DelVerrou(this.m_Locks[i]);
                    this.m_Locks.RemoveAt(i);
                }
            }

            return this.m_Locks.Count == 0;
        }

        /// <summary>
        /// Releases and drops every held lock and returns true once the list is empty.
        /// Visualisation locks are not in this list and stay held.
        /// </summary>
        public bool Clear()
        {
            for (int i = this.m_Locks.Count - 1; i >= 0; i--)
            {
                LockFonction.DelVerrou(this.m_Locks[i]);
                this.m_Locks.RemoveAt(i);
            }

            return this.m_Locks.Count == 0;
        }

        /// <summary>
        /// Tries every lock even after one fails, so the result is false if any lock refused the
        /// new type. An exception stops the loop, leaving the lower-index locks unchanged, and also
        /// gives false.
        /// </summary>
        public bool SetTypeLock(LockType type)
        {
            bool ok = true;

            try
            {
                for (int i = this.m_Locks.Count - 1; i >= 0; i--)
                {
                    if (!this.m_Locks[i].SetTypeLock(type))
                    {
                        ok = false;
                    }
                }

                return ok;
            }
            catch
            {
                return false;
            }
        }

        public bool CanDeleteContractElement(Level level, int cntId, int comId, int dwgId, int assId, int pceId)
        {
            LockKey key;
            int blockId = -1;

            // When deletion is allowed, blockId identifies the block that LockFonction reserved,
            // and it becomes part of the recorded Lock.
            if (LockFonction.CanDeleteContractElement(level, this.m_ProgramName, cntId, comId, dwgId, assId, pceId, out blockId))
            {
                // The key holds the five ids as decimal strings, so ids 12, 3, 0, 0, 0 give parts
                // "12", "3", "0", "0", "0". RemoveLockSuppression or Clear can release this lock
                // later.
                key = LockKey.Key(cntId.ToString(), comId.ToString(), dwgId.ToString(), assId.ToString(), pceId.ToString());

                // Recorded directly rather than through AddVerrou, so CurrentLock is unchanged and
                // CancelCurrentLock cannot undo it.
                this.m_Locks.Add(new Lock(this.m_ProgramName, this.m_TableName, key, LockType.Suppression, blockId));

                return true;
            }

            return false;
        }
        public bool CanDeletePhaseElement(Level level, int id)
        {
            LockKey key;
            int blockId = -1;

            if (LockFonction.CanDeletePhaseElement(level, this.m_ProgramName, id, out blockId))
            {
                // Only the first key part carries the id; the other four default to empty strings.
                key = LockKey.Key(id.ToString());

                this.m_Locks.Add(new Lock(this.m_ProgramName, this.m_TableName, key, LockType.Suppression, blockId));

                return true;
            }

            return false;
        }

        /// <summary>
        /// A pure check: nothing is locked or recorded, whatever the result.
        /// </summary>
        public bool CanInsertContractElement(Level level, int cntId, int comId, int dwgId, int assId)
        {
            return LockFonction.CanInsertContractElement(level, cntId, comId, dwgId, assId);
        }

        public bool SetLockVisualisation
        (
            Level level,
            int level1,
            int level2,
            int level3,
            int level4,
            int level5,
            TopLevel topLevel
        )
        {
            // This check sits outside the try block, so an unsupported top level reaches the
            // caller as an exception instead of a false result.
            if (topLevel != TopLevel.Contract && topLevel != TopLevel.ProjectBudgetRessource)
                throw new Exception(CoreTexts.ripEtProjetSeulement);

            try
            {
                int blockIdLevel1 = -1;
                int blockIdLevel2 = -1;
                int blockIdLevel3 = -1;
                int blockIdLevel4 = -1;
                int blockIdLevel5 = -1;
                // The first two labels are shared by both top levels. For a contract, the fourth
                // and fifth levels reuse these same two labels.
                string textLevel1 = CoreTexts.RésérvéContratValidéLabelCntDwg;
                string textLevel2 = CoreTexts.RésérvérContratValidéAssacc;
                string textLevel3 = null;
                string textLevel4 = null;
                string textLevel5 = null;
                bool ok = false;

                if (topLevel == TopLevel.Contract)
                {
                    textLevel3 = CoreTexts.RésérvérContratValidéPce;
                    textLevel4 = CoreTexts.RésérvéContratValidéLabelCntDwg;
                    textLevel5 = CoreTexts.RésérvérContratValidéAssacc;

                    ok = Lock_Factory.SetContractLockVisualisation(
                                    level,
                                    m_ProgramName,
                                    level1,
                                    level2,
                                    level3,
                                    level4,
                                    level5,
                                    out blockIdLevel1,
                                    out blockIdLevel2,
                                    out blockIdLevel3,
                                    out blockIdLevel4,
                                    out blockIdLevel5
                                );
                }
                else if (topLevel == TopLevel.ProjectBudgetRessource)
                {
                    textLevel3 = CoreTexts.RésérvérPhaseValidéBudgétPhase;
                    textLevel4 = CoreTexts.RésérvérPhaseValidéRessource;
                    textLevel5 = CoreTexts.RésérvérPhaseValidéBudgèt;

                    ok = Lock_Factory.SetPhaseLockVisualisation(
                                    level,
                                    m_ProgramName,
                                    level1,
                                    level2,
                                    level3,
                                    level4,
                                    level5,
                                    out blockIdLevel1,
                                    out blockIdLevel2,
                                    out blockIdLevel3,
                                    out blockIdLevel4,
                                    out blockIdLevel5
                                );
                }

                // On refusal the user gets a warning through OnActionAsking, and the five level
                // fields keep whatever an earlier call stored.
                if (!ok)
                {
                    LockFonction.OnActionAsking(new LockActionAskingEventArgs(LockMessageType.Warning, LockMessageAction.Ok, LockFonction.GetLockTradText(LockMessageBoxText.EnregistrementEnSuppression)));
                    return false;
                }

                // The factory reports -1 for a level with no block, and that level's field then
                // becomes null. The key of each lock holds only its own level id.
                if (blockIdLevel1 != -1)
                {
                    // The label text is passed in the position where the other Lock constructions
                    // pass the table name.
                    m_ContractLock = new Lock(this.m_ProgramName, textLevel1, LockKey.Key(level1.ToString()), LockType.Visualisation, blockIdLevel1);
                }
                else
                {
                    m_ContractLock = null;
                }

                if (blockIdLevel2 != -1)
                {
                    m_PhaseLock = new Lock(this.m_ProgramName, textLevel2, LockKey.Key(level2.ToString()), LockType.Visualisation, blockIdLevel2);
                }
                else
                {
                    m_PhaseLock = null;
                }

                if (blockIdLevel3 != -1)
                {
                    m_DrawingLock = new Lock(this.m_ProgramName, textLevel3, LockKey.Key(level3.ToString()), LockType.Visualisation, blockIdLevel3);
                }
                else
                {
                    m_DrawingLock = null;
                }

                if (blockIdLevel4 != -1)
                {
                    m_AssemblyLock = new Lock(this.m_ProgramName, textLevel4, LockKey.Key(level4.ToString()), LockType.Visualisation, blockIdLevel4);
                }
                else
                {
                    m_AssemblyLock = null;
                }

                if (blockIdLevel5 != -1)
                {
                    m_PartLock = new Lock(this.m_ProgramName, textLevel5, LockKey.Key(level5.ToString()), LockType.Visualisation, blockIdLevel5);
                }
                else
                {
                    m_PartLock = null;
                }

                return true;
            }
            catch
            {
                // Any exception from the factory calls or Lock construction gives false. Fields
                // already assigned before the failure keep their new values.
                return false;
            }
        }
        /// <summary>
        /// Releases visualisation locks by program name alone. The five level properties are not
        /// reset, so they go on returning the last locks set.
        /// </summary>
        public bool DeleteLockVisualisation()
        {
            return Lock_Factory.DeleteLockVisualisation(this.m_ProgramName);
        }
    }
}
