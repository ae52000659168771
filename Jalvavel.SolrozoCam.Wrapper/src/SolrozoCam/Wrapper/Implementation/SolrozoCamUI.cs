/*
 * Wraps an inner UI object obtained from SolrozoCamManager and forwards each operation to it,
 * returning the inner result or a fixed default when no inner object exists. The context and user
 * properties read and write through to the inner object, and assignments made while it is null are
 * dropped. Each forwarding method attaches this wrapper's raise handlers to the inner object's
 * Started and Error events, and for some calls its Message event, just before the call. It
 * detaches them in a finally block, so inner events reach this wrapper's subscribers only while a
 * call is running. The wrapper's own Started and Error events use compare-and-swap accessors so
 * that concurrent subscribers do not overwrite each other's changes.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Model;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    public class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// Each instance holds its own inner UI, and the context and user setters write through
        /// to that object.
        /// </summary>
        private ISolrozoCamUI _ISolrozoCamUI;

        /// <summary>
        /// The add accessor takes a snapshot of the current delegate and builds a combined delegate
        /// from it. It replaces the field only if the field still holds the snapshot; otherwise it
        /// retries with the value another thread wrote. For example, if threads adding A and B
        /// race, one swap fails, rereads a list that already contains the other handler, and
        /// retries, so both end up subscribed.
        /// </summary>
        public event Started SolrozoCAMStarted
        {
            add
            {
                Started solrozoCAMStarted;
                Started comparand = this._SolrozoCAMStarted;
                do
                {
                    solrozoCAMStarted = comparand;
                    comparand = Interlocked.CompareExchange<Started>(ref this._SolrozoCAMStarted, (Started)Delegate.Combine(solrozoCAMStarted, value), comparand);
                }
                while (comparand != solrozoCAMStarted);
            }
            // Removal uses the same retry loop with Delegate.Remove: removing a handler that was
            // never added leaves the list unchanged, and removing the last one sets the field back
            // to null.
            remove
            {
                Started solrozoCAMStarted;
                Started comparand = this._SolrozoCAMStarted;
                do
                {
                    solrozoCAMStarted = comparand;
                    comparand = Interlocked.CompareExchange<Started>(ref this._SolrozoCAMStarted, (Started)Delegate.Remove(solrozoCAMStarted, value), comparand);
                }
                while (comparand != solrozoCAMStarted);
            }
        }

        /// <summary>
        /// Backing delegate for SolrozoCAMStarted, null while nobody is subscribed; the raise
        /// method at the end of the class relies on that null.
        /// </summary>
        private Started _SolrozoCAMStarted;

        /// <summary>
        /// Same compare-and-swap pattern as SolrozoCAMStarted, applied to the error delegate.
        /// </summary>
        public event Error SolrozoCAMError
        {
            add
            {
                Error solrozoCAMError;
                Error comparand = this._SolrozoCAMError;
                do
                {
                    solrozoCAMError = comparand;
                    comparand = Interlocked.CompareExchange<Error>(ref this._SolrozoCAMError, (Error)Delegate.Combine(solrozoCAMError, value), comparand);
                }
                while (comparand != solrozoCAMError);
            }
            remove
            {
                Error solrozoCAMError;
                Error comparand = this._SolrozoCAMError;
                do
                {
                    solrozoCAMError = comparand;
                    comparand = Interlocked.CompareExchange<Error>(ref this._SolrozoCAMError, (Error)Delegate.Remove(solrozoCAMError, value), comparand);
                }
                while (comparand != solrozoCAMError);
            }
        }

        /// <summary>
        /// Backing delegate for SolrozoCAMError, written only through the accessors above.
        /// </summary>
        private Error _SolrozoCAMError;

        public ISolrozoCamContext SolrozoCamContext
        {
            get
            {
                // Returns null when no inner UI was obtained.
                ISolrozoCamUI iSolrozoCamUI = _ISolrozoCamUI;
                // The int comparison works as a plain null test: a null inner UI yields null,
                // otherwise the inner UI's own context is returned.
                return ((iSolrozoCamUI != null ? 1 : 0) == 0 ? null : iSolrozoCamUI.SolrozoCamContext);
            }
            set
            {
                // num is 1 when there is no inner UI; in that case the assigned value is discarded
                // and later reads return null.
                int num = (_ISolrozoCamUI == null ? 1 : 0);
                ISolrozoCamUI iSolrozoCamUi = _ISolrozoCamUI;
                if (num != 0)
                    return;
                iSolrozoCamUi.SolrozoCamContext = value;
            }
        }

        public ISolrozoCamUser SolrozoCamUser
        {
            get
            {
                ISolrozoCamUI iSolrozoCamUI = _ISolrozoCamUI;
                // Same null-guarded read-through as the context getter, returning the inner UI's
                // user or null.
                return ((iSolrozoCamUI != null ? 1 : 0) == 0 ? null : iSolrozoCamUI.SolrozoCamUser);
            }
            set
            {
                // As with the context setter, the assignment is dropped when no inner UI exists.
                int num = (_ISolrozoCamUI == null ? 1 : 0);
                ISolrozoCamUI iSolrozoCamUi = _ISolrozoCamUI;
                if (num != 0)
                    return;
                iSolrozoCamUi.SolrozoCamUser = value;
            }
        }

        /// <summary>
        /// Takes the inner UI from SolrozoCamManager and stores it in this instance's field.
        /// </summary>
        public SolrozoCamUI() => _ISolrozoCamUI = SolrozoCamManager.GetSolrozoCamUIInstance();

        /// <summary>
        /// The chained parameterless constructor runs first, so the inner UI is already in place
        /// when the two setters write through; if the manager returned null, both arguments are
        /// lost.
        /// </summary>
        public SolrozoCamUI(SolrozoCamContext solrozoCamContext, SolrozoCamUser solrozoCamUser)
          : this()
        {
            SolrozoCamContext = solrozoCamContext;
            SolrozoCamUser = solrozoCamUser;
        }

        public bool DoAutomaticLogin()
        {
            // With no inner UI the method reports success rather than failure.
            bool loginResult = true;
            if (_ISolrozoCamUI != null)
            {
                // Handlers are attached only for the length of one call. The finally block
                // detaches them even if the inner call throws, so repeated calls never stack
                // duplicate handlers on the inner UI.
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    ISolrozoCamUI iSolrozoCamUi = _ISolrozoCamUI;
                    // The local copy is tested for null again; a null yields true, otherwise the
                    // inner login result is returned.
                    loginResult = (iSolrozoCamUi == null ? 1 : (iSolrozoCamUi.DoAutomaticLogin() ? 1 : 0)) != 0;
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                }
            }
            return loginResult;
        }

        public bool EditCutMachineParameters(
          SolrozoCamCuttingMachine solrozoCamCuttingMachine,
          RscEditorTypeAction editorTypeAction)
        {
            // Unlike DoAutomaticLogin, this call also forwards Started events, whose handlers
            // receive an int process ID; without an inner UI the result defaults to true.
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.EditCutMachineParameters(solrozoCamCuttingMachine, editorTypeAction);
                }
                finally
                {
                    // Handlers are detached in reverse order of attachment, inside finally, so an
                    // exception from the inner call does not leave them subscribed for the next
                    // call.
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool OpenDrafterPart(IEntity solrozoPart, string emfFile)
        {
            // Same attach, call and detach pattern; the part and file name are passed through
            // unchanged, and the result defaults to true without an inner UI.
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.OpenDrafterPart(solrozoPart, emfFile);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool OpenDrafterOffcut(IEntity solrozoOffcut)
        {
            // Defaults to true when there is no inner UI, like OpenDrafterPart.
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.OpenDrafterOffcut(solrozoOffcut);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    // waitForExit is handed to the inner call as given; its default of 0 is not
                    // interpreted here.
                    mParameterWindow = _ISolrozoCamUI.OpenDrafterAgi(agiName, waitForExit);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool SendToNester(
          List<long> partToProduceRefList,
          List<long> formatToUseRefList,
          string agiName,
          SolrozoCamCuttingMachine solrozoCamCuttingMachine,
          List<StockPlate> stockPlates,
          long waitForExit = 0)
        {
            // This method defaults to false, so a missing inner UI reports failure here while most
            // other operations report success.
            bool mParameterWindow = false;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    // The lists, machine and plates go to the inner UI untouched; this wrapper
                    // does not check for empty or null lists.
                    mParameterWindow = _ISolrozoCamUI.SendToNester(partToProduceRefList, formatToUseRefList, agiName, solrozoCamCuttingMachine, stockPlates, waitForExit);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool SendToPathFinder(
          List<long> nestingToSequenceList,
          List<long> nestingToEditList,
          long waitForExit = 0)
        {
            // Besides Started and Error, this call also forwards Message events from the inner UI
            // for its duration.
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                _ISolrozoCamUI.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.SendToPathFinder(nestingToSequenceList, nestingToEditList, waitForExit);
                }
                finally
                {
                    // Message is detached first, the reverse of the order in which it was
                    // attached.
                    _ISolrozoCamUI.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool SendToDocViewer(string agiName, long waitForExit = 0)
        {
            bool mParameterWindow = true;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                // DocViewer also forwards Message events and, like PathFinder, defaults to true.
                _ISolrozoCamUI.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.SendToDocViewer(agiName, waitForExit);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool OpenDrafterTube(IEntity solrozoTube, string emfFile)
        {
            // Defaults to false without an inner UI, unlike OpenDrafterPart, which takes the same
            // kinds of arguments.
            bool mParameterWindow = false;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.OpenDrafterTube(solrozoTube, emfFile);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        public bool OpenNestingTube(
          string barGuid,
          SolrozoCamCuttingMachine solrozoCamCuttingMachine)
        {
            bool mParameterWindow = false;
            if (_ISolrozoCamUI != null)
            {
                _ISolrozoCamUI.SolrozoCAMStarted += RaiseSolrozoCAMStarted;
                _ISolrozoCamUI.SolrozoCamError += RaiseSolrozoCAMError;
                // Also forwards Message events for the length of the call, and defaults to false
                // without an inner UI.
                _ISolrozoCamUI.SolrozoCamMessage += RaiseSolrozoMessageEvent;
                try
                {
                    mParameterWindow = _ISolrozoCamUI.OpenNestingTube(barGuid, solrozoCamCuttingMachine);
                }
                finally
                {
                    _ISolrozoCamUI.SolrozoCamMessage -= RaiseSolrozoMessageEvent;
                    _ISolrozoCamUI.SolrozoCamError -= RaiseSolrozoCAMError;
                    _ISolrozoCamUI.SolrozoCAMStarted -= RaiseSolrozoCAMStarted;
                }
            }
            return mParameterWindow;
        }

        /// <summary>
        /// Disposal is left entirely to the base class.
        /// </summary>
        public override void Dispose() => base.Dispose();

        /// <summary>
        /// The null-conditional invoke reads the delegate once, so nothing happens when there are
        /// no subscribers. A handler removed on another thread between the check and the call
        /// cannot cause a null reference.
        /// </summary>
        protected void RaiseSolrozoCAMStarted(int processId) => _SolrozoCAMStarted?.Invoke(processId);
    }
}
