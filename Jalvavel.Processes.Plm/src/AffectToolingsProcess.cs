/*
 * Replaces the toolings of the parts selected by a table, an id field and an id list, one tooling
 * kind at a time. The caller sets the kind flags and UsinageAssemblage before running. For each
 * enabled kind, OnRun first deletes the existing toolings and then assigns new ones, in the fixed
 * order treatment/finishing, assembly, standard. The contour cut step at the end runs on every
 * run, whatever the flags.
 */
using ValvoNia.Base.Enums;
using NormeLin.Base;
using NormeLin.Base.Treatment_Tooling;
using NormeLin.Plm.Archiving;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.ToolStd;
using System;


namespace Jalvavel.Processes.Plm
{
    public class AffectToolingsProcess : ApplicationProcess<AffectToolingsArgs, object>
    {
        /// <summary>
        /// The default of -1 turns the assembly step off; only a value above 0 turns it on, and
        /// that value is passed to both assembly factory calls.
        /// </summary>
        int usinageAssemblage = -1;

        public override string Text { get { return SpMain.HD._10077; } } // Affecter les usinages a éléments
        public override string Name { get { return "S109_AffectToolingsProcess"; } }

        #region Constructor

        public AffectToolingsProcess() : base() 
        {
            TradStatus = false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Supprimer usinages standard puis les affectés.
        /// </summary>
        public bool UsinageStandard { get; set; }

        /// <summary>
        ///Supprimer usinages traitement puis les affectés.
        /// </summary>
        public bool UsinageTraitement { get; set; }

        /// <summary>
        /// Supprimer usinages finition puis les affectés.
        /// </summary>
        public bool UsinageFinition { get; set; }

        /// <summary>
        /// Supprimer usinages assemblage puis les affectés.
        /// </summary>
        public int UsinageAssemblage { get { return usinageAssemblage; } set { usinageAssemblage = value; } }
        #endregion

        #region Override

        protected override void OnRun(RunParam<AffectToolingsArgs, object> param)
        {
            OnProgressChanged(-1, "", null);

            // Progress -1 is reported before these checks, so a null param throws after that
            // report.
            if (param == null) throw new ArgumentNullException("Arguments");
            if (param.Args == null) throw new ArgumentNullException("Arguments");

            // Treatment and finishing share one delete call and one assign call, and the two flags
            // tell each call which kinds to handle.
            if (UsinageFinition || UsinageTraitement)
            {
                // Suppression les anciens usinages de traitement 
                Treatment_Tooling_Factory.DeleteUsinageTraitementFinition(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, UsinageTraitement, UsinageFinition, param.Args.TableAlias);

                Treatment_Tooling_Factory.AffecteUsinageTraitementFinition(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, UsinageTraitement, UsinageFinition, param.Args.TableAlias);
            }

            if (usinageAssemblage > 0)
            {
                PartTool_Factory.DeleteUsinageAssemblage(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, usinageAssemblage, param.Args.TableAlias);
                PartTool_Factory.AddUsinageAssemblage(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, usinageAssemblage, param.Args.TableAlias);
            }

            // Suppression les anciens usinages de standard            
            if (UsinageStandard)
            {
                ToolStd_Factory.DeleteUsinageStandard(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, param.Args.TableAlias);

                ToolStd_Factory.AffecteUsinageStandard(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, param.Args.TableAlias);
            }

            // Runs unconditionally, after the optional steps, with the same table, field, ids and
            // alias.
            PartTool_Factory.AffecteUsiCoupeContour(param.Args.Table, param.Args.FieldName, param.Args.SelectedIds, param.Args.TableAlias);

            OnProgressChanged(100, "", null);
        }

        #endregion
    }
}
