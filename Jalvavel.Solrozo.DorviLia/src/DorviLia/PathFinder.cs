/*
 * Sends nesting references to the remote path finder, handling the comma-separated argument one
 * token at a time. For each token, Run reads three reference lists through a short-lived remoting
 * agent. If any references were found, it hooks the remote UI events onto this application's own
 * events for the length of the send and unhooks them afterwards. Each token ends with an exit
 * event whose code tells whether that send succeeded.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.DorviLia.Loader;
using Jalvavel.Solrozo.Base.Helpers;
using System.Linq;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.Solrozo.DorviLia
{
    class PathFinder : PathFinderApplication
	{
		private DorviLiaRemoting _dorviLiaRem;

		/// <summary>
		/// Keeps the first non-null remoting object from DorviLiaBase; a null result is looked up
		/// again on the next access.
		/// </summary>
		private DorviLiaRemoting DorviLiaRem { get { if (_dorviLiaRem == null) _dorviLiaRem = DorviLiaBase.DorviLiaRemoting; return _dorviLiaRem; } }

        public override string ExeName
        {
            get
            {
                return null;
            }
        }

        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.SolrozoCam;
            }
        }

        public override void Run(string arguments = null, int waitForExitMs = 0, bool visible = true, bool maximize = false)
        {
            List<long> refList = null;

            // Single quotes are stripped before splitting, so "'A1','B2'" yields the tokens A1 and
            // B2, and each is handled as a separate request.
            foreach (string nestRefs in arguments.Replace("'", "").Split(',').ToList())
            {
                List<long> additionalRefList;
                // The agent is disposed once the three lookups finish, before the send starts; the
                // MainRefListOnLM results are appended after the MainRefListOnCU results to form
                // the additional list.
                using (var nesterRemAGI = DorviLiaRem.GetDorviLiaRemotingAgi())
                {
                    additionalRefList = nesterRemAGI.FindNestingRefList(DorviLiaRem.Context, nestRefs, SolrozoConstants.PlateNesting.NestingStage.MainRefListOnCU);
                    additionalRefList.AddRange(nesterRemAGI.FindNestingRefList(DorviLiaRem.Context, nestRefs, SolrozoConstants.PlateNesting.NestingStage.MainRefListOnLM));
                    refList = nesterRemAGI.FindNestingRefList(DorviLiaRem.Context, nestRefs, SolrozoConstants.PlateNesting.NestingStage.NestingFolded);
                }

                // The path finder is started only if either list holds references; otherwise
                // ActionComplete is reset to false.
                ActionComplete = false;
                if (refList != null && refList.Count > 0 || additionalRefList != null && additionalRefList.Count > 0)
                {
                    // The handlers are detached in the finally block, so a failed send does not
                    // leave them attached while the next token is handled.
                    DorviLiaRem.RemotingUI.DorviLiaStarted += RaiseProcessStartedEvent;
                    DorviLiaRem.RemotingUI.DorviLiaError += RaiseProcessErrorEvent;
                    DorviLiaRem.RemotingUI.DorviLiaEvent += RaiseSolrozoMessageEvent;

                    try
                    {
                        ActionComplete = DorviLiaRem.RemotingUI.SendToPathFinder(DorviLiaRem.Context, DorviLiaRem.User, refList, additionalRefList);
                    }
                    finally
                    {
                        DorviLiaRem.RemotingUI.DorviLiaEvent -= RaiseSolrozoMessageEvent;
                        DorviLiaRem.RemotingUI.DorviLiaError -= RaiseProcessErrorEvent;
                        DorviLiaRem.RemotingUI.DorviLiaStarted -= RaiseProcessStartedEvent;
                    }
                }
                // Exit code 1 means the send reported success; 0 covers both a failed send and a
                // token with no references.
                RaiseProcessExiteddEvent(ActionComplete ? 1 : 0);
            }
        }
    }
}
