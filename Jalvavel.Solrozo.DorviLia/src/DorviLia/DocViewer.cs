using Jalvavel.Solrozo.Base;
using Jalvavel.DorviLia.Loader;
using System;
using CCore = ValvoNia.Base;
using CCore_Enumeration = ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.DorviLia
{
    /// <seealso cref="Jalvavel.Solrozo.Base.Applications.DocViewerApplication" />
    internal class DocViewer : Jalvavel.Solrozo.Base.Applications.DocViewerApplication
    {
        /// <summary>
        /// The BM
        /// </summary>
        private DorviLiaRemoting bm;

        /// <summary>
        /// Gets the B m.
        /// </summary>
        /// <value>
        /// The B m.
        /// </value>
        private DorviLiaRemoting BM
        {
            get
            {
                if (this.bm == null)
                    this.bm = DorviLiaBase.DorviLiaRemoting;
                return this.bm;
            }
        }
        /// <summary>
        /// Gets the name of the executable.
        /// </summary>
        /// <value>
        /// The name of the executable.
        /// </value>
        public override string ExeName { get { return null; } }

        /// <summary>
        /// Reports the same version as DatabaseManagerApplication, so both map to one product.
        /// </summary>
        public override CCore_Enumeration.ActcutVersion Version { get { return ValvoNia.Base.Enums.ActcutVersion.SolrozoCam; } }

        /// <summary>
        /// Runs the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        /// <param name="waitForExitMs">The wait for exit ms.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        /// <param name="maximize">if set to <c>true</c> [maximize].</param>
        public override void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
        {
            // The handlers are attached before sending, so start and message events raised during
            // SendToDocViewer reach the base listeners.
            BM.RemotingUI.DorviLiaStarted += base.RaiseProcessStartedEvent;
            BM.RemotingUI.DorviLiaEvent += base.RaiseSolrozoMessageEvent;
            try
            {
                // A null argument becomes empty, and "/svr ocad" is stripped from the text before
                // it is passed to the viewer. For example, "/svr ocad file.x" becomes " file.x".
                this.ActionComplete = BM.RemotingUI.SendToDocViewer(BM.Context, BM.User, (arguments ?? string.Empty).Replace("/svr ocad", ""));
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Handlers are detached in reverse order in finally, so repeated runs never stack
                // duplicate subscriptions.
                BM.RemotingUI.DorviLiaEvent -= base.RaiseSolrozoMessageEvent;
                BM.RemotingUI.DorviLiaStarted -= base.RaiseProcessStartedEvent;
                // The exit event always fires, even when an exception escapes, with code 1 for
                // success and 0 otherwise.
                base.RaiseProcessExiteddEvent(this.ActionComplete ? 1 : 0);
            }
        }
    }
}
