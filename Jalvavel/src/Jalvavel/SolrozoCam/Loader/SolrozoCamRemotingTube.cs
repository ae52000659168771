/*
 * Wraps a set of remote tube, nesting and plasma-source operations behind typed methods on top of
 * SolrozoCamRemotingBase, and exposes two lock-free events for error and message text. Every
 * public operation follows one order: read the context's remoting context, call
 * SetSolrozoCamConstructor with a target name and a single argument of the context's
 * SolrozoCamType, register event bindings under that same name, invoke a named method through
 * SolrozoCamMethod, then unregister in a finally block in reverse order. The untyped object that
 * comes back is narrowed to the method's return type. The two protected Raise methods read the
 * delegate fields that the event accessors update.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Loader
{
    public class SolrozoCamRemotingTube : SolrozoCamRemotingBase
    {
        /// <summary>
        /// Backing delegate for SolrozoCAMError; null means no subscribers. It is written only
        /// through Interlocked.CompareExchange in the accessors and read once into a local by
        /// RaiseSolrozoCAMError.
        /// </summary>
        private Error _aLMACAMError;
        /// <summary>
        /// Backing delegate for SolrozoCamMessage, kept under the same rules as the error field
        /// above.
        /// </summary>
        private SolrozoMessageEventHandler _aLMACAMMessage;
        public event Error SolrozoCAMError
        {
            add
            {
                Error error;
                // Lock-free subscribe: take a snapshot, build the combined delegate from it, and
                // publish it only if the field still holds that snapshot. CompareExchange returns
                // the field's value from before the exchange. If that differs from the snapshot,
                // another thread changed the field in between, and the loop retries with the
                // fresher value instead of overwriting that change. Example: threads A and B both
                // read null; A installs hA, B's exchange returns hA, so B loops and installs
                // hA+hB.
                var aLMACAMError = _aLMACAMError;
                do
                {
                    error = aLMACAMError;
                    // Delegate.Combine treats a null side as empty, so the first subscriber yields
                    // just value.
                    var value2 = (Error)Delegate.Combine(error, value);
                    aLMACAMError = Interlocked.CompareExchange(ref _aLMACAMError, value2, error);
                } while ((object)aLMACAMError != error);
            }
            remove
            {
                Error error;
                // Same retry loop for unsubscribe. Delegate.Remove drops the last occurrence of
                // value from the invocation list, returns null when the list becomes empty, and
                // leaves the list unchanged when value was never added.
                var aLMACAMError = _aLMACAMError;
                do
                {
                    error = aLMACAMError;
                    var value2 = (Error)Delegate.Remove(error, value);
                    aLMACAMError = Interlocked.CompareExchange(ref _aLMACAMError, value2, error);
                } while ((object)aLMACAMError != error);
            }
        }

        /// <summary>
        /// Same lock-free scheme as SolrozoCAMError, written as an explicit loop that breaks once the
        /// exchange succeeds.
        /// </summary>
        public event SolrozoMessageEventHandler SolrozoCamMessage
        {
            add
            {
                SolrozoMessageEventHandler solrozoMessageEventHandler;
                var aLMACAMMessage = _aLMACAMMessage;
                while (true)
                {
                    solrozoMessageEventHandler = aLMACAMMessage;
                    var value2 = (SolrozoMessageEventHandler)Delegate.Combine(solrozoMessageEventHandler, value);
                    aLMACAMMessage = Interlocked.CompareExchange(
                        ref _aLMACAMMessage,
                        value2,
                        solrozoMessageEventHandler);
                    // Exit once the exchange saw the expected snapshot, which means the combined
                    // delegate is now published.
                    if ((object)aLMACAMMessage == solrozoMessageEventHandler)
                        break;
                }
            }
            remove
            {
                SolrozoMessageEventHandler solrozoMessageEventHandler;
                var aLMACAMMessage = _aLMACAMMessage;
                do
                {
                    solrozoMessageEventHandler = aLMACAMMessage;
                    var value2 = (SolrozoMessageEventHandler)Delegate.Remove(solrozoMessageEventHandler, value);
                    aLMACAMMessage = Interlocked.CompareExchange(
                        ref _aLMACAMMessage,
                        value2,
                        solrozoMessageEventHandler);
                } while ((object)aLMACAMMessage != solrozoMessageEventHandler);
            }
        }

        /// <summary>
        /// Passes both strings straight to the base constructor. This class adds no state beyond
        /// the two event fields.
        /// </summary>
        public SolrozoCamRemotingTube(string solrozoCamWrapperPath, string modelName) : base(solrozoCamWrapperPath, modelName)
        {
        }

        /// <summary>
        /// Builds a ReceiveTube target from the context and calls its ReceiveStepFileList with
        /// materialData. The result is returned only when it is a MaterialData, otherwise null.
        /// </summary>
        public MaterialData ImportStepFileList(SolrozoCamRemotingContext context, MaterialData materialData)
        {
            // Reading RemotingContext first means a null context throws before any setup or
            // registration happens.
            var remotingContext = context.RemotingContext;
            // The constructor signature holds one argument of the context's SolrozoCam type, matched
            // by the single SolrozoCamItem argument.
            Type[] argTypes = new Type[1] { remotingContext.SolrozoCamType };
            object result = null;
            // The same name string ties together the constructor setup, the event bindings and the
            // method call. A change to one must be made to all of them.
            SetSolrozoCamConstructor("ReceiveTube", argTypes, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ReceiveTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("ReceiveTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
            // The try covers only the remote call, so the bindings are undone whether it returns
            // or throws.
            try
            {
                result = SolrozoCamMethod("ReceiveTube", "ReceiveStepFileList", materialData);
            }
            finally
            {
                // Unregistering mirrors registration in reverse order.
                UnregisterEvent("ReceiveTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("ReceiveTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            // result is MaterialData is false both for null and for any other type, so both cases
            // return null. Otherwise the as cast cannot fail.
            return !(result is MaterialData) ? null : (result as MaterialData);
        }

        /// <summary>
        /// Calls ConstructMachinableTubeList on a ConstructTube target and reports its outcome as a
        /// bool.
        /// </summary>
        public bool CreateMachinableTubeList(SolrozoCamRemotingContext context, MaterialData materialData)
        {
            var remotingContext = context.RemotingContext;
            Type[] argTypes = new Type[1] { remotingContext.SolrozoCamType };
            var result = false;
            SetSolrozoCamConstructor("ConstructTube", argTypes, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "ConstructMachinableTubeList", materialData);
                // A null result gives false. A non-null result is unboxed as bool, so a value of
                // any other type throws InvalidCastException here, after which the finally still
                // unregisters.
                result = value != null && (bool)value;
            }
            finally
            {
                UnregisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Unlike the machine-operation calls, this one binds the CNCProgramGenerationError and
        /// CNCProgramSaveRequested events to nesting handler names.
        /// </summary>
        public List<PlateNesting> CreateNestingTubeBatchOrder(SolrozoCamRemotingContext context, MaterialData materialData)
        {
            var remotingContext = context.RemotingContext;
            Type[] argTypes = new Type[1] { remotingContext.SolrozoCamType };
            List<PlateNesting> result = null;
            SetSolrozoCamConstructor("ConstructTube", argTypes, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "CNCProgramGenerationError", "NestingErrorEventHandler");
            RegisterEvent("ConstructTube", "CNCProgramSaveRequested", "NestingMessageEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "CreateNestingTubeBatchOrder", materialData);
                // Returns the remote list when it is a List<PlateNesting>, otherwise null.
                result = (value == null || !(value is List<PlateNesting>)) ? null : (value as List<PlateNesting>);
            }
            finally
            {
                UnregisterEvent("ConstructTube", "CNCProgramSaveRequested", "NestingMessageEventHandler");
                UnregisterEvent("ConstructTube", "CNCProgramGenerationError", "NestingErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Passes removedBarList plus a literal true as a second argument to the remote
        /// DeleteBarList.
        /// </summary>
        public bool DeleteBarList(SolrozoCamRemotingContext context, List<string> removedBarList)
        {
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            var result = false;
            SetSolrozoCamConstructor("ConstructTube", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "DeleteBarList", removedBarList, true);
                // Same bool narrowing as CreateMachinableTubeList: null gives false.
                result = value != null && (bool)value;
            }
            finally
            {
                UnregisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Same sequence as DeleteBarList, but with part ids as ints and no extra argument.
        /// </summary>
        public bool Delete3DPartList(SolrozoCamRemotingContext context, List<int> removedPartList)
        {
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            var result = false;
            SetSolrozoCamConstructor("ConstructTube", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "Delete3DPartList", removedPartList);
                result = value != null && (bool)value;
            }
            finally
            {
                UnregisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Only the error event is bound here, not the message event.
        /// </summary>
        public RemoteItem GetTube(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, string partGuid)
        {
            object obj = null;
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            SetSolrozoCamConstructor("ConstructTube", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            try
            {
                // cuttingMachine.Id is read inside the try, so a null cuttingMachine throws after
                // registration but still reaches the finally.
                obj = SolrozoCamMethod("ConstructTube", "GetTubeInCuttingMachine", partGuid, cuttingMachine.Id);
            }
            finally
            {
                UnregisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            // The raw object goes to ConvertRemoteItem along with the listed property names. This
            // conversion runs outside the try, after the bindings are removed.
            return ConvertRemoteItem(obj, "Id", "PositionedCNCProgramGuid_1", null);
        }

        /// <summary>
        /// Performs the same steps as CreateNestingTubeBatchOrder, including the remote method
        /// name, the bindings and the narrowing of the result.
        /// </summary>
        public List<PlateNesting> ReadNestingTube(SolrozoCamRemotingContext context, MaterialData materialData)
        {
            var remotingContext = context.RemotingContext;
            Type[] argTypes = new Type[1] { remotingContext.SolrozoCamType };
            List<PlateNesting> result = null;
            SetSolrozoCamConstructor("ConstructTube", argTypes, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "CNCProgramGenerationError", "NestingErrorEventHandler");
            RegisterEvent("ConstructTube", "CNCProgramSaveRequested", "NestingMessageEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "CreateNestingTubeBatchOrder", materialData);
                result = (value == null || !(value is List<PlateNesting>)) ? null : (value as List<PlateNesting>);
            }
            finally
            {
                UnregisterEvent("ConstructTube", "CNCProgramSaveRequested", "NestingMessageEventHandler");
                UnregisterEvent("ConstructTube", "CNCProgramGenerationError", "NestingErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Targets PlasmaSource rather than ConstructTube and sends the whole list in one call. The
        /// result is kept only when it is a Dictionary&lt;MaterialData, List&lt;Tuple&lt;int,
        /// string&gt;&gt;&gt;, otherwise null.
        /// </summary>
        public Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(SolrozoCamRemotingContext context, List<MaterialData> materialDataList)
        {
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            Dictionary<MaterialData, List<Tuple<int, string>>> result = null;
            SetSolrozoCamConstructor("PlasmaSource", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("PlasmaSource", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("PlasmaSource", "SolrozoCAMMessage", "MachineOperationEventHandler");
            try
            {
                var value = SolrozoCamMethod("PlasmaSource", "GetStepFileListAmperage", materialDataList);
                result = (value == null || !(value is Dictionary<MaterialData, List<Tuple<int, string>>>))
                             ? null
                             : (value as Dictionary<MaterialData, List<Tuple<int, string>>>);
            }
            finally
            {
                UnregisterEvent("PlasmaSource", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("PlasmaSource", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Binds both workshop-sheet events, start and progress, to the same handler name.
        /// </summary>
        public List<string> ExportWorkshopSheet(SolrozoCamRemotingContext context, List<string> barGuidList)
        {
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            List<string> result = null;
            SetSolrozoCamConstructor("ConstructTube", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "TubeWorkShopSheetStart", "TccTubeWorkShopSheetCreationEventHandler");
            RegisterEvent("ConstructTube", "TubeWorkShopSheetProgress", "TccTubeWorkShopSheetCreationEventHandler");
            try
            {
                // as yields null for a null or non-List<string> result, without throwing.
                result = SolrozoCamMethod("ConstructTube", "CreateWorkShopSheetList", barGuidList) as List<string>;
            }
            finally
            {
                UnregisterEvent("ConstructTube", "TubeWorkShopSheetProgress", "TccTubeWorkShopSheetCreationEventHandler");
                UnregisterEvent("ConstructTube", "TubeWorkShopSheetStart", "TccTubeWorkShopSheetCreationEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Sends the int-to-int map to the remote UpdatePartReference. A null result gives false,
        /// and any other result is unboxed as bool.
        /// </summary>
        public bool UpdatePartReference(SolrozoCamRemotingContext context, Dictionary<int, int> partReferenceList)
        {
            var remotingContext = context.RemotingContext;
            Type[] array = new Type[1] { remotingContext.SolrozoCamType };
            var result = false;
            SetSolrozoCamConstructor("ConstructTube", array, new object[] { remotingContext.SolrozoCamItem });
            RegisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            RegisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
            try
            {
                var value = SolrozoCamMethod("ConstructTube", "UpdatePartReference", partReferenceList);
                result = value != null && (bool)value;
            }
            finally
            {
                UnregisterEvent("ConstructTube", "SolrozoCAMMessage", "MachineOperationEventHandler");
                UnregisterEvent("ConstructTube", "SolrozoCAMError", "MachineOperationErrorEventHandler");
            }
            return result;
        }

        /// <summary>
        /// Invokes every SolrozoCAMError subscriber with message and does nothing when none are
        /// subscribed. A subscriber that throws stops the rest of the invocation list, and the
        /// exception reaches the caller.
        /// </summary>
        protected void RaiseSolrozoCAMError(string message)
        {
            // Copy the field into a local before testing it. A concurrent unsubscribe can set the
            // field to null between the check and the call, but the local keeps the delegate that
            // was tested, so the call cannot hit null.
            var aLMACAMError = _aLMACAMError;
            if ((object)aLMACAMError != null)
            {
                aLMACAMError(message);
            }
        }

        /// <summary>
        /// Same snapshot-then-invoke pattern as RaiseSolrozoCAMError. With no subscribers, the message
        /// is dropped silently.
        /// </summary>
        protected void RaiseSolrozoMessageEvent(string message)
        {
            var aLMACAMMessage = _aLMACAMMessage;
            if ((object)aLMACAMMessage != null)
            {
                aLMACAMMessage(message);
            }
        }
    }
}
