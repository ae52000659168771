/*
 * Turns an exception raised during database work into one that carries a display title, message,
 * optional detail, a Normal or Aborted type, the original exception and, optionally, the DataTable
 * involved. The constructor either copies these values from an existing SP_SQLDatabaseException or
 * logs the raw exception and classifies it. Classification tries SqlException first, then
 * FbException, then the MySQL wait-timeout case, then a generic fallback. The fields are written
 * only during construction and are read through the overridden properties.
 */
using ValvoNia.Base.Exceptions;
using ValvoNia.Base;
using System;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using NormeLin.MySQL;

namespace NormeLin
{
    public class SP_SQLDatabaseException:BaseException
    {
        /// <summary>
        /// Every handler branch assigns a title, so after construction from a raw exception this is
        /// never left at its default.
        /// </summary>
        private string messageTitle;
        /// <summary>
        /// Holds the server text for SqlException numbers below 50000 and the last part of a
        /// pipe-separated message for number 50000. In every other case shown it is null, including
        /// the MySQL timeout branch, which never assigns it.
        /// </summary>
        public override string MessageDetail
        {
            get
            {
                return this.messageDetail;
            }
        }

        public override string MessageTitle
        {
            get
            {
                return this.messageTitle;
            }
        }
        private string message;
        /// <summary>
        /// Returns the message field, which the handlers set either to a text key such as
        /// SQLERROR2601 or a ConnectionMySQL constant, or to raw provider text.
        /// </summary>
        public override string Message
        {
            get
            {
                return this.message;
            }
        }
        private string messageDetail;
        /// <summary>
        /// The raw exception. On the copy path it is the source's own base exception, so wrapping a
        /// wrapper does not nest it a level deeper.
        /// </summary>
        private Exception baseException;
        /// <summary>
        /// Null when no table was passed and none could be inherited from a wrapped
        /// SP_SQLDatabaseException.
        /// </summary>
        private DataTable dataTable;
        /// <summary>
        /// Normal is assigned only by the generic fallback, by the duplicate-key cases and by
        /// number 547. Every other outcome is Aborted.
        /// </summary>
        private ExceptionType exceptionType;
        /// <summary>
        /// Returns the exceptionType field set by the handlers and the copy constructor.
        /// </summary>
        public override ExceptionType Type
        {
            get
            {
                return this.exceptionType;
            }            
        }

        public Exception BaseException
        {
            get
            {
                return baseException;
            }
        }
        public DataTable DataTable
        {
            get
            {
                return dataTable;
            }
        }

        /// <summary>
		/// Database exception constructor
		/// </summary>
		/// <param name="exception">Exception which occured</param>
		public SP_SQLDatabaseException(Exception exception) : this(exception, null) { }        
        /// <summary>
        /// Database exception constructor
        /// </summary>
        /// <param name="exception">Exception which occured</param>
        /// <param name="dataTable">Datatable which is being processed</param>
        public SP_SQLDatabaseException(Exception exception, DataTable dataTable)
        {       
            this.dataTable = dataTable;
            // The copy path skips LogException, so re-wrapping an already wrapped error does not
            // write it to the log again.
            if (exception is SP_SQLDatabaseException)
            {
                this.messageTitle = ((SP_SQLDatabaseException)exception).MessageTitle;
                this.message = ((SP_SQLDatabaseException)exception).Message;
                this.exceptionType = ((SP_SQLDatabaseException)exception).Type;
                this.baseException = ((SP_SQLDatabaseException)exception).BaseException;
                this.messageDetail = ((SP_SQLDatabaseException)exception).MessageDetail;
                // A table passed to this constructor takes priority; only when none is given does
                // the source's table carry over.
                if (this.dataTable == null)
                {
                    this.dataTable = ((SP_SQLDatabaseException)exception).dataTable;
                }                
            }
            else
            {
                // dataTable was assigned above, so logging runs before classification and can
                // include the table name.
                this.LogException(exception);
                this.HandleException(exception);
            }
        }
        /// <summary>
        /// Handle database exceptions
        /// </summary>
        /// <param name="e">The error exception</param>
        private void HandleException(Exception e)
        {
            //Keep error exception
            this.baseException = e;

            // SqlException and FbException are matched by type first. Any other MySQL error whose
            // text lacks the wait-timeout constant falls through to the generic branch.
            if (e is SqlException)
            {
                this.HandleSqlException((SqlException)e);
            }            
            else if (e is FbException)
            {
                this.HandleFireBirdException((FbException)e);
            }
            else if (ConnectionMySQL.IsException(e) && e.Message.Contains(ConnectionMySQL.MSG_SQLCONNECTION_WAIT_TIMEOUT))
            {
                // A wait timeout gets constant title and message and is Aborted; messageDetail
                // keeps its default null.
                this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                this.message = ConnectionMySQL.MSG_SQLCONNECTION_WAIT_TIMEOUT;
                this.exceptionType = ExceptionType.Aborted;
            }
            else
            {
                // Fallback for any other exception: the raw message is shown as is and the type is
                // Normal.
                this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                this.message = this.baseException.Message;
                this.exceptionType = ExceptionType.Normal;
                this.messageDetail = null;
            }
        }
        /// <summary>
        /// Log exception
        /// </summary>
        /// <param name="e">The error exception</param>
        private void LogException(Exception e)
        {
            // A null exception writes nothing to the log.
            if (e != null)
            {
                if (this.dataTable != null)
                {
                    // The label names the table so the log entry can be traced to the data being
                    // processed.
                    Log.WriteLog(e, "DATATABLE: " + this.dataTable.TableName);
                }
                else
                {
                    Log.WriteLog(e, "Database error");
                }
            }            
        }
        /// <summary>
        /// Handle sql exceptions
        /// </summary>
        /// <param name="e">The sql error exception</param>
        private void HandleSqlException(SqlException e)
        {
            // Numbers of 50000 and above are user raised errors; only 50000 itself is parsed, so
            // any higher number uses the server text as the message.
            if (e.Number >= 50000)
            {
                string[] msgArr = null;
                // try to recover message params
                if (e.Number == 50000)
                {
                    // For example, "Title|Text|Detail" gives three trimmed parts that become
                    // title, message and detail. "Text | more" gives two parts, so the default
                    // title is used with message "Text" and detail "more". "a|b|c|d" gives four
                    // parts and falls back to the generic error constant. A trailing pipe such as
                    // "Text|" still gives two parts, with an empty detail.
                    if (e.Message.IndexOf('|') >= 0)
                    {
                        msgArr = e.Message.Split('|');
                        if (msgArr.Length == 2)
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = msgArr[0].Trim();
                            this.messageDetail = msgArr[1].Trim();
                        }
                        else if (msgArr.Length == 3)
                        {
                            this.messageTitle = msgArr[0].Trim();
                            this.message = msgArr[1].Trim();
                            this.messageDetail = msgArr[2].Trim();
                        }
                        else
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_ERROR;
                            this.messageDetail = null;
                        }
                        // Every pipe-separated 50000 message is Aborted, whatever its part count.
                        this.exceptionType = ExceptionType.Aborted;
                    }
                    else
                    {
                        // With no pipe there is nothing to split, so the raw server text becomes
                        // the message.
                        this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                        this.message = e.Message;
                        this.messageDetail = null;
                        this.exceptionType = ExceptionType.Aborted;
                    }
                }
                else
                {
                    this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                    this.message = e.Message;
                    this.messageDetail = null;
                    this.exceptionType = ExceptionType.Aborted;
                }
            }
            else
            {
                // For every number below 50000, including negative ones, the server text moves to
                // the detail and the message becomes a constant or text key chosen by the number.
                this.messageDetail = e.Message;
                switch (e.Number)
                {
                    // Mapped to the timeout constant.
                    case -2:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_TIMEOUT;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    // Numbers 2, 233 and 4060 all map to the same database error constant.
                    case 2:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_DB_ERROR;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    // Numbers 207 and 208 share the column error constant.
                    case 207:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_COLUMN_ERROR;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    case 208:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_COLUMN_ERROR;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    case 233:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_DB_ERROR;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    case 2601: // NUmero errore inserimento duplicati.
                    // Both duplicate numbers produce the key SQLERROR2601 with Normal type, so
                    // they are not treated as aborting errors.
                    case 2627:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = "SQLERROR2601";
                            this.exceptionType = ExceptionType.Normal;
                            break;
                        }
                    case 547:
                        {
                            // The search is case-sensitive. Text mentioning FOREIGN KEY or PRIMARY
                            // KEY gets the PK_FK key, and any other 547 text gets the RECOPY title
                            // and message.
                            if (this.messageDetail.IndexOf("FOREIGN KEY") > 0 || this.messageDetail.IndexOf("PRIMARY KEY") > 0)
                            {
                                this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                                this.message = "SQLERROR547_PK_FK";
                                this.exceptionType = ExceptionType.Normal;
                            }
                            else
                            {
                                this.messageTitle = "SQLERROR547_RECOPY";
                                this.message = "SQLERROR547_RECOPY_MSG1";
                                this.exceptionType = ExceptionType.Normal;
                            }
                            break;
                        }
                    case 4060:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_DB_ERROR;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    // Mapped to a text key rather than a ConnectionMySQL constant.
                    case 6263:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.message = "SQLERROR_PARAM_NOT_DECLARED";
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                    default:
                        {
                            this.messageTitle = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            // An unlisted number uses the title constant as the message too, while
                            // the server text stays in the detail.
                            this.message = ConnectionMySQL.MSG_SQLCONNECTION_TITLE;
                            this.exceptionType = ExceptionType.Aborted;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Handle firebird exceptions
        /// </summary>
        /// <param name="e">The firebird error exception</param>
        private void HandleFireBirdException(FbException e)
        {
            // Every Firebird error gets the same fixed title key, its raw message, no detail and
            // Aborted type. The Firebird error code is not examined.
            this.messageTitle = "FIREBIRD_DATABASE_ERROR";
            this.message = e.Message;
            this.messageDetail = null;
            this.exceptionType = ValvoNia.Base.Exceptions.ExceptionType.Aborted;
        }
    }
}
