/*
 * Manages record locks kept as rows of a lock table reached through Lock_Factory. AddVerrou reads
 * the rows that concern a table, classifies them with AddLockAllowed, and then either writes a
 * lock row built by AddLock or asks the user through a handler. Prompts go to the caller's handler
 * or to OnActionAsking, which answers Cancel when no ActionAsking subscriber exists, so without a
 * subscriber conflicts end in refusal. The deletion checks raise a lock to Block first and then
 * look for locked children, undoing that lock and prompting when others work below it. The event
 * delegate and the last computed lock state are static, so every caller and thread shares them.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Filter;
using NormeLin.Base.Messagerie;
using System;
using System.Data;
using System.Threading;
using static ValvoNia.Base.Traduction;

#region class LockFonction
namespace NormeLin.Base.Lock
{
    #region class LockFonction
    /// <summary>statique class</summary>
    public static class LockFonction
    {
        #region members
        /// <summary>
        /// Written by each pass of the main AddVerrou loop, before that pass decides anything, and
        /// exposed through State. One value is shared by all callers, so after concurrent calls it
        /// reflects whichever call ran last.
        /// </summary>
        private static ValvoNia.Base.Enums.LockState _lockState;
        /// <summary>
        /// Backing delegate for ActionAsking. OnActionAsking reads it, and the add and remove
        /// accessors below replace it without taking a lock.
        /// </summary>
        private static LockActionAskingEventHandler _actionAsk;
        #endregion

        #region events
        /// <summary>
        /// Add and remove run lock-free. Each loop builds the new delegate from the value it last
        /// read and writes it only if _actionAsk still holds that value; otherwise it rebuilds from
        /// the fresher value, so two threads subscribing at once both end up in the list.
        /// </summary>
        public static event LockActionAskingEventHandler ActionAsking
        {
            add
            {
                LockActionAskingEventHandler lockActionAskingEventHandler;
                LockActionAskingEventHandler tmpLockActionAskingEventHandler = _actionAsk;
                do
                {
                    lockActionAskingEventHandler = tmpLockActionAskingEventHandler;
                    LockActionAskingEventHandler temp = (LockActionAskingEventHandler)Delegate.Combine(lockActionAskingEventHandler, value);
                    // CompareExchange returns the value it found. The loop ends only when that
                    // equals the value the combine was based on, meaning the write took place.
                    tmpLockActionAskingEventHandler = Interlocked.CompareExchange(ref _actionAsk, temp, lockActionAskingEventHandler);
                }
                while (tmpLockActionAskingEventHandler != lockActionAskingEventHandler);
            }
            remove
            {
                LockActionAskingEventHandler lockActionAskingEventHandler;
                LockActionAskingEventHandler tmpLockActionAskingEventHandler = _actionAsk;
                do
                {
                    lockActionAskingEventHandler = tmpLockActionAskingEventHandler;
                    // Removing a handler that was never added leaves the delegate unchanged, so
                    // the exchange succeeds and the loop ends after one pass.
                    LockActionAskingEventHandler temp = (LockActionAskingEventHandler)Delegate.Remove(lockActionAskingEventHandler, value);
                    tmpLockActionAskingEventHandler = Interlocked.CompareExchange(ref _actionAsk, temp, lockActionAskingEventHandler);
                }
                while (tmpLockActionAskingEventHandler != lockActionAskingEventHandler);
            }
        }
        #endregion

        #region propriété
        /// <summary>
        /// Holds the classification from the most recent AddVerrou pass, for example Visualization
        /// after a pass that found a viewing lock. It is not updated by the deletion, visualisation
        /// or type-change methods.
        /// </summary>
        public static ValvoNia.Base.Enums.LockState State { get { return _lockState; } }
        #endregion

        #region AddVerrou
        /// <summary>
        /// Ajouter un verrouillage d'un enregistrement (par exemple la modification d'un ouvrage dans la fenêtre de gestion des ouvrages).
        /// </summary>
        /// <param name="type">Type du verrou.</param>
        /// <param name="programName">Nom du programme ou de la fenêtre pour identifier le verrou.</param>
        /// <param name="tableName">Table SQL dans laquelle est enregistré les verrouillages.</param>
        /// <param name="key">Clé primaire maximum 5 clés.</param>
        /// <param name="ignore">Bypass visualisation message utilisateur si un verrou est posé.</param>
        /// <param name="lockSet">Objet Lock.</param>
        /// <param name="actionAsking">Link to acquisition handler.</param>
        /// <param name="cnxObject">Connexion PLM par défaut.</param>
        /// <param name="machineId">Id machine hôte.</param>
        /// <returns></returns>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(LockType type, string programName, string tableName, LockKey key, bool ignore, out Lock lockSet, LockActionAskingEventHandler actionAsking = null
            , ConnectionFlavorBase cnxObject = null, string machineId = null)
        {
            // The switch below reads the key values from this copy on every pass. For a key of
            // 10,20,30,40,50 on OUV_SSS, each pass rebuilds key from "20"; reading the already
            // narrowed key on a retry would lose that value.
            var l_LocKey = key.Clone(); // localisation des données de la clé si key est changé par le traitement

            // Every exit from this loop is a return. Retry, and any answer other than Cancel to
            // the visualization prompt, start the whole check again, including re-reading the
            // lock table.
            while (true)
            {
                Lock_Table lockTable = null;
                Lock_Row lockRow = null;
                Lock_Row rowLock = null;
                string strMessage = null;

                // The trimmed names are what the switch matches and what AddLock stores, so " AST"
                // is handled like "AST".
                programName = programName.Trim();
                tableName = tableName.Trim();
                lockSet = null;

                // These five tables share one lookup that takes all five key parts, and the lock
                // is then stored and compared on the single part that belongs to the table. Any
                // other table name is read whole by name and keeps the caller's full key.
                switch (tableName)
                {
                    case "OUV_PCE":
                    case "OUV_SSS":
                    case "CDE_PCE":
                    case "CDE_SSS":
                    case "AST":
                        lockTable = Lock_Factory.GetByTblForGestionAffaire(tableName, l_LocKey.Key1, l_LocKey.Key2, l_LocKey.Key3, l_LocKey.Key4, l_LocKey.Key5, cnxObject);
                        if (tableName == "OUV_PCE")
                            key = LockKey.Key(l_LocKey.Key1);
                        else if (tableName == "OUV_SSS")
                            key = LockKey.Key(l_LocKey.Key2);
                        else if (tableName == "CDE_PCE")
                            key = LockKey.Key(l_LocKey.Key3);
                        else if (tableName == "CDE_SSS")
                            key = LockKey.Key(l_LocKey.Key4);
                        else if (tableName == "AST")
                            key = LockKey.Key(l_LocKey.Key5);
                        break;
                    default:
                        lockTable = Lock_Factory.GetByTbl(tableName, cnxObject);
                        break;
                }

                // A null lock table is reported as ErrorLocked, so the caller cannot tell a failed
                // read from a real conflict.
                if (lockTable == null) return Verrou.ErrorLocked;

                // rowLock comes back pointing at the row that decided the state, or null for
                // NoLock. The branches below and the message text rely on it.
                _lockState = AddLockAllowed(lockTable, tableName, key, out rowLock);

                // The current login already holds this lock from this machine. The existing row is
                // reused with the requested type instead of adding a second row, and the Lock
                // wraps that row.
                if (_lockState == LockState.LockedOnPrgFromWorkingSession)// verrou déjà posé par l'utilisateur en cours sur ce poste
                {
                    rowLock.LCK_TYP = (int)type;
                    Lock_Factory.Save(lockTable, cnxObject);
                    lockSet = new Lock(rowLock); //creation du verrou
                    return Verrou.LockOk;
                }

                // A free record, or a record only being viewed when this caller does not ask for
                // Block, gets a fresh row of the requested type. The row is built detached and
                // only joins the table through NewRow before Save writes it.
                if (_lockState == LockState.NoLock || (_lockState == LockState.Visualization && type != LockType.Block))
                {
                    lockRow = AddLock(lockTable, tableName, programName, key, type, cnxObject, machineId);

                    lockTable.NewRow(lockRow);
                    Lock_Factory.Save(lockTable, cnxObject);

                    lockSet = new Lock(lockRow); //creation du verrou

                    return Verrou.LockOk;
                }

                // A Block request on a record someone is viewing asks the user to retry or cancel.
                // Cancel still saves the table before failing. Any other answer re-reads the lock
                // table from the start.
                if (_lockState == LockState.Visualization && type == LockType.Block)
                {
                    if (VerrouCheckingMessage() == LockMessageResult.Cancel)
                    {
                        Lock_Factory.Save(lockTable, cnxObject);
                        return Verrou.ErrorLocked;
                    }

                    continue; // repeter depuis le debut de la boucle
                }

                // Reached for Locked, VerrouInterdit and Allowed. rowLock is the conflicting row,
                // and its login, date and machine are listed one per line, each only when its text
                // is not empty.
                strMessage = "";
                strMessage += TradWord("Verrou") + "\r";
                if (!string.IsNullOrEmpty(rowLock.USR_LOG.ToString()))
                    strMessage += TradWord("Utilisateur") + ": " + rowLock.USR_LOG.ToString().Trim() + "\r";
                if (!string.IsNullOrEmpty(rowLock.LCK_DTE.ToString()))
                    strMessage += TradWord("Date") + ": " + rowLock.LCK_DTE.ToString() + "\r";
                if (!string.IsNullOrEmpty(rowLock.LCK_COMPUTER.ToString()))
                    strMessage += TradWord("Poste") + ": " + rowLock.LCK_COMPUTER.ToString().Trim() + "\r";

                // The prompt offers abort or ignore only when the request is not Block and ignore
                // is true. A Block request, or ignore false, offers a plain acknowledgement, which
                // the check below counts as a refusal.
                var accepted = LockMessageAction.AbortIgnore;
                if (type == LockType.Block || !ignore)
                    accepted = LockMessageAction.Ok;

                // A handler passed to this call replaces the ActionAsking subscribers for this
                // prompt, so only one of the two is asked. Either one writes its answer into
                // arg.Result.
                var arg = new LockActionAskingEventArgs(LockMessageType.Warning, accepted, strMessage);
                if (actionAsking != null)
                    actionAsking.Invoke(null, arg);
                else
                    OnActionAsking(arg);
                LockMessageResult res = arg.Result;
                // Every answer other than Ignore or Retry is treated as a refusal, including None
                // and an acknowledgement. With no handler at all, OnActionAsking sets Cancel, so
                // the call fails.
                if (res != LockMessageResult.Ignore && res != LockMessageResult.Retry)
                {
                    //abort 
                    Lock_Factory.Save(lockTable, cnxObject);
                    return Verrou.ErrorLocked;
                }

                // Ignore places a read-only visualization lock. AddLock gets the caller's
                // connection, or ConnexionManager.PlmMain when none was passed.
                if (res == LockMessageResult.Ignore)
                {
                    lockRow = AddLock(lockTable, tableName, programName, key, LockType.Visualization, cnxObject, machineId);

                    lockTable.NewRow(lockRow);
                    Lock_Factory.Save(lockTable, cnxObject);

                    //creation du verrou
                    lockSet = new Lock(lockRow); //creation du verrou                                       
                    // The caller now holds a read-only visualization lock instead of the requested
                    // type. Callers that compare against LockOk treat this result as a failure.
                    return Verrou.LockVisualisationOk;
                }
                //sinon repeter le contrôle depuis le début
            }
        }

        #region with same signature but different optional parameter order
        /// <summary>
        /// Passes ignore as true, no handler and no connection. An ignorable prompt therefore goes
        /// to the ActionAsking subscribers, and the default connection is used.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(LockType type, string programName, string tableName, LockKey key, out Lock lockSet)
        {
            return AddVerrou(type, programName, tableName, key, true, out lockSet, null, null, null);
        }
        #endregion
        #region with same signature but different optional parameter order
        /// <summary>
        /// Defaults to a Modification lock. The remaining AddVerrou overloads without a LockType
        /// argument follow the same default.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName, LockKey key, out Lock lockSet)
        {
            // enregistrement d'un verrou bloquant
            return AddVerrou(LockType.Modification, programName, tableName, key, out lockSet);
        }
        #endregion
        #region with same signature but different optional parameter order
        /// <summary>
        /// The Lock created here is discarded, so a caller of this overload can release the lock
        /// later only through a DelVerrou overload that looks the row up by program, table and key.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName, string key1)
        {
            Lock myLock = null;
            // enregistrement d'un verrou bloquant
            return AddVerrou(LockType.Modification, programName, tableName, LockKey.Key(key1), out myLock);
        }
        #endregion
        #region with same signature but different optional parameter order
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName, LockKey key)
        {
            Lock myLock = null;
            return AddVerrou(LockType.Modification, programName, tableName, key, out myLock);
        }
        #endregion
        #region with same signature but different optional parameter order
        /// <summary>
        /// LockKey.Key() with no values gives a key without parts, which targets the whole table
        /// instead of a single record.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName, out Lock lockSet)
        {
            return AddVerrou(LockType.Modification, programName, tableName, LockKey.Key(), out lockSet);
        }
        #endregion
        #region with same signature but different optional parameter order
        /// <summary>
        /// Chains through the LockType overload below, which creates the same keyless key.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName)
        {
            return AddVerrou(LockType.Modification, programName, tableName);
        }
        #endregion
        #region with same signature but different optional parameter order
        public static ValvoNia.Base.Enums.Verrou AddVerrou(LockType type, string programName, string tableName)
        {
            Lock myLock = null;
            return AddVerrou(type, programName, tableName, LockKey.Key(), out myLock);
        }
        #endregion
        #region with same signature but different optional parameter order
        /// <summary>
        /// Unlike the other short overloads, this one forwards a per-call handler that answers the
        /// conflict prompt in place of the ActionAsking subscribers.
        /// </summary>
        public static ValvoNia.Base.Enums.Verrou AddVerrou(string programName, string tableName, string key1, LockActionAskingEventHandler actionAsking = null)
        {
            Lock myLock = null;
            return AddVerrou(LockType.Modification, programName, tableName, LockKey.Key(key1), true, out myLock, actionAsking);
        }
        #endregion

        #endregion

        #region DelLock DelAllLock
        /// <summary>
        /// Deletion by machine name is entirely delegated to Lock_Factory, and its result is
        /// returned unchanged.
        /// </summary>
        public static bool DelVerrou(string computerName)
        {
            return Lock_Factory.DeleteAllLockForComputer(computerName);
        }

        /// <summary>
        /// Removes the lock row with this id, if it exists. Save runs only when a row was found and
        /// marked; a missing id returns false without writing anything.
        /// </summary>
        public static bool DelVerrou(int id, ConnectionFlavorBase cnxObject = null)
        {
            Lock_Row rowLock;
            Lock_Table lockTable = Lock_Factory.GetById(id, cnxObject);

            rowLock = lockTable.GetFirst();
            if (rowLock != null)
            {
                rowLock.bDelete();
                Lock_Factory.Save(lockTable, cnxObject);
                return true;
            }
            return false;
        }

        /// <summary>
        /// suppression d'un verrou pour l'utiilisateur en cours
        /// </summary>
        /// <param name="lockSet">L'objet Lock d'un enregistrement verrouillé</param>
        /// <returns>success</returns>
        public static bool DelVerrou(Lock lockSet)
        {
            if (lockSet != null)
            {
                // Passes null so that Lock_Factory picks its own connection for the lookup and the
                // save.
                bool success = DelVerrou(lockSet.ID, null); //forme différente de cette méthode : objet Lock
                if (success)
                    lockSet = null;
                return success;
            }
            return false;
        }
        #region surchage avec un ordre des arguments différents
        public static bool DelVerrou(string programName, string tableName, LockKey key)
        {
            return DelVerrou(programName, tableName, CurrentUser.Login, key);
        }
        #endregion
        #region surchage avec un ordre des arguments différents
        public static bool DelVerrou(string programName, string tableName, string key1)
        {
            return DelVerrou(programName, tableName, CurrentUser.Login, LockKey.Key(key1));
        }
        #endregion
        #region surchage avec un ordre des arguments différents
        public static bool DelVerrou(string programName, string tableName)
        {
            return DelVerrou(programName, tableName, CurrentUser.Login, LockKey.Key());
        }
        #endregion

        /// <summary>
        /// Deletes every row of the program, table and user that matches all five key parts and
        /// belongs to this machine, so duplicate rows for the same key all go. It returns true if
        /// at least one row matched.
        /// </summary>
        public static bool DelVerrou(string programName, string tableName, string sUser, LockKey key)
        {
            Lock_Row row = null;
            Lock_Table ot = null;            
            bool returnvalue = false;

            ot = Lock_Factory.GetByPrgTblUser(programName, tableName, sUser);
            // The rows are walked with GetFirst and GetNext, and bDelete marks them as it goes.
            // The table is saved once after the loop.
            row = ot.GetFirst(); //reserve l'enregistrement
            while (row != null)
            {
                // Stored key parts are trimmed before the comparison, but the machine name is
                // compared exactly as stored. The machine must therefore equal Env.MachineID
                // without any padding.
                if (
                    row.LCK_KEY_1.ToString().Trim() == key.Key1 &&
                    row.LCK_KEY_2.ToString().Trim() == key.Key2 &&
                    row.LCK_KEY_3.ToString().Trim() == key.Key3 &&
                    row.LCK_KEY_4.ToString().Trim() == key.Key4 &&
                    row.LCK_KEY_5.ToString().Trim() == key.Key5 &&
                    row.LCK_COMPUTER.ToString() == Env.MachineID
                    )
                {
                    returnvalue = true;
                    row.bDelete();
                }
                row = ot.GetNext();
            }

            // Saves even when nothing matched. In that case there is no marked row to write.
            Lock_Factory.Save(ot);

            return returnvalue;
        }

        #endregion

        #region GetLockTradText
        /// <summary>
        /// Obtient les libellés utilisés pour les boites de messages de verrouillage.
        /// </summary>
        /// <param name="message">Code du message.</param>
        /// <returns>Libellé traduit du message.</returns>
        public static string GetLockTradText(LockMessageBoxText message)
        {
            // Maps a message code to its translated text. Any code without a case returns null,
            // which would reach a prompt as empty or missing text.
            switch (message)
            {
                case LockMessageBoxText.EnregistrementVerrouille:
                    return TradWord("Cet enregistrement est utilisé par un autre utilisateur." +
                                "\n Les données ne seront pas sauvegardées.");
                case LockMessageBoxText.EnregistrementEnSuppression:
                    return TradWord("Cet enregistrement est utilisé pour une suppression.\nLa suppression n'aura pas lieu.");
                case LockMessageBoxText.PasDeSuppressionPossible:
                    return TradWord("Des utilisateurs travaillent sur un ou plusieurs éléments situé(s) dans l'arborescence concernée par cette suppression.");
                default:
                    return null;
            }
        }
        #endregion

        #region Check lock level

        #region CanDeleteSansVisualisation
        /// <summary>
        /// Returns true only when Lock_Factory finds no visualization row for the lock's table and
        /// key. Otherwise it shows an error naming the viewer and returns false, whatever the user
        /// answers.
        /// </summary>
        public static bool CanDeleteSansVisualisation(Lock lockSet)
        {
            var rowViz = Lock_Factory.GetRowVisualisation(lockSet.Table, lockSet.Key.Key1, lockSet.Key.Key2, lockSet.Key.Key3, lockSet.Key.Key4, lockSet.Key.Key5);
            if (rowViz == null) return true;
            string strMessage = "";
            strMessage += TradWord("Des éléments de l'arborescence concernée par cette suppression sont utilisés par les utilisateurs :") + "\r";
            if (!string.IsNullOrEmpty(rowViz["USR_LOG"].ToString()))
                strMessage += TradWord("Utilisateur") + ": " + rowViz["USR_LOG"].ToString().Trim() + "\r";
            if (!string.IsNullOrEmpty(rowViz["LCK_DTE"].ToString()))
                strMessage += TradWord("Date") + ": " + rowViz["LCK_DTE"].ToString() + "\r";
            if (!string.IsNullOrEmpty(rowViz["LCK_COMPUTER"].ToString()))
                strMessage += TradWord("Poste") + ": " + rowViz["LCK_COMPUTER"].ToString().Trim() + "\r";

            // This Error prompt goes only to the ActionAsking subscribers. With no subscriber, the
            // message is dropped and the method still returns false.
            OnActionAsking(new LockActionAskingEventArgs(LockMessageType.Error, LockMessageAction.Ok, strMessage));
            return false;
        }
        #endregion

        #region Contrat level
        /// <summary>
        /// Contrôle en deux étapes :
        /// 1.1 contrôle simple : des utilisateurs accèdent ils déjà au même élément que celui en cours de création/modification
        /// ou à un de ses enfants (contrôle sur le LCK_TYP = 0 Modif)
        /// 1.2 si un élément de l'arborescence est déjà utilisé, des contrôles supplémentaires sont effectués :
        ///  2.1 l'élément parent est il toujours ouvert en modification ?
        ///  2.2 le  verrou de l'élément correspondant à l'arbre de l'élément en création ou modification est il bien
        ///  posé par l'utilisateur en cours
        ///  si les contrôles de la deuxième étape (2.1 et 2.2) sont respectés alors le verrou est autorisé malgrès les élements de l'arborescence utilisés
        /// </summary>
        /// <param name="level">Niveau de l'élément que l'on veut créer ou dont on veut modifier les propriétés</param>
        /// <param name="level1">Id du niveau 1 (contrat)</param>
        /// <param name="level2">Id du niveau 2 (composant)</param>
        /// <param name="level3">Id du niveau 3 (dossier d'étude)</param>
        /// <param name="level4">Id du niveau 4 (assemblage)</param>
        /// <returns>true si le verrou peut être posé, false si l'élément est déjà verrouillé</returns>
        public static bool CanInsertContractElement(Level level, int level1,
                                                        int level2, int level3, int level4)
        {
            // retry is only ever set to true, so the loop ends only through a return. Any answer
            // other than Cancel, not just Retry, runs the factory check again. A null array from
            // the factory means nobody holds a conflicting lock, and the method returns true.
            var retry = true;
            while (retry)
            {
                string[,] arrLockedByUsers = Lock_Factory.CanInsertContractElement(level, level1, level2, level3, level4);
                if (arrLockedByUsers != null)
                {
                    var res = UsersAccessingElementMessage(arrLockedByUsers);
                    if (res == LockMessageResult.Cancel)
                    {
                        return false;
                    }
                    if (res == LockMessageResult.Retry)
                    {
                        retry = true;
                    }
                }
                else
                    return true;
            }
            return false;
        }
        #endregion

        #region delete
        #region contract structure
        public static bool CanDeleteContractElement(Lock lockSet)
        {
            int lockId = -1;
            return CanDeleteContractElement(Level.Unknown, null, lockSet, null, out lockId);
        }
        #region overload with different order of parameters
        public static bool CanDeleteContractElement(Level level, string programName, LockKey key, out int LockId)
        {
            return CanDeleteContractElement(level, programName, null, key, out LockId);
        }
        #endregion
        #region overload with different order of parameters
        /// <summary>
        /// The five ids become the five key parts, in the order contract, component, design,
        /// assembly, piece. The private overload then uses the part that matches level, for example
        /// comId for ComponentStructure.
        /// </summary>
        public static bool CanDeleteContractElement(Level level, string programName, int cntId, int comId, int dwgId, int assId, int pceId, out int lockId)
        {
            LockKey key = LockKey.Key(cntId.ToString(), comId.ToString(), dwgId.ToString(), assId.ToString(), pceId.ToString());
            return CanDeleteContractElement(level, programName, null, key, out lockId);
        }
        #endregion
        #endregion

        #region phase structure
        public static bool CanDeletePhaseElement(Lock lockSet)
        {
            int lockId = -1;
            // The existing lock supplies table, program, level and id.
            return CanDeletePhaseElement(Level.Unknown, null, lockSet, -1, out lockId);
        }
        #region overload with different order of parameters
        public static bool CanDeletePhaseElement(Level level, string programName, int id, out int lockId)
        {
            return CanDeletePhaseElement(level, programName, null, id, out lockId);
        }
        #endregion
        #endregion
        #endregion
        #endregion

        #region set table making lock as visual : used to determine if a deletion can be done on lock just created

        public static bool SetLockVisuForElement(Level level, string programName, int id)
        {
            return SetLockVisuForElement(level, programName, id, true);
        }

        /// <summary>
        /// Asks Lock_Factory to mark the element's lock as a visualization lock. On failure it
        /// either returns false at once, or prompts with retry and cancel and tries again for as
        /// long as the answer is Retry.
        /// </summary>
        public static bool SetLockVisuForElement(Level level, string programName, int id, bool enableMessageRetry)
        {
            var retry = true;
            while (retry)
            {
                if (!Lock_Factory.SetLockVisualisationForElement(level, programName, id))
                {
                    if (enableMessageRetry)
                    {
                        var arg = new LockActionAskingEventArgs(LockMessageType.Warning, LockMessageAction.RetryCancel,
                            GetLockTradText(LockMessageBoxText.EnregistrementEnSuppression));
                        OnActionAsking(arg);
                        // With no ActionAsking subscriber the answer is Cancel, so retry becomes
                        // false and the method returns false after a single prompt.
                        retry = arg.Result == LockMessageResult.Retry;
                        continue;
                    }
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removal of visualization locks by program name is delegated to Lock_Factory, and its
        /// result is passed straight back.
        /// </summary>
        public static bool DeleteLockVisu(string programName)
        {
            return Lock_Factory.DeleteLockVisualisation(programName);
        }

        #endregion

        #region OnActionAsking
        /// <summary>
        /// Calls every subscribed handler with a null sender and the same args, so with several
        /// subscribers the last Result written wins. Without subscribers it answers Cancel, which
        /// every caller here treats as a refusal.
        /// </summary>
        internal static void OnActionAsking(LockActionAskingEventArgs args)
        {
            if (_actionAsk != null)
                _actionAsk(null, args);
            else
                args.Result = LockMessageResult.Cancel;
        }
        #endregion

        #region AddLockAllowed
        /// <summary>
        /// Walks the candidate rows in the order the table returns them and stops at the first row
        /// that settles the answer. Rows for this exact key are only remembered, and the first one
        /// is judged after the walk. rowLock is left on the deciding row so that AddVerrou can
        /// update it or show its owner.
        /// </summary>
        private static ValvoNia.Base.Enums.LockState AddLockAllowed(Lock_Table table, string tableName, LockKey key, out Lock_Row rowLock)
        {
            bool parentFound = false;
            Lock_Row parentRow = null;
            rowLock = null;

            // AddVerrou has already returned for a null table, so this branch serves only other
            // callers.
            if (table == null) return ValvoNia.Base.Enums.LockState.NoLock;

            rowLock = table.GetFirst();
            while (rowLock != null)
            {
                // A Block row on any other table stops the walk at once with VerrouInterdit, even
                // when a later row is the caller's own lock on this record.
                if ((tableName != rowLock.LCK_TBL.ToString().Trim())
                    && ((Convert.ToInt32(rowLock.LCK_TYP) == (int)LockType.Block)))
                    return ValvoNia.Base.Enums.LockState.VerrouInterdit;

                // A row with all five key parts blank locks the whole table. It decides the state
                // at once, ahead of any row for the exact key.
                if ((rowLock.LCK_KEY_1.ToString().Trim() == "") && (rowLock.LCK_KEY_2.ToString().Trim() == "")
                     && (rowLock.LCK_KEY_3.ToString().Trim() == "") && (rowLock.LCK_KEY_4.ToString().Trim() == "")
                      && (rowLock.LCK_KEY_5.ToString().Trim() == "")
                    )
                {
                    // A whole-table row whose login becomes "admin" after ToTrim and lower-casing
                    // is never counted as the caller's own lock, even when login and machine
                    // match, so it falls to the type checks.
                    if ((rowLock.USR_LOG.ToTrim().ToLower() != "admin") && (rowLock.USR_LOG.ToString() == CurrentUser.Login)
                        && (rowLock.LCK_COMPUTER.ToString() == Env.MachineID))
                        return ValvoNia.Base.Enums.LockState.LockedOnPrgFromWorkingSession;
                    // Type code 2 here, and in the checks after the loop, is the code that
                    // AddVerrou reports as Visualization.
                    if (Convert.ToInt32(rowLock.LCK_TYP) == 2)
                        return ValvoNia.Base.Enums.LockState.Visualization;
                    return ValvoNia.Base.Enums.LockState.Locked;
                }

                // An exact match on all five trimmed parts: the caller's own row on this machine
                // wins at once, and otherwise the first match is kept.
                if ((rowLock.LCK_KEY_1.ToString().Trim() == key.Key1)
                    && (rowLock.LCK_KEY_2.ToString().Trim() == key.Key2)
                    && (rowLock.LCK_KEY_3.ToString().Trim() == key.Key3)
                    && (rowLock.LCK_KEY_4.ToString().Trim() == key.Key4)
                    && (rowLock.LCK_KEY_5.ToString().Trim() == key.Key5))
                {
                    if ((rowLock.USR_LOG.ToString() == CurrentUser.Login)
                        && (rowLock.LCK_COMPUTER.ToString() == Env.MachineID))
                        return ValvoNia.Base.Enums.LockState.LockedOnPrgFromWorkingSession;
                    // Later matching rows by other users are skipped, so only the first one found
                    // decides between VerrouInterdit, Allowed and Visualization.
                    if (!parentFound)
                    { parentRow = rowLock; parentFound = true; }
                }
                rowLock = table.GetNext();
            }

            // A type code other than 0, 1 or 2 ends in Allowed, the same as code 0. AddVerrou then
            // shows the conflict prompt for it.
            if (parentFound)
            {
                rowLock = parentRow;
                if (Convert.ToInt32(rowLock.LCK_TYP) == 1)
                    return ValvoNia.Base.Enums.LockState.VerrouInterdit;
                if (Convert.ToInt32(rowLock.LCK_TYP) == 0)
                    return ValvoNia.Base.Enums.LockState.Allowed;
                if (Convert.ToInt32(rowLock.LCK_TYP) == 2)
                    return ValvoNia.Base.Enums.LockState.Visualization;
                return ValvoNia.Base.Enums.LockState.Allowed;
            }
            // Cleared so that NoLock always comes with a null row, whatever the walk left in
            // rowLock.
            rowLock = null;
            return ValvoNia.Base.Enums.LockState.NoLock;
        }
        #endregion

        #region AddLock

        /// <summary>
        /// Builds a lock row for the current user without adding it to the table. The caller must
        /// pass it to NewRow and then call Lock_Factory.Save. A null connection falls back to
        /// ConnexionManager.PlmMain.
        /// </summary>
        private static Lock_Row AddLock(
            Lock_Table table
            , string tableName
            , string programName
            , LockKey key
            , LockType lockType
            , ConnectionFlavorBase cnxObject = null
            , string machineId = null
            )
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.PlmMain;
            }

            // The row is created from the lock table's own DataTable, so it has that table's
            // columns and defaults.
            Lock_Row row = new Lock_Row((DataTable)table.GetTable());

            row.LCK_PRG = programName;
            row.USR_LOG = CurrentUser.Login;
            row.LCK_DTE = DateTime.Now;
            row.LCK_COMPUTER = machineId ?? Env.MachineID;
            row.LCK_FLG = 0;
           
            // Only the exact ConnectionFirebird type stores 0. Any ConnectionMsSqlBase, derived
            // types included, stores its connection GUID. Any other connection type leaves
            // LCK_CNX_GUID at the row's default.
            if (cnxObject.GetType() == typeof(ConnectionFirebird))
            {
                row.LCK_CNX_GUID = 0;
            }
            else if (cnxObject is ConnectionMsSqlBase)
            {
                row.LCK_CNX_GUID = ((ConnectionMsSqlBase)cnxObject).GetConnectionGuid();
            }

            row.LCK_TBL = tableName;

            row.LCK_TYP = (int)lockType;

            // Only non-empty parts are written. Empty parts keep the column default, which is what
            // AddLockAllowed reads as blank when it looks for whole-table locks.
            if (!String.IsNullOrEmpty(key.Key1))
                row.LCK_KEY_1 = key.Key1;
            if (!String.IsNullOrEmpty(key.Key2))
                row.LCK_KEY_2 = key.Key2;
            if (!String.IsNullOrEmpty(key.Key3))
                row.LCK_KEY_3 = key.Key3;
            if (!String.IsNullOrEmpty(key.Key4))
                row.LCK_KEY_4 = key.Key4;
            if (!String.IsNullOrEmpty(key.Key5))
                row.LCK_KEY_5 = key.Key5;

            return row;
        }
        #endregion

        #region SetTypeLock
        /// <summary>
        /// Change le type de verrou du Lock table.
        /// </summary>
        /// <param name="lockSet"></param>
        /// <param name="type"></param>
        /// <returns>true si l'opération a réussi, false sinon</returns>        
        public static bool SetTypeLock(Lock lockSet, LockType type)
        {
            // Asking for the type the lock already has returns true without touching the database.
            if (lockSet.LockType != type)
            {
                LockActionAskingEventArgs arg;
                do
                {
                    // When Lock_Factory cannot change the type, the user is asked to retry or
                    // cancel. Only Retry tries again, and no subscriber means Cancel and false.
                    if (!Lock_Factory.SetLockType(type, lockSet.ID))
                    {
                        arg = new LockActionAskingEventArgs(LockMessageType.Warning, LockMessageAction.RetryCancel,
                            GetLockTradText(LockMessageBoxText.EnregistrementVerrouille));
                        OnActionAsking(arg);
                    }
                    else return true;
                } while (arg.Result == LockMessageResult.Retry);
                return false;
            }
            return true;
        }
        #endregion

        #region ChekLock

        /// <summary>
        /// Puts a Block lock on a contract-structure element and succeeds only if no child element
        /// is locked by others. On success the Block lock stays in place and its id is returned in
        /// LockId. A creation removes its own lock again on a conflict, and an existing lock goes
        /// back to its previous type.
        /// </summary>
        private static bool CanDeleteContractElement(Level level, string programName, Lock lockSet, LockKey key, out int LockId)
        {
            LockType type = LockType.Block;
            int id = -1;
            string condkey = "";
            bool isCreation = true, retry = true;

            //id du verrou pour la suppression : sera remplie si le verrou ne peut pas être crée
            LockId = -1;
            // With an existing lock, the program, table, record id and current type all come from
            // it, and the table name decides the level. Any table outside the five AFF tables
            // throws.
            if (lockSet != null)
            {
                isCreation = false;
                LockId = lockSet.ID;
                programName = lockSet.Prg;
                id = Convert.ToInt32(lockSet.Key.Key1);
                condkey = lockSet.Table;
                type = lockSet.LockType;
                switch (condkey)
                {
                    case "AFF_BASE":
                        level = Level.ContractStructure;
                        break;
                    case "AFF_COMPOSANT":
                        level = Level.ComponentStructure;
                        break;
                    case "AFF_DESSIN":
                        level = Level.DesignStructure;
                        break;
                    case "AFF_ASSEMBLAGE":
                        level = Level.AssemblyStructure;
                        break;
                    case "AFF_PIECE":
                        level = Level.PartStructure;
                        break;
                    default:
                        throw new Exception("Table de verrou non gérée.");
                }
            }
            else // l'enregistrement n'est pas déjà vérrouillé (pas de visuAction préalable) par exemple suppression ordonnée en même temps qu'une création
            {
                isCreation = true;
                // Without a lock, the level picks the key part and the table. For
                // ComponentStructure with key 5,12,0,0,0 the id is 12 and the table AFF_COMPOSANT.
                // A level outside the five leaves the table empty and the id at -1.
                switch (level)
                {
                    case Level.ContractStructure: // creation Contrat
                        id = Convert.ToInt32(key.Key1);
                        condkey = "AFF_BASE";
                        break;
                    case Level.ComponentStructure: // creation Composant
                        id = Convert.ToInt32(key.Key2);
                        condkey = "AFF_COMPOSANT";
                        break;
                    case Level.DesignStructure: // creation Dessin
                        id = Convert.ToInt32(key.Key3);
                        condkey = "AFF_DESSIN";
                        break;
                    case Level.AssemblyStructure: // creation Assemblage
                        id = Convert.ToInt32(key.Key4);
                        condkey = "AFF_ASSEMBLAGE";
                        break;
                    case Level.PartStructure:
                        id = Convert.ToInt32(key.Key5);
                        condkey = "AFF_PIECE";
                        break;
                    default:
                        break;
                }
            }

            // retry is never set to false, so this loop ends only through a return. The final
            // return false after it is not reached.
            while (retry)
            {
                ValvoNia.Base.Enums.Verrou eRetVerrou = ValvoNia.Base.Enums.Verrou.LockOk;
                // A creation asks AddVerrou for a Block lock on the whole key. An existing lock is
                // raised to Block, and if that fails the user may retry or cancel.
                if (isCreation)
                    eRetVerrou = AddVerrou(LockType.Block, programName, condkey, key, out lockSet);
                else if (!lockSet.SetTypeLock(LockType.Block))
                {
                    if (VerrouCheckingMessage() == LockMessageResult.Cancel)
                    {
                        LockId = -1;
                        return false;
                    }
                    continue;
                }

                // Any AddVerrou result other than LockOk, including LockVisualisationOk, ends the
                // check with false.
                if (eRetVerrou != ValvoNia.Base.Enums.Verrou.LockOk)
                {
                    if (isCreation)
                        LockId = -1;
                    return false;
                }

                // A null array means no child of this element is locked by another user, so the
                // deletion may go ahead under the Block lock just placed.
                string[,] arrLockedByUsers = Lock_Factory.GetLockedChildren(level, id);
                if (arrLockedByUsers == null)
                {
                    // For a creation, the Lock returned by AddVerrou supplies the id that the
                    // caller must later release.
                    if (isCreation)
                        LockId = lockSet.ID; // Attention : LockID initialisé dans la partie AddLock du traitement
                    return true;
                }

                // element utilisé par d'autres utilisateurs : on annule le verrou posé
                if (isCreation)
                    DelVerrou(lockSet);
                else
                    lockSet.SetTypeLock(type);
                // Cancel gives up. Any other answer loops to place the Block lock again and repeat
                // the child check.
                LockMessageResult res = UsersAccessingElementMessage(arrLockedByUsers);
                if (res == LockMessageResult.Cancel)
                {
                    if (isCreation)
                        LockId = -1;
                    return false;
                }
                else if (res == LockMessageResult.Retry)
                {
                    retry = true;
                }
            }
            if (isCreation)
                LockId = -1;
            return false;
        }

        /// <summary>
        /// Same flow as CanDeleteContractElement, for the phase tables. The key holds only the id,
        /// and the Task level skips the child check. A table outside the five phase tables leaves
        /// the level as passed in instead of throwing.
        /// </summary>
        private static bool CanDeletePhaseElement(Level level, string programName, Lock lockSet, int id, out int LockId)
        {
            LockType type = LockType.Block;
            string condkey = "";
            bool isCreation = true, retry = true;

            //id du verrou pour la suppression : sera remplie si le verrou ne peut pas être crée
            LockId = -1;
            if (lockSet != null)
            {
                isCreation = false;
                LockId = lockSet.ID;
                programName = lockSet.Prg;
                condkey = lockSet.Table;
                type = lockSet.LockType;
                id = Convert.ToInt32(lockSet.Key.Key1);
                switch (condkey)
                {
                    case "CNT_CNTEXT":
                        level = Level.ContractStructure;
                        break;
                    case "COM_COMEXT":
                        level = Level.ComponentStructure;
                        break;
                    case "PHS_PHSEXT":
                        level = Level.PhaseStructure;
                        break;
                    case "PCE_PCEEXT":
                        level = Level.PieceStructure;
                        break;
                    case "TSK_TSKEXT":
                        level = Level.Task;
                        break;
                    default:
                        break;
                }
            }
            else // l'enregistrement n'est pas déjà vérrouillé (pas de visuAction préalable) par exemple suppression ordonnée en même temps qu'une création
            {
                isCreation = true;
                switch (level)
                {
                    case Level.ContractStructure: // creation Contrat
                        condkey = "CNT_CNTEXT";
                        break;
                    case Level.ComponentStructure: // creation Composant
                        condkey = "COM_COMEXT";
                        break;
                    case Level.PhaseStructure:
                        condkey = "PHS_PHSEXT";
                        break;
                    case Level.PieceStructure:
                        condkey = "PCE_PCEEXT";
                        break;
                    case Level.Task:
                        condkey = "TSK_TSKEXT";
                        break;
                    default:
                        break;
                }
            }

            while (retry)
            {
                // Rebuilt on each pass from the id alone, so the lock is always stored on a single
                // key part.
                LockKey key = LockKey.Key(id.ToString());
                ValvoNia.Base.Enums.Verrou eRetVerrou = ValvoNia.Base.Enums.Verrou.LockOk;
                if (isCreation)
                    eRetVerrou = AddVerrou(LockType.Block, programName, condkey, key, out lockSet);
                else if (!lockSet.SetTypeLock(LockType.Block))
                {
                    if (VerrouCheckingMessage() == LockMessageResult.Cancel)
                    {
                        LockId = -1;
                        return false;
                    }
                    continue;
                }

                if (eRetVerrou != ValvoNia.Base.Enums.Verrou.LockOk)
                {
                    if (isCreation)
                        LockId = -1;
                    return false;
                }

                // For the Task level there is no child check, and the Block lock is accepted as
                // soon as it is placed.
                if (level != Level.Task)
                {
                    string[,] arrLockedByUsers = Lock_Factory.GetLockedChildren(level, id);
                    if (arrLockedByUsers == null)
                    {
                        if (isCreation)
                            LockId = lockSet.ID; // Attention : LockID initialisé dans la partie AddLock du traitement
                        return true;
                    }
                    else
                    {
                        // element utilisé par d'autres utilisateurs : on annule le verrou posé
                        if (isCreation)
                            DelVerrou(lockSet);
                        else
                            lockSet.SetTypeLock(type);
                        LockMessageResult res = UsersAccessingElementMessage(arrLockedByUsers);
                        if (res == LockMessageResult.Cancel)
                        {
                            return false;
                        }
                        else if (res == LockMessageResult.Retry)
                        {
                            retry = true;
                        }
                        // Every answer except Cancel returns to the top of the loop to place the
                        // Block lock again.
                        continue;
                    }
                }

                if (isCreation)
                    LockId = lockSet.ID; // Attention : LockID initialisé dans la partie AddLock du traitement
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the locked-record text with one line per row of the array. Column 0 is
        /// translated and column 1 is appended as it is. The prompt offers retry and cancel, and
        /// with no subscriber the answer is Cancel.
        /// </summary>
        private static LockMessageResult UsersAccessingElementMessage(string[,] arrLockedByUsers)
        {
            string strMessage = GetLockTradText(LockMessageBoxText.EnregistrementVerrouille) + "\n\r" + "Cet enregistrement est susceptible d'être supprimé par un des utilisateurs qui travaillent sur un ou plusieurs éléments situé(s) dans l'arborescence concernée.";

            // identification des utilisateurs qui travaillent sur l'arborescence
            for (int i = 0; i < arrLockedByUsers.GetLength(0); i++)
            {
                strMessage = strMessage + "\n\r" + TradWord(arrLockedByUsers[i, 0]) + ":" + arrLockedByUsers[i, 1] + "' ";
            }

            LockActionAskingEventArgs arg = new LockActionAskingEventArgs(LockMessageType.Warning, LockMessageAction.RetryCancel, strMessage);
            OnActionAsking(arg);
            return arg.Result;
        }

        /// <summary>
        /// Shows the no-deletion-possible text with retry and cancel. AddVerrou and both deletion
        /// checks treat only Cancel as giving up, and any other answer makes them try again.
        /// </summary>
        private static LockMessageResult VerrouCheckingMessage()
        {
            LockActionAskingEventArgs arg = new LockActionAskingEventArgs(LockMessageType.Warning, LockMessageAction.RetryCancel,
                    GetLockTradText(LockMessageBoxText.PasDeSuppressionPossible));
            OnActionAsking(arg);
            return arg.Result;
        }

        #endregion ChekLock
    }
    #endregion
}
#endregion
