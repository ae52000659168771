/*
 * Groups several LockRequete objects so they are taken as one unit. SetLock adds each request in
 * order; if one is already set, fails to add or throws, it deletes the ones it added and returns
 * false. Dispose releases every request only after a successful SetLock, so a using block ties the
 * locks to its scope.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Base.Lock
{
    /// <summary>
    /// Permet d'implémenter le système de lock sous forme de transaction.
    /// </summary>
    public class LockRequeteManager : IDisposable
    {
        /// <summary>
        /// Tableau contenant les requetes "Lock"
        /// </summary>
        private LockRequete[] _LckList;

        /// <summary>
        /// Permet de savoir si le lock est mis
        /// </summary>
        private bool _bLck = false;
        public bool IsSet
        {
            get
            {
                return _bLck;
            }
        }

        /// <summary>
        /// A null or empty list throws before anything is stored; the array reference itself is
        /// kept, not a copy.
        /// </summary>
        public LockRequeteManager(params LockRequete[] lockList)
        {
            if (lockList == null || lockList.Length == 0)
            { throw new ArgumentNullException("Définissez au moins 1 requête de lock"); }
            _LckList = lockList;
        }

        public bool SetLock()
        {
            // A second SetLock throws here, outside the try, so this exception reaches the caller
            // instead of becoming false.
            if (_bLck)
            {
                throw new InvalidOperationException("Le lock est déjà mis.");
            }

            List<LockRequete> done = new List<LockRequete>();
            try
            {
                foreach (LockRequete lckRequete in _LckList)
                {
                    if (lckRequete.IsSet)
                    {
                        throw new InvalidOperationException("Une des requêtes est déjà en lock.");
                    }
                    else if (lckRequete.Add(false))
                    {
                        done.Add(lckRequete);
                    }
                    else
                    {
                        throw new InvalidOperationException("Impossible de poser le lock");
                    }
                }
                _bLck = true;
            }
            catch
            {
                // Every exception, including the InvalidOperationExceptions above, lands here.
                // Only requests added in this call are deleted, so a request that was already set
                // is left alone.
                foreach (LockRequete lck in done)
                {
                    lck.Delete();
                }
                _bLck = false;
            }
            return _bLck;
        }

        public void Dispose()
        {
            // Nothing is deleted unless SetLock succeeded; a failed SetLock has already rolled
            // back what it added.
            if (_bLck == true)
            {
                foreach (LockRequete lckRequete in _LckList)
                {
                    lckRequete.Delete();
                }
                _bLck = false;
            }
        }
    }
}
