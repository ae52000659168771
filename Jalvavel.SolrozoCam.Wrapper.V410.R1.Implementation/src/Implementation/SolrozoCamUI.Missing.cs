// Written from their callers (no piece of 4.1.0 declares them): the user interface's name tables and texts, the start and wait flags, the engine check and the editors' result check.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Model;
using Solrozo.BaseUI.ErrorMessage;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamUI
    {
        // The engine's entity types and fields the pieces read (chosen: the nesting and tube managers' own tables where they
        // name the same place, otherwise the name itself).
        private static class Constantes
        {
            internal static class EntityType
            {
                internal const string NestingField = "_NESTING";
            }

            internal static class SolidIdentifierManager
            {
                internal const string PartIdDotRev = "_PART_ID_DOT_REV";
            }

            internal static class ResourceModel
            {
                internal static class LabelType
                {
                    // A cut tube nesting, restored to the cut nestings before it is edited (the tube manager's closed table).
                    internal const string NestingSheet = "_CLOSED_NESTING_TUBE";
                }
            }

            internal static class PartReference
            {
                internal const string PartTypeField = "_PART_TYPE";
            }

            // The engine's unit names (135's at the same place).
            internal static class UniteResourceManager
            {
                internal const string Inch = "INCH";
                internal const string Millimetre = "MM";
            }
        }

        // The nesting types SendToNester sorts an agi's nestings by and the fields it and SendToPathFinder read or write (the
        // nesting manager's own tables: cut nestings are restored, sequenced ones restored by their sequence name, plain ones
        // edited again; fields chosen).
        private const string nEXPECTED_NESTING = "_CLOSED_NESTING";
        private const string nBASE_NESTING = "_SEQUENCED_NESTING";
        private const string nRESTORABLE_NESTING = "_NESTING";
        private const string nNESTING_TYPE_KEY = "_NESTING";
        private const string nATTRIBUTE_KEY_SEQUENCE_NAME = "_SEQUENCE_NAME";
        private const string nATTRIBUTE_KEY_NESTING_COMPIL_DATE = "_COMPIL_DATE";
        private const string nATTRIBUTE_KEY_NESTING_COMPIL_TIME = "_COMPIL_TIME";

        // The engine's start parameters: section, unit and language keys (135's at the same place).
        private const string InitSolrozoCamLang1 = "CommandLine";
        private const string InitSolrozoCamLang2 = "Unit";
        private const string InitSolrozoCamLang3 = "Language";

        // The error texts the requests raise (their texts did not come with the commit; chosen: the named one its name in
        // words, the numbered ones the names themselves).
        private const string nENTITY_IS_NOT_COMPATIBLE = "The entity is not compatible";
        private const string SolrozoCamUIErreur1 = "SolrozoCamUIErreur1";
        private const string SolrozoCamUIErreur2 = "SolrozoCamUIErreur2";
        private const string DrafterEnvoiToDrafterErreur2 = "DrafterEnvoiToDrafterErreur2";
        private const string ErreurEditeurTube = "ErreurEditeurTube";
        private const string SolrozoCamUIEnvoiVersCarpilotErreur0 = "SolrozoCamUIEnvoiVersCarpilotErreur0";
        private const string SolrozoCamUIEnvoiVersCarpilotErreur1 = "SolrozoCamUIEnvoiVersCarpilotErreur1";
        private const string SolrozoCamUIEnvoiVersCarpilotErreur2 = "SolrozoCamUIEnvoiVersCarpilotErreur2";

        // Set once the engine's Init has run (Init runs it at most once).
        private bool isInit;

        // Set by the connected-status event; WaitForActCutStart waits for it (135's isRemoteControlConnected, the one-letter
        // fields in declaration order).
        private bool rk;

        // The remote control's close: nothing in the tree cancels it.
        private CancellationToken onRemoteControlEventCancellationToken;

        // The caller's cancellation of a wait: nothing in the tree cancels it.
        private CancellationToken waitCancellationToken;

        private bool tj()
        {
            return waitCancellationToken.IsCancellationRequested;
        }

        // Read by SendToDocViewer after the workshop send: nothing sets it.
        private bool noDialog;

        // Tested by Dispose before closing the remote control: DisposeChild sets the child's; nothing sets the other, so
        // Dispose never closes it (as 178's).
        private bool isChildDisposeMethodCalled;
        private bool isDisposeMethodCalled;

        // The child's part of Dispose: the pieces' answer handlers come off the remote control.
        private void DisposeChild()
        {
            DetachSolrozoCamUIEventHandling();
            isChildDisposeMethodCalled = true;
        }

        /// <summary>
        /// Whether the engine's remote program already runs (the process name 178's remote-control getter looks up).
        /// </summary>
        private bool IsRunning()
        {
            return Process.GetProcessesByName("ActcutRemote").Any();
        }

        /// <summary>
        /// An editor request's outcome: a request the engine did not take (no id) whose messages are all the expected one
        /// (the parameter-only editors' "not supported" answer) counts as done; otherwise the request is waited for.
        /// </summary>
        private bool CheckApiResult(IRemoteControlId id, IErrorMessageList errors, int timeout, string expectedErrorMessage)
        {
            if (id == null && expectedErrorMessage != null && errors != null && errors.Count > 0
                && errors.Cast<IErrorMessage>().All(error => error.Message == expectedErrorMessage))
            {
                return true;
            }

            return WaitForResult(id, errors, timeout);
        }

        // The model update SendToDocViewer runs on each fabrication nesting: nothing shows what it writes.
        private readonly SolrozoCamModelManager solrozoCamModelManager = new SolrozoCamModelManager();

        private class SolrozoCamModelManager
        {
            internal Task UpdateNestingOperationsModelAsync(Wpm.Implement.Manager.IContext context, Wpm.Implement.Manager.IEntity nesting)
            {
                throw new NotImplementedException("SolrozoCamUI.SolrozoCamModelManager.UpdateNestingOperationsModelAsync: no piece shows what the 4.1.0 model update writes");
            }
        }

        // The print after a tube nesting edit created nestings: nothing shows what it prints.
        private void CustomPrintNestingTube(NestingTubeEditResponse nestingTubeEditResponse, string barGuid)
        {
            throw new NotImplementedException("SolrozoCamUI.CustomPrintNestingTube: no piece shows what the tube nesting print does");
        }
    }
}

namespace Jalvavel.SolrozoCam.Wrapper.InterfacesModel.Constants
{
    // The error text the drafter requests raise when the engine is not open (its text did not come with the commit; chosen:
    // its name in words).
    internal static class MsgString
    {
        internal const string MSG_ERROR_ALMACAM_CLOSED = "The CAM application is closed";
    }
}
