/*
 * Base for processes that apply templated entities, typed by an infos input and a result type. It
 * holds the database handle, transaction manager and update mode for derived classes and gathers
 * reported exceptions without repeats by message. Dispose releases the database before the base
 * cleanup.
 */
using System;
using System.Collections.Generic;
using NormeLin;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public abstract class TemplatedUpdaterProcess<T, U> : ApplicationProcess<T, U>
        where T : TemplatedEntitiesInfos
        where U : TemplatedUpdaterResult
    {
        protected IDbTransactionManager transactionManager;
        protected List<Exception> exceptions;
        protected SP_Database spDatabase;
        protected bool initialized;
        TemplatedUpdateMode _updateMode;

        #region Properties

        /// <summary>
        /// SpDatabase object
        /// </summary>
        public SP_Database SpDatabase { get { return spDatabase; } }

        public IDbTransactionManager TransactionManager { get { return transactionManager; } set { transactionManager = value; } }

        public TemplatedUpdateMode UpdateMode { get { return _updateMode; } set { _updateMode = value; } }

        #endregion

        #region Methods

        /// <summary>
        /// Creates the list on first use; an exception whose Message equals one already stored is
        /// dropped, so two failures with the same text are kept once.
        /// </summary>
        protected void ReportException(Exception ex)
        {
            if (exceptions == null) exceptions = new List<Exception>();
            if (exceptions.Find(match => match.Message == ex.Message) == null) exceptions.Add(ex);
        }
        public override void Dispose()
        {
            // Setting the field to null after disposal makes a second Dispose call skip it.
            if (spDatabase != null)
            {
                spDatabase.Dispose();
                spDatabase = null;
            }
            base.Dispose();
        }

        #endregion
    }

}
