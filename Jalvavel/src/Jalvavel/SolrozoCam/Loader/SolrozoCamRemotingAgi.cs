/*
 * Forwards nesting, stock-plate and part-production requests to a remote object through the
 * base-class helpers. Each public method fills a Type array with the runtime types of the items it
 * then hands to SetSolrozoCamConstructor, either on solrozoCamType or, for Optimize, on
 * solrozoCamWrapperType. It then calls SolrozoCamMethod with its own name via nameof and its
 * caller's arguments, and turns the untyped result into a typed value with a fallback such as
 * false, an empty list or null. Five methods wrap the call in a RegisterEvent/UnregisterEvent
 * pair, and four events kept in lock-free delegate fields are fired by protected Raise methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using static Jalvavel.SolrozoCam.Loader.SolrozoCamRemotingBase;

namespace Jalvavel.SolrozoCam.Loader
{
    public partial class SolrozoCamRemotingAgi : SolrozoCamRemotingBase, IDisposable
    {
        private const string SolrozoCamNestingJobSuffix = "_NESTING";

        /// <summary>
        /// Both arguments go straight to the base constructor, and nothing else is set up here.
        /// </summary>
        public SolrozoCamRemotingAgi(string solrozoCamWrapperPath, string modelName) : base(solrozoCamWrapperPath, modelName)
        {
        }

        /// <summary>
        /// Holds the BeforeOptimize subscribers and is null while there are none;
        /// RaiseBeforeOptimizeEvent reads it directly.
        /// </summary>
        private AgiFileEventHandler beforeOptimize;
        public event AgiFileEventHandler BeforeOptimize
        {
            // The add accessor changes the field without a lock: it builds a new combined delegate
            // from a snapshot and publishes it only if the field still holds that snapshot,
            // retrying otherwise.
            add
            {
                var oldVal = beforeOptimize;
                AgiFileEventHandler newVal;
                AgiFileEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (AgiFileEventHandler)Delegate.Combine(curVal, value);
                    // CompareExchange returns the value it found in the field, so the swap took
                    // effect only when that value equals curVal; if another thread changed the
                    // field in between, the loop runs again on the fresher value.
                    oldVal = Interlocked.CompareExchange(ref beforeOptimize, newVal, curVal);
                } while (oldVal != curVal);
            }
            // Delegate.Remove drops the last matching occurrence of value; removing a handler that
            // was never added leaves the list as it was, and removing the only handler leaves the
            // field null.
            remove
            {
                var oldVal = beforeOptimize;
                AgiFileEventHandler newVal;
                AgiFileEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (AgiFileEventHandler)Delegate.Remove(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref beforeOptimize, newVal, curVal);
                } while (oldVal != curVal);
            }
        }

        /// <summary>
        /// Holds the OptimizeCompleted subscribers and is read by RaiseOptimizeCompletedEvent; its
        /// accessors use the same compare-and-retry loop as BeforeOptimize.
        /// </summary>
        private AgiFileEventHandler optimizeCompleted;
        public event AgiFileEventHandler OptimizeCompleted
        {
            add
            {
                var oldVal = optimizeCompleted;
                AgiFileEventHandler newVal;
                AgiFileEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (AgiFileEventHandler)Delegate.Combine(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref optimizeCompleted, newVal, curVal);
                } while (oldVal != curVal);
            }
            remove
            {
                var oldVal = optimizeCompleted;
                AgiFileEventHandler newVal;
                AgiFileEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (AgiFileEventHandler)Delegate.Remove(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref optimizeCompleted, newVal, curVal);
                } while (oldVal != curVal);
            }
        }
		
		/// <summary>
		/// Backing field for SolrozoCAMError; its name differs in spelling from the event, so it is
		/// read directly by that name in RaiseSolrozoCAMError.
		/// </summary>
		private Error alamCAMError;
        /// <summary>
        /// Uses the same compare-and-retry pattern as the events above, applied to alamCAMError.
        /// </summary>
        public event Error SolrozoCAMError
        {
            add
            {
                var oldVal = alamCAMError;
                Error newVal;
                Error curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (Error)Delegate.Combine(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref alamCAMError, newVal, curVal);
                } while (oldVal != curVal);
            }
            remove
            {
                var oldVal = alamCAMError;
                Error newVal;
                Error curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (Error)Delegate.Remove(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref alamCAMError, newVal, curVal);
                } while (oldVal != curVal);
            }
        }

        /// <summary>
        /// Holds the SolrozoCAMEvent subscribers and is read by RaiseSolrozoCAMEvent; it is updated
        /// with the same lock-free loop.
        /// </summary>
        private SolrozoMessageEventHandler  solrozoCAMEvent;
        public event SolrozoMessageEventHandler SolrozoCAMEvent
        {
            add
            {
                var oldVal = solrozoCAMEvent;
                SolrozoMessageEventHandler newVal;
                SolrozoMessageEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (SolrozoMessageEventHandler)Delegate.Combine(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref solrozoCAMEvent, newVal, curVal);
                } while (oldVal != curVal);
            }
            remove
            {
                var oldVal = solrozoCAMEvent;
                SolrozoMessageEventHandler newVal;
                SolrozoMessageEventHandler curVal;

                do
                {
                    curVal = oldVal;
                    newVal = (SolrozoMessageEventHandler)Delegate.Remove(curVal, value);
                    oldVal = Interlocked.CompareExchange(ref solrozoCAMEvent, newVal, curVal);
                } while (oldVal != curVal);
            }
        }

        /// <summary>
        /// With a null cuttingMachine, nothing is sent and an empty list is returned. Otherwise the
        /// remote object is built from both the context item and the machine item, and the
        /// AgiFileStatusChanged bridge stays registered for the length of the call.
        /// </summary>
        public List<long> SendPartToProduction(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<NestPart> nestParts,
            string plmUserName, bool validPrep, bool forceCreation = false)
        {
            var returnData = new List<long>();

            if (cuttingMachine != null)
            {
                var remotingContext = context.RemotingContext;

                // The bridge is registered before the constructor is set and before the call, so
                // status changes raised during the call can reach AgiFileReleaseStatusChanged.
                RegisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
                Type[] argsType;
                // Each argsType entry is the runtime type of the item passed after it to
                // SetSolrozoCamConstructor, in the same order; adding a constructor item means
                // extending both the array and the argument list.
                argsType = new Type[2];
                argsType[0] = remotingContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem);
                // nameof passes the string "SendPartToProduction", so renaming this method changes
                // the name sent. forceCreation is forwarded as false unless the caller sets it.
                var result = SolrozoCamMethod(solrozoCamType, nameof(SendPartToProduction), 
                    nestParts, plmUserName, validPrep, forceCreation);
                // Unregister runs only if SolrozoCamMethod returns normally; an exception thrown by
                // the call leaves the bridge registered.
                UnregisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
                
                // A null result keeps the empty list built at the start, so callers get an empty
                // list rather than null in that case.
                if (result != null)
                {
                    if (result is IEnumerable<long>)
                        returnData = result as List<long>;
                }
            }

            return returnData;
        }

        /// <summary>
        /// Same two-item construction as SendPartToProduction, but no event bridge is registered,
        /// so status changes during this call are not routed.
        /// </summary>
        public bool RemovePartFromProduction(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, 
            List<NestPart> nestParts)
        {
            var returnData = false;

            if (cuttingMachine != null)
            {
                var remotingContext = context.RemotingContext;

                Type[] argsType;
                argsType = new Type[2];
                argsType[0] = remotingContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem);

                var result = SolrozoCamMethod(solrozoCamType, nameof(RemovePartFromProduction),nestParts);
                // A null result counts as false; a non-null result that is not a boxed bool makes
                // the cast throw InvalidCastException.
                if (result == null)
                    result = false;
                returnData = (bool) result;
            }

            return returnData;
        }

        /// <summary>
        /// Same shape as RemovePartFromProduction, but the parts are identified by a list of GUID
        /// strings instead of NestPart objects.
        /// </summary>
        public bool RemovePartList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<string> partGuidToRemove)
        {
            var returnData = false;

            if (cuttingMachine != null)
            {
                var remotingContext = context.RemotingContext;

                Type[] argsType;
                argsType = new Type[2];

                argsType[0] = remotingContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem);

                var result = SolrozoCamMethod(solrozoCamType, nameof(RemovePartList), partGuidToRemove);
                if (result == null)
                    result = false;
                returnData = (bool) result;
            }

            return returnData;
        }

        /// <summary>
        /// Like SendPartToProduction, this registers the AgiFileStatusChanged bridge around the
        /// call, but it reduces the result to a bool.
        /// </summary>
        public bool UpdatePartList(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<NestPart> nestParts)
        {
            var returnData = false;

            if (cuttingMachine != null)
            {
                var remotingContext = context.RemotingContext;

                RegisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
                Type[] argsType;
                argsType = new Type[2];
                argsType[0] = remotingContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem);

                var result = SolrozoCamMethod(solrozoCamType, nameof(UpdatePartList), nestParts);
                UnregisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
                if (result == null)
                    result = false;
                returnData = (bool) result;
            }

            return returnData;
        }

        /// <summary>
        /// Runs with the two-item construction and no event bridge; a null machine gives false
        /// without any remote call.
        /// </summary>
        public bool DoAutomaticMachining(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<NestPart> nestParts)
        {
            var returnData = false;

            if (cuttingMachine != null)
            {
                var remotingContext = context.RemotingContext;

                Type[] argsType;
                argsType = new Type[2];
                argsType[0] = remotingContext.SolrozoCamType;
                argsType[1] = cuttingMachine.SolrozoCamItem.GetType();
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem, cuttingMachine.SolrozoCamItem);

                var result = SolrozoCamMethod(solrozoCamType, nameof(DoAutomaticMachining), nestParts);
                if (result == null)
                    result = false;
                returnData = (bool) result;
            }

            return returnData;
        }
        
        /// <summary>
        /// Needs no cutting machine, so only the context item builds the remote object. There is no
        /// null guard, and a null context throws at the first line.
        /// </summary>
        public bool SetStockPlates(SolrozoCamRemotingContext context, List<StockPlate> stockPlates, string agiName, bool updateOnly = false)
        {
            var remotingContext = context.RemotingContext;
            RegisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            // agiName names the nesting file the plates go to; updateOnly is forwarded as false
            // unless set.
            var result = SolrozoCamMethod(solrozoCamType, nameof(SetStockPlates), stockPlates, agiName, updateOnly);
            UnregisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// Handles a single plate with a one-item construction and no event bridge; a null result
        /// counts as false.
        /// </summary>
        public bool ChangeStockPlates(SolrozoCamRemotingContext context, StockPlate stockPlate, string agiName)
        {

            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(ChangeStockPlates), stockPlate, agiName);

            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// Progress for each nesting file is raised through BeforeOptimize and OptimizeCompleted
        /// while the call runs. It returns the exceptions reported by the remote side, or an empty
        /// list when the machine is null or nothing usable comes back.
        /// </summary>
        public List<Exception> Optimize(SolrozoCamRemotingContext context, RemoteItem cuttingMachine, List<MaterialData> bradavanMaterialData, int maxTime,
            bool doNesterOptimize, bool doPathFinder)
        {
            var returnData = new List<Exception>();

            if (cuttingMachine != null)
            {
                // These three bridges are registered on the wrapper type, not on solrozoCamType,
                // because Optimize is invoked on the wrapper; progress of each nesting file is
                // reported back through BeforeOptimize and OptimizeCompleted.
                RegisterEvent(solrozoCamWrapperType, nameof(BeforeOptimize), nameof(RaiseBeforeOptimizeEvent));
                RegisterEvent(solrozoCamWrapperType, nameof(OptimizeCompleted), nameof(RaiseOptimizeCompletedEvent));
                RegisterEvent(solrozoCamWrapperType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));

                var remotingContext = context.RemotingContext;
                Type[] argsType;
                argsType = new Type[1];
                argsType[0] = remotingContext.SolrozoCamType;
                // Here only the context item is used to build the wrapper object, and the cutting
                // machine's item is sent as the first method argument.
                SetSolrozoCamConstructor(solrozoCamWrapperType, argsType, remotingContext.SolrozoCamItem);

                var result =
                    SolrozoCamMethod(solrozoCamWrapperType, nameof(Optimize), cuttingMachine.SolrozoCamItem,
                        bradavanMaterialData, maxTime, doNesterOptimize, doPathFinder);

                // The bridges are unregistered in the reverse order of registration, so the last
                // one added is the first one removed.
                UnregisterEvent(solrozoCamWrapperType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
                UnregisterEvent(solrozoCamWrapperType, nameof(OptimizeCompleted), nameof(RaiseOptimizeCompletedEvent));
                UnregisterEvent(solrozoCamWrapperType, nameof(BeforeOptimize), nameof(RaiseBeforeOptimizeEvent));

                // A null result or one that is not a List<Exception> keeps the empty list, so
                // callers can iterate without a null check.
                if (result != null)
                {
                    if (result is List<Exception>)
                        returnData = result as List<Exception>;
                }
            }

            return returnData;
        }

        /// <summary>
        /// Returns the version map for one nesting file, or null when the result is null or is not
        /// a Dictionary&lt;string, int&gt;.
        /// </summary>
        public Dictionary<string, int> ReadAgiVersions(SolrozoCamRemotingContext context, string agiName)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(ReadAgiVersions), agiName);
            if (result != null)
                if (result.GetType().IsGenericType)
                    if (result is Dictionary<string, int>)
                        return result as Dictionary<string, int>;

            return null;
        }
        
        /// <summary>
        /// Unlike FindNestingRefList, this returns an empty list rather than null when the remote
        /// call gives back nothing.
        /// </summary>
        public List<long> GetSolrozoCamStockPlateRefList(SolrozoCamRemotingContext context, List<StockPlate> stockPlates)
        {
            var returnData = new List<long>();

            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(GetSolrozoCamStockPlateRefList), stockPlates);
            if (result != null)
            {
                if (result is IEnumerable<long>)
                    returnData = result as List<long>;
            }

            return returnData;
        }

        /// <summary>
        /// The `as` cast gives null for a null result or any other type, so callers must handle
        /// null here even though other list methods default to an empty list.
        /// </summary>
        public List<PlateNesting> GetNestingList(SolrozoCamRemotingContext context, string nestingName, MaterialData materialData, 
            bool forceExplode = false)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            // forceExplode is forwarded as false unless the caller sets it.
            var result = SolrozoCamMethod(solrozoCamType, nameof(GetNestingList), nestingName, materialData, forceExplode);
            return result as List<PlateNesting>;
        }

        /// <summary>
        /// All eight values are forwarded in this exact positional order, so the order of
        /// parameters here must match the order the remote method expects.
        /// </summary>
        public bool SetNestingInfos(SolrozoCamRemotingContext context, string agiName, PlateNesting plateNesting, string contract, 
            string project, string barIdt, string barCode, int barPcsId, string plmUserName)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            // Null counts as false, and a non-bool result makes the cast below throw.
            var result = SolrozoCamMethod(solrozoCamType, nameof(SetNestingInfos), agiName, plateNesting, contract, project, 
                barIdt, barCode, barPcsId, plmUserName);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// barIdts is forwarded as a whole dictionary in one call rather than entry by entry.
        /// </summary>
        public bool SetNestingBarIdt(SolrozoCamRemotingContext context, string agiName, Dictionary<string, string> barIdts)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(SetNestingBarIdt), agiName, barIdts);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// Forwards the stock plates for one nesting file; a null result counts as false.
        /// </summary>
        public bool SetNestingCastingInfos(SolrozoCamRemotingContext context, string agiName, List<StockPlate> stockPlates)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(SetNestingCastingInfos), agiName, stockPlates);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// dprGenerationMethod is forwarded as a plain int, with no range check in this method.
        /// </summary>
        public bool SetCustomNestingInfos(SolrozoCamRemotingContext context, string agiName, PlateNesting plateNesting, 
            MaterialData materialData, int dprGenerationMethod)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(SetCustomNestingInfos), 
                agiName, plateNesting, materialData, dprGenerationMethod);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// It fills the two trailing positions, where GetNestingList passes materialData and
        /// forceExplode, with null and false; a non-list result becomes null through the cast.
        /// </summary>
        public List<PlateNesting> GetNestingStages(SolrozoCamRemotingContext context, string nestingName)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(GetNestingStages), nestingName, null, false);
            return result as List<PlateNesting>;
        }

        /// <summary>
        /// Returns null, unlike GetSolrozoCamStockPlateRefList, which returns an empty list when
        /// nothing comes back.
        /// </summary>
        public List<long> FindNestingRefList(SolrozoCamRemotingContext context, string nestingName, Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage nestingStage)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            // nestingStage is forwarded as the enum value the caller gave.
            var result = SolrozoCamMethod(solrozoCamType, nameof(FindNestingRefList), nestingName, nestingStage);
            if (result != null)
            {
                if (result is IEnumerable<long>)
                    return result as List<long>;
            }

            return null;
        }

        /// <summary>
        /// Returns null unless the remote call gives back a PartsGuidUsedInAgi instance.
        /// </summary>
        public PartsGuidUsedInAgi GetNestingListPartsUsed(SolrozoCamRemotingContext context, string nesBonFilter, 
            string agiFileName)
        {
            PartsGuidUsedInAgi returnData = null;
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(GetNestingListPartsUsed), nesBonFilter, agiFileName);
            if (result != null)
            {
                if (result is PartsGuidUsedInAgi)
                    returnData = result as PartsGuidUsedInAgi;
            }

            return returnData;
        }

        /// <summary>
        /// deleteReference is forwarded unchanged; a null result counts as false.
        /// </summary>
        public bool RemovePartListFromNesting(SolrozoCamRemotingContext context, string agiFileName, 
            List<string> partGuidToRemove, bool deleteReference)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(RemovePartListFromNesting),  agiFileName, 
                partGuidToRemove, deleteReference);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// Any value returned by the remote call is discarded, so callers get no success indication
        /// from this method.
        /// </summary>
        public void GenerateAgiPreview(SolrozoCamRemotingContext context, List<MaterialData> bradavanMaterialData)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            SolrozoCamMethod(solrozoCamType, nameof(GenerateAgiPreview), bradavanMaterialData);
        }

        /// <summary>
        /// This is the one method here that checks context for null; a null context makes it return
        /// without doing anything.
        /// </summary>
        public void DeleteAgiFile(SolrozoCamRemotingContext context, string agiRootName, bool deleteReference)
        {
            if (context != null)
            {
                var remotingContext = context.RemotingContext;
                Type[] argsType;
                argsType = new Type[1];
                argsType[0] = remotingContext.SolrozoCamType;
                SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

                SolrozoCamMethod(solrozoCamType, nameof(DeleteAgiFile), agiRootName, deleteReference);
            }
        }

        /// <summary>
        /// The bridge is registered around the call. The new machine's item goes as a method
        /// argument, not a constructor item, and a null result becomes an empty string.
        /// </summary>
        public string ChangeAgiWs(SolrozoCamRemotingContext context, MaterialData materialData, RemoteItem newCuttingMachine)
        {

            var remotingContext = context.RemotingContext;

            RegisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(ChangeAgiWs), materialData, newCuttingMachine.SolrozoCamItem);
            UnregisterEvent(solrozoCamType, nameof(AgiFileStatusChanged), nameof(AgiFileReleaseStatusChanged));

            if (result == null)
                result = string.Empty;
            // A non-null result that is not a string makes this cast throw InvalidCastException.
            return (string)result;
        }

        /// <summary>
        /// The cutting machine here is forwarded as a method argument; color is sent as the
        /// System.Drawing.Color value, and a null result counts as false.
        /// </summary>
        public bool AddNesting(SolrozoCamRemotingContext context, string agiName, MaterialData materialData, PlateNesting plateNesting,
            RemoteItem cuttingMachine, List<long> partToProduceRefList, int dprGenerationMethod, Color color)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(AddNesting), agiName, materialData, plateNesting, 
                cuttingMachine.SolrozoCamItem, partToProduceRefList, dprGenerationMethod, color);
            if (result == null)
                result = false;
            return (bool)result;
        }

        /// <summary>
        /// renamedNestings is forwarded as given, and the remote result is discarded.
        /// </summary>
        public void UpdateListPlateName(SolrozoCamRemotingContext context, string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            SolrozoCamMethod(solrozoCamType, nameof(UpdateListPlateName), oldAgiName, newAgiName, renamedNestings);
        }

        /// <summary>
        /// Returns null, not an empty dictionary, when the result is null or has another type.
        /// </summary>
        public Dictionary<string, string> GetPgmNames(SolrozoCamRemotingContext context, List<string> barGuids)
        {
            Dictionary<string, string> output = null;

            var remotingContext = context.RemotingContext;
            Type[] argsType;
            argsType = new Type[1];
            argsType[0] = remotingContext.SolrozoCamType;
            SetSolrozoCamConstructor(solrozoCamType, argsType, remotingContext.SolrozoCamItem);

            var result = SolrozoCamMethod(solrozoCamType, nameof(GetPgmNames), barGuids);
            if (result != null)
                if (result is Dictionary<string, string>)
                    output = result as Dictionary<string, string>;

            return output;
        }

        /// <summary>
        /// The body is empty, so disposing leaves event subscribers and all base-class state as
        /// they were.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Copying the field into a local means a concurrent unsubscribe between the null check and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        protected void RaiseBeforeOptimizeEvent(string agiFilePath, MaterialData materialData)
        {
            var handler = beforeOptimize;
            if (handler == null)
                return;

            handler(agiFilePath, materialData);
        }

        /// <summary>
        /// Uses the same local-copy pattern; with no subscribers it returns without doing anything.
        /// </summary>
        protected void RaiseOptimizeCompletedEvent(string agiFilePath, MaterialData materialData)
        {
            var handler = optimizeCompleted;
            if (handler == null)
                return;

            handler(agiFilePath, materialData);
        }

        /// <summary>
        /// Reads the differently spelled backing field alamCAMError; subscribers of SolrozoCAMError
        /// are the ones invoked.
        /// </summary>
        protected void RaiseSolrozoCAMError(string message)
        {
            var handler = alamCAMError;
            if (handler == null)
                return;

            handler(message);
        }

        /// <summary>
        /// Reads solrozoCAMEvent once into a local, so the same invocation list is both tested and
        /// called, even if other threads change subscriptions meanwhile.
        /// </summary>
        protected void RaiseSolrozoCAMEvent(string message)
        {
            var handler = solrozoCAMEvent;
            if (handler == null)
                return;

            handler(message);
        }
    }
}
