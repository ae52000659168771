/*
 * Splits a part's profile at the given cuts into a sub-assembly built with the cut tool and the
 * given weld thickness. OnLoadData first loads the company's auto-mark options and the per-part
 * auto-mark statistics, from the import when there is one and otherwise from the level and
 * element. After a successful split of a part that had auto marks, ActionPartRow rebuilds the auto
 * marks on every new component from the original part's statistics. When no statistics exist for
 * that part, it logs a message instead.
 */
using System;
using Core = ValvoNia;
using NormeLin.Plm.Part;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.PartView;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.PartAction.Actions.SplitPartAction
{
    public class SplitPartAction : PartActionBase
    {
        public override string Name
        {
            get { return "Split"; }
        }

        public SplitPartAction(IPartActionContext partActionForm, SplitOptions parameter)
            : base(partActionForm, parameter)
        {

        }

        /// <summary>
        /// These are keyed by the original part id and filled in OnLoadData, so ActionPartRow
        /// depends on that load having run first.
        /// </summary>
        NormeLin.Plm.Part.AutoMarkPartStatList autoMarkPartStatList;
        AutoMarkOptions autoMarkOptions;

        protected override void OnLoadData(Core.Base.Enums.Level? level, int elementId)
        {
            autoMarkOptions = AutoMarkOptions.LoadFromCompany(Core.Base.CurrentCompany.ID);

            // The import number takes precedence over the level, and having neither throws.
            if (PartActionForm.NoImport != null)            
                autoMarkPartStatList = Part_Factory.GetForImportPartStatForAutoMarking(PartActionForm.NoImport.Value);            
            else
            {
                if (level != null)
                    autoMarkPartStatList = Part_Factory.GetPartStatForAutoMarking(level.Value, elementId, SubAssemblyManagement);
                else
                    throw new InvalidOperationException();
            }
            base.OnLoadData(level, elementId);

        }

        protected override bool ActionPartRow(NormeLin.Plm.Part.Part_Row partRow, string checkedElementName, object param, bool multiPart)
        {
            bool result = false;
            // Unlike shortening, these cases throw rather than return false, so callers must
            // filter such parts out beforehand.
            if (partRow.PartViewRow == null || partRow.IsComplex || partRow.IsCustomProfile)            
                throw new InvalidOperationException();

            SplitOptions options = (SplitOptions)param;

            // The original id is kept because the statistics lookup after the split is by the
            // source part, not by the new components.
            int preId = partRow.PCE_ID.ToInt32();
            PartView_Row partViewRow = partRow.PartViewRow;
            PartView_Row[] addedRows = null;

            OnInvokeMethod(() =>
            {
                // The !multiPart flag is passed on so a single-part run behaves differently from a
                // batch; addedRows is filled by the call.
                // The split's sub-assembly is made with the cut tool (the other version's SubAssemblyTool.Profile; chosen).
                result = partViewRow.BuildSplittedProfileSubAssembly(options.Cuts, SubAssemblyOptions.FromParam(SubAssemblyTool.Cut, options.WeldThickness), !multiPart, partRow.PCE_NAM.ToString(), out addedRows, false);
            });

            // The addedRows array comes from the split's out parameter and is read only when the
            // split reported success.
            if (result && partRow.HaveAutoMarks())
            {
                foreach (PartView_Row partView in addedRows)
                {
                    // Any auto marks a new component already carries are deleted before
                    // regeneration so they are not duplicated.
                    if (partView.GetPartRow().HaveAutoMarks())
                    {
                        partView.GetPartRow().DeleteAutoMark();
                    }
                    var partStat = autoMarkPartStatList[preId];
                    if (partStat != null)
                    {
                        // The third argument is true when the component's PCE_BOO_GUID equals 2.
                        var autoMarkArgs = new AutoMarkProcessArgs(autoMarkOptions, NormeLin.Plm.Part.AutoMarkPartStat.GetFromNewSubAssemblyComponent(partStat, partView, ((Part_Base_Row)partView.GetPartRow()).PCE_BOO_GUID.ToInt32() == 2, null), partView.GetPartRow(), checkedElementName, false);

                        var autoMarkProcess = new AutoMarkProcess();
                        // Messages from the auto-mark process are forwarded to this action's own
                        // log.
                        autoMarkProcess.Log += (sender, e) => { OnLog(this, e); };
                        autoMarkProcess.Run(autoMarkArgs);
                    }
                    else
                    {
                        OnLog(Core.Base.Enums.LogEventType.Info, string.Format("{0}: {1}", checkedElementName, Traduction.TradWord("Able create automatic notch")), "");
                    }
                }
            }

            return result;
        }

        protected override string GetDescription()
        {
            return "Split";
        }
    }
}
