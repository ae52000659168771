/*
 * Builds a list of wrapper nestings for a given name using the Actcut nesting engine.
 * FindNestingList gets the nesting entities for that name and starts a new engine with the context
 * and the first entity. It then adds every entity and reports any engine message as an error. Each
 * resulting Actcut nesting is wrapped in an ImplementationSolrozoCam.Nesting. SolrozoCamContext
 * must be set before the call, because its Context is passed to the engine.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Wpm.Implement.Manager;
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Actcut.TubeNestingManager;
using ValvoNia.Base;
using ValvoNia.Cad;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// 네스팅 관리자.
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Entity table names; the internal ones can also be used by other classes in this
        /// assembly.
        /// </summary>
        internal const string EntityNestingTable = "_NESTING";
        internal const string EntitySequencedNestingTable = "_SEQUENCED_NESTING";
        internal const string EntityToCutNestingTable = "_TO_CUT_NESTING";
        private const string EntityClosedNestingTable = "_CLOSED_NESTING";
        private const string FieldReference = "_REFERENCE";
        private const string FieldName = "_NAME";
        private const string FieldSheet = "_SHEET";
        private const string FieldCnFile = "_CN_FILE";
        private const string FieldDirectory = "_DIRECTORY";

        #region Public Event

        /// <summary>
        /// 최적화 전에 발생합니다.
        /// </summary>
        public event AgiFileEventHandler BeforeOptimize;

        /// <summary>
        /// 최적화가 완료되면 발생합니다. 
        /// </summary>
        public event AgiFileEventHandler OptimizeCompleted;

        /// <summary>
        /// 도큐뷰어 상하차배치도면이 변경되면 발생합니다.
        /// </summary>
        public event SolrozoMessageEventHandler DocViewerCompleted;

        #endregion

        #region Public Property

        /// <summary>
        /// Read by FindNestingList when it initialises the engine, so it must not be null by then.
        /// </summary>
        public ISolrozoCamContext SolrozoCamContext { get; set; }

        #endregion

        #region 생성자

        public SolrozoCamNestingManager()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor, then stores the context.
        /// </summary>
        public SolrozoCamNestingManager(ISolrozoCamContext solrozoCamContext) 
            : this()
        {
            SolrozoCamContext = solrozoCamContext;
        }

        #endregion

        #region FindNestingList

        public List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> FindNestingList(string agiName)
        {
            // The Count() > 0 check comes first because First() below throws on an empty sequence;
            // with no entities the method skips the engine and returns an empty list.
            if (GetNestingEntities(agiName).ToEntityEnumerable() is IEnumerable<IEntity> nestingEntites && nestingEntites.Count() > 0)
            {
                Actcut.NestingManager.INestingEngine nestingEngine =
                    Actcut.NestingManager.NestingEngine.Create();
                try
                {
                    // The engine is initialised with the context and only the first entity, before
                    // any nesting is added.
                    nestingEngine.Init(
                        SolrozoCamContext.Context.ToContext(), 
                        nestingEntites.First());

                    string msg = default;
                    foreach (IEntity entity in nestingEntites)
                    {
                        // The engine reports problems through msg rather than by throwing; a
                        // non-empty message is raised as an error and the loop goes on.
                        nestingEngine.AddNesting(entity, ref msg);

                        if (!string.IsNullOrEmpty(msg))
                        {
                            RaiseSolrozoCAMError(msg);
                        }
                    }

                    if (nestingEngine.NestingList.ToList() is List<Actcut.NestingManager.INesting> actcutNestcingList)
                    {
                        // If the engine yields no nestings, control falls through to the empty
                        // list at the end.
                        if (actcutNestcingList.Any())
                        {
                            List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting> nestingList =
                             new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting>();

                            foreach (var actcutNesting in actcutNestcingList)
                            {
                                nestingList.Add(new ImplementationSolrozoCam.Nesting(actcutNesting));
                            }

                            return nestingList;
                        }
                    }
                }
                catch (Exception exception)
                {
                    // The exception is logged with the name, then raised as an error and not
                    // rethrown, so the caller gets an empty list.
                    Log.WriteLog(exception, nameof(FindNestingList) + " agiName - " + agiName, "", false);
                    RaiseSolrozoCAMError(exception.Message);
                }
            }

            // Returns an empty list instead of null, so callers can iterate without a null check.
            return new List<Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting>();
        }

        #endregion
          
    }
}
