namespace Jalvavel.Processes
{
    using System;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;

    #region Understaning event

    /// <summary>
    /// Contains arguments for the Initializing process.
    /// </summary>
    public class InitializingEventArgs : EventArgs
    {
        /// <summary>
        /// Gets status text.
        /// </summary>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Represents the Initializing event
        /// argument contructor.
        /// </summary>
        /// <param name="statusText">The status text.</param>
        public InitializingEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    /// <summary>
    /// Contains arguments for the Initialized process.
    /// </summary>
    public class InitializedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets status text.
        /// </summary>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Represents the Initialized event
        /// argument contructor.
        /// </summary>
        /// <param name="statusText">The status text.</param>
        public InitializedEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    /// <summary>
    /// Contains arguments for the Aborted process.
    /// </summary>
    public class AbortedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets associated exception at 
        /// the abortion time.
        /// </summary>
        /// <value>The associted exception.</value>
        public Exception Exception
        {
            // May be null if the process was aborted without an error.
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="AbortedEventArgs"/>
        /// class.
        /// </summary>
        /// <param name="exception">The associated exception.</param>
        public AbortedEventArgs(Exception exception)
        {
            Exception = exception;
        }
    }

    /// <summary>
    /// Contains arguments for the ProgressChanged process.
    /// </summary>
    public class ProgressChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Indicates if the state of the process need to
        /// be updated.
        /// </summary>
        public bool ForceUpdate
        {
            // Unlike the other members this stays writable, so a receiver can change it after the
            // event is raised.
            get;
            set;
        }
        
        /// <summary>
        /// Gets status text.
        /// </summary>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets application user state.
        /// </summary>
        public object UserState
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Gets the progress percentage.
        /// </summary>
        public int Percent
        {
            get;
            private set;
        }

        /// <summary>
        /// Represents the ProgressChanged event
        /// argument contructor.
        /// </summary>
        /// <param name="percent">The progress percentage.</param>
        /// <param name="statusText">The status text.</param>
        /// <param name="userState">Application user state.</param>
        public ProgressChangedEventArgs(int percent, string statusText, object userState = null)
        {
            // The percent is stored without range checks; a failing item in the process list sends
            // 0 here.
            Percent = percent;
            StatusText = statusText;
            // UserState is optional and passed along as is, for example by the process list when
            // it relays a child's progress.
            UserState = userState;
        }
    }

    #endregion

    #region Log event

    /// <summary>
    /// Contient les arguments de log.
    /// </summary>
    [Serializable]
    public class LogEventArgs : MessageEventArgs
    {
        /// <summary>
        /// Obtient ou définit si on force le raffraichissement.
        /// </summary>
        public bool ForceRefresh
        {
            // Only the four-argument constructor sets it; all other overloads leave it false.
            get;
            private set;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogEventArgs"/>.
        /// </summary>
        public LogEventArgs()
            : base()
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogEventArgs"/>.
        /// </summary>
        public LogEventArgs(LogEventType type, string message)
            : base(type, message)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogEventArgs"/>.
        /// </summary>
        public LogEventArgs(LogEventType type, string message, string value)
            : base(type, message, value)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogEventArgs"/>.
        /// </summary>
        public LogEventArgs(LogEventType type, string message, string value, bool forceRefresh)
            : base(type, message, value)
        {
            ForceRefresh = forceRefresh;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="LogEventArgs"/>.
        /// </summary>
        public LogEventArgs(Exception exception, string message)
            : base(exception, message)
        {
        }
    }

    #endregion

        #region Working event

    /// <summary>
    /// Contient les arguments d'exécution d'un processus.
    /// </summary>
    public class WorkingEventArgs : EventArgs
    {
        /// <summary>
        /// Obtient le libellé de suivi de l'exécution.
        /// </summary>
        /// <value>Le libellé de suivi de l'exécution.</value>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="WorkingEventArgs"/>
        /// </summary>
        /// <param name="statusText">
        /// Le libellé de suivi de l'exécution.
        /// </param>
        public WorkingEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    #endregion

    #region Completed event

    /// <summary>
    /// Contient les arguments de process terminé.
    /// </summary>
    public class CompletedEventArgs : EventArgs
    {
        /// <summary>
        /// Obtient le libellé de status.
        /// </summary>
        /// <value>Le libellé de status.</value>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="CompletedEventArgs"/>
        /// </summary>
        /// <param name="statusText">Le libellé de status.</param>
        public CompletedEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    #endregion

    #region Started event

    /// <summary>
    /// Contient les arguments de process démarré.
    /// </summary>
    public partial class StartedEventArgs : EventArgs
    {
        /// <summary>
        /// Obtient le libellé de status.
        /// </summary>
        /// <value>Le libellé de status.</value>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="StartedEventArgs"/>
        /// </summary>
        /// <param name="statusText">Le libellé de status.</param>
        public StartedEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    #endregion

    #region Cancelled event

    /// <summary>
    /// Contient les arguments de process annulé.
    /// </summary>
    public class CancelledEventArgs : EventArgs
    {
        /// <summary>
        /// Obtient le libellé de status.
        /// </summary>
        /// <value>Le libellé de status.</value>
        public string StatusText
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="CancelledEventArgs"/>
        /// </summary>
        /// <param name="statusText">Le libellé de status.</param>
        public CancelledEventArgs(string statusText)
        {
            StatusText = statusText;
        }
    }

    #endregion

    #region InvokeMethod event

    /// <summary>
    /// Contains arguments for the InvokeMethod process.
    /// </summary>
    public class InvokeMethodEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the method invoker.
        /// </summary>
        public MethodInvoker MethodInvoker
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialize an instance of the class.
        /// </summary>
        /// <param name="methodInvoker">The method invoker.</param>
        public InvokeMethodEventArgs(MethodInvoker methodInvoker)
        {
            // The delegate is stored as given; the receiver decides where to invoke it, such as on
            // the UI thread.
            MethodInvoker = methodInvoker;
        }
    }

        #endregion
}
