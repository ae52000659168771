/*
 * Holds the outcome of the macro initialization: the exceptions gathered, the arguments used and
 * optional warning messages, all read-only after construction. Only the constructor without
 * exceptions sets SuccessfullyExecuted to true.
 */
using System;

namespace Jalvavel.Processes.Plm.Macro
{
    public class InitializeMacrosFromWorkstationsProcessResult
    {
        #region Members

        private Exception[] exceptions;
        private string[] warningMessages;
        private InitializeMacrosFromWorkstationsProcessArgs args;
        private bool successfullyExecuted;

        #endregion

        #region Ctors

        /// <summary>
        /// Failure result: SuccessfullyExecuted keeps its default false, and WarningMessages stays
        /// null unless it is passed in.
        /// </summary>
        public InitializeMacrosFromWorkstationsProcessResult(Exception[] exceptions, InitializeMacrosFromWorkstationsProcessArgs args, string[] warningMessages = null)
        {
            this.exceptions = exceptions;
            this.args = args;
            this.warningMessages = warningMessages;
        }

        /// <summary>
        /// Success result: Exceptions stays null rather than an empty array, so a null check is
        /// needed before reading it.
        /// </summary>
        public InitializeMacrosFromWorkstationsProcessResult(InitializeMacrosFromWorkstationsProcessArgs args, string[] warningMessages = null)
        {
            this.args = args;
            this.successfullyExecuted = true;
            this.warningMessages = warningMessages;

        }

        #endregion

        #region Props

        public Exception[] Exceptions
        {
            get { return this.exceptions; }
        }

        public InitializeMacrosFromWorkstationsProcessArgs Args
        {
            get { return this.args; }
        }

        public bool SuccessfullyExecuted
        {
            get { return this.successfullyExecuted; }
        }

        public string[] WarningMessages
        {
            get { return this.warningMessages; }
        }

        #endregion
    }
}
