/*
 * Runs automatic marking over part rows. OnLoadData fetches per-part statistics, either for one
 * import when the context carries an import number or for a level and element otherwise.
 * ActionPartRow then checks the options, looks up each row's statistics by part id, and hands
 * simple, non-custom-profile parts to an AutoMarkProcess whose invoke and log events are relayed
 * to the base action. OnLoadData must have run before any row is handled, since ActionPartRow
 * reads the statistics list it fills without a null check.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.AutoProcessing;
using System;
using System.Linq;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public class AddAutoMarkPartAction : PartActionBase, IAutoAction
    {
        #region Props

        /// <summary>
        /// Statistics keyed by part id, filled by OnLoadData and only read afterwards, so a row
        /// handled before loading fails on the first lookup.
        /// </summary>
        private AutoMarkPartStatList _autoMarkPartStatList;

        public override string Name
        {
            get
            {
                return "Auto-marquage";
            }
        }

        public override bool DisplayNotUpdatedParts
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// -1 means no import. Only a positive value selects the import-based load in OnLoadData,
        /// so 0 also falls back to level loading.
        /// </summary>
        private int _importId = -1;

        #endregion

        #region Constructor

        public AddAutoMarkPartAction(IPartActionContext partActionForm, object parameter, Jalvavel.Processes.Plm.AutoProcessing.ProcessingObject processingObject = null)
            : base(partActionForm, parameter, processingObject)
        {
            if (partActionForm.NoImport != null)
                _importId = partActionForm.NoImport.Value;

        }


        /// <summary>
        /// After the base step has run, this throws AutoMarkOptionsException when the parameter is
        /// not an AutoMarkOptions (null included) or its Validate returns false.
        /// </summary>
        protected override void OnProcessStarting(object param)
        {
            base.OnProcessStarting(param);
            AutoMarkOptions options = param as AutoMarkOptions;
            if (options == null || !options.Validate())
                throw new AutoMarkOptionsException();
        }


        #endregion

        #region Methods
        protected override bool ActionPartRow(NormeLin.Plm.Part.Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool markingOK = false;

            // The options are checked again for every row, so an invalid parameter stops
            // processing at the first row.
            OnProcessStarting(param);

            AutoMarkPartStat autoMarkPartStat = null;
            if (_autoMarkPartStatList.Contains(partRow.PCE_ID.ToInt32()))
                autoMarkPartStat = _autoMarkPartStatList[partRow.PCE_ID.ToInt32()];

            if (!partRow.IsComplex)
            {
                if (!partRow.IsCustomProfile)
                {
                    if (autoMarkPartStat != null)
                    {
                        AutoMarkProcessArgs arg = new AutoMarkProcessArgs(param as AutoMarkOptions, autoMarkPartStat, partRow, checkedElementName, true);
                        AutoMarkProcess oAM = new AutoMarkProcess();
                        // Each row gets a new process with its own handlers, so that process's
                        // events reach this action's invoke and log plumbing.
                        oAM.InvokeMethod += new InvokeMethodEventHandler(OnInvokeMethodHandle);
                        oAM.Log += new LogEventHandler(OnLogHandle);
                        markingOK = oAM.Run(arg);
                        return markingOK;
                    }
                }
            }
            // Complex parts, custom profiles and parts with no loaded statistics all reach this
            // line, log this warning and return false.
            OnLog(ValvoNia.Base.Enums.LogEventType.Warning, string.Format("La pièce {0} est un profil spécial, l'auto marquage est impossible.", checkedElementName, ValvoNia.Base.Traduction.TradWord("elementImport")), "");
            return markingOK;
        }

        protected override string GetDescription()
        {
            return "Création automatique des marques associées aux importations";
        }

        protected override void OnLoadData(ValvoNia.Base.Enums.Level? level, int elementId)
        {
            if(_importId > 0)
                _autoMarkPartStatList = NormeLin.Plm.Part.Part_Factory.GetForImportPartStatForAutoMarking(_importId);
            else
            {
                // With no import, a level is required; a null level throws here.
                if (level != null)
                    _autoMarkPartStatList = NormeLin.Plm.Part.Part_Factory.GetPartStatForAutoMarking(level.Value, elementId, this.SubAssemblyManagement);
                else
                    throw new InvalidOperationException();
            }
            base.OnLoadData(level, elementId);
        }
        
        void IAutoAction.Run()
        {
            base.Run();
        }

        #region Events handle

        void OnInvokeMethodHandle(object sender, InvokeMethodEventArgs e)
        {
            base.OnInvokeMethod(e.MethodInvoker);
        }


        void OnLogHandle(object sender, LogEventArgs e)
        {
            base.OnLog(this, e);
        }

        #endregion

        #endregion
    }
}
