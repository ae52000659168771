/*
 * Runs a deletion job against the tube application. The run args carry a flag set that chooses bar
 * deletion by name, 3D part deletion by id, or both, and each chosen list goes to the tube proxy.
 * While the calls run, proxy message events advance the progress count and are collected as
 * removed bar names, and error events are logged. Both handlers are detached in a finally block.
 * When the combined outcome is true, the collected names go into the result, and a run that
 * doesn't throw ends by reporting progress 100.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Tube
{
    public class SolrozoTubeDestructorRunArgs
    {
        /// <summary>
        /// The values are powers of two, so they can be combined; with None, neither deletion runs
        /// and the outcome stays false.
        /// </summary>
        [Flags]
        public enum SolrozoTubeDestructorCommand
        {
            None = 0,
            DeleteNesting = 1,
            Delete3DPart= 2,
        }
        SolrozoTubeDestructorCommand _commandList;
        public SolrozoTubeDestructorCommand CommandList {  get { return _commandList; } }
        public List<string> RemovedBarList { get; set; }
        public List<int> RemovedPartIdList { get; set; }
        /// <summary>
        /// The bar list wins when both lists are set: 3 bar names and 5 part ids give a total of 3,
        /// even when both commands are requested.
        /// </summary>
        public int NbTotal { 
            get 
            { 
                if(RemovedBarList != null)  return RemovedBarList.Count ; 
                if(RemovedPartIdList != null) return RemovedPartIdList.Count;    
                return 0; 
            } 
        }
        public SolrozoTubeDestructorRunArgs(SolrozoTubeDestructorCommand solrozoTubeDestructorCommand)
        {
            _commandList = solrozoTubeDestructorCommand;
        }
    }
    public class SolrozoTubeDestructorResult
    {
        public List<string> RemovedBarList { get; set; }
    }
    public class SolrozoTubeDestructor : ApplicationProcess<SolrozoTubeDestructorRunArgs, SolrozoTubeDestructorResult>
    {
        public override string Name => "TUBE_DESTRUCTION";
        public override string Text => "Suppression de nesting";

        /// <summary>
        /// Every message received by this instance is appended here, and OnRun never clears it, so
        /// a reused instance carries earlier messages into later results.
        /// </summary>
        List<string> removedBars = new List<string>();

        public SolrozoTubeDestructor()
        {
            TradStatus = false;
        }

        protected override void OnRun(RunParam<SolrozoTubeDestructorRunArgs, SolrozoTubeDestructorResult> param)
        {
            // Only an empty non-null bar list is rejected; a null list passes this check and is
            // handed to DeleteBarList as is.
            if(param.Args.RemovedBarList != null && param.Args.RemovedBarList.Count == 0)
            {
                throw new ArgumentNullException("La liste des barres à supprimer est nulle ou vide");
            }

            TubeApplicationProxy tubeProxy = new TubeApplicationProxy(ActcutManager.GetTubeApplicationInstance());

            if (tubeProxy == null)
            {
                throw new ArgumentNullException("Acma : pas de process");
            }

            var result = false;
            try
            {
                // The handlers are attached before the deletion calls so that messages raised
                // during them are counted; the finally block removes them so the proxy stops
                // calling into this instance.
                tubeProxy.Error += TubeProxy_ConnectionError;
                tubeProxy.SolrozoMessage += TubeProxy_SolrozoMessage;

                NbTotal = param.Args.NbTotal;
                NbProcessed = 0;

                // Both flags may be set; each requested deletion then runs.
                bool deleteNesting = (param.Args.CommandList & SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.DeleteNesting ) == SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.DeleteNesting;
                if (deleteNesting)
                {
                    result = DeleteBarsByName(tubeProxy , param.Args.RemovedBarList);
                }
                if ((param.Args.CommandList & SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.Delete3DPart ) == SolrozoTubeDestructorRunArgs.SolrozoTubeDestructorCommand.Delete3DPart )
                {
                    bool partResult = DeleteBarsById( tubeProxy, param.Args.RemovedPartIdList );
                    // With both flags set, the outcome is true only if both deletions succeed; for
                    // example, names succeeding and ids failing gives false.
                    result = deleteNesting ? result && partResult : partResult;
                }

                // On a false outcome, param.Result is left as it was and no names are assigned.
                if (result)
                {
                    if (param.Result == null)
                        param.Result = new SolrozoTubeDestructorResult();
                    param.Result.RemovedBarList = removedBars;
                }
            }
            finally
            {
                tubeProxy.SolrozoMessage -= TubeProxy_SolrozoMessage;
                tubeProxy.Error -= TubeProxy_ConnectionError;
            }
            OnProgressChanged(100, "",null);
        }

        private void TubeProxy_SolrozoMessage(string msg)
        {
            // The count is capped at the total, so extra messages cannot push it past the list
            // size, but each message is still recorded below.
            if(NbProcessed < NbTotal)
                NbProcessed ++;
            removedBars.Add(msg);

            ValvoNia.Base.Log.WriteLog(LogEventType.Information , msg, "TUBE_DESTRUCTION");
            Console.WriteLine(msg);
            OnProgressChanged(-1 , msg, null);
        }

        private void TubeProxy_ConnectionError(string msg)
        {
            ValvoNia.Base.Log.WriteLog(LogEventType.Error , msg, "TUBE_DESTRUCTION");
            Console.WriteLine(msg);
            // Besides the global log and the console, the error is also passed to OnLog.
            OnLog(LogEventType.Error, msg, "");
        }

        /// <summary>
        /// The proxy's boolean is returned unchanged; the names placed in the result come from the
        /// message events, not from this list.
        /// </summary>
        private bool DeleteBarsByName(TubeApplicationProxy tubeProxy, List<string> listBarSupprNesting)
        {            
            return tubeProxy.Obj.DeleteBarList(listBarSupprNesting);
        }

        private bool DeleteBarsById(TubeApplicationProxy tubeProxy, List<int> listBarSupprNesting)
        {            
            return tubeProxy.Obj.Delete3DPartList(listBarSupprNesting);
        }
    }
}
