/*
 * Gathers the distinct profile, material, treatment and nesting ids of all Neststk rows. It then
 * registers one deferred loader per source on the shared context, so the related tables load in
 * batches instead of row by row. OnLoad runs the base load first and then rebuilds this context.
 */
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProfileItems;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Cam3D
{
    /// <summary>
    /// The debugger shows the number of row managers.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("NbRows={this.rows.Count}")]
    public sealed class Cam3DNeststkTableManager : Cam3DTableManager<Cam3DNeststkRowManager>
    {
        #region [Constructors]

        public Cam3DNeststkTableManager(SOLVEVAN_Cam3DTableItem table)
            : base(table)
        {
        }

        #endregion [Constructors]

        #region [Event Handlers]

        protected override void OnLoad()
        {
            base.OnLoad();

            UpdateTableContext();
        }

        public override void UpdateTableContext()
        {
            // Clearing first keeps loaders from an earlier call from carrying over.
            Context.ClearTable();

            if (Rows != null && Rows.Count > 0)
            {
                // The sets drop duplicate ids, so each id is queried once.
                var prfIds = new HashSet<int>();
                var matIds = new HashSet<int>();
                var trtIds = new HashSet<int>();
                var nesIds = new HashSet<int>();
                int prfId;

                for (int i = 0; i < Rows.Count; i++)
                {
                    // Ids of -1 are skipped; for example, rows with PRF_ID 3, 3 and -1 give the
                    // set {3}.
                    prfId = ((Neststk_Row)Rows[i].Row).PRF_ID.ToInt32(-1);
                    if (prfId > -1 && !prfIds.Contains(prfId))
                        prfIds.Add(prfId);

                    var matId = ((Neststk_Row)Rows[i].Row).MAT_ID.ToInt32(-1);

                    if (matId > -1)
                    {
                        if (!matIds.Contains(matId))
                            matIds.Add(matId);
                    }

                    var trtId = ((Neststk_Row)Rows[i].Row).TRT_ID.ToInt32(-1);
                    if (trtId > -1)
                    {
                        if (!trtIds.Contains(trtId))
                            trtIds.Add(trtId);
                    }

                    var nestId = ((Neststk_Row)Rows[i].Row).NES_ID.ToInt32(-1);
                    if (nestId > -1)
                    {
                        if (!nesIds.Contains(nestId))
                            nesIds.Add(nestId);
                    }
                }

                // The lambdas capture the sets, which are not changed after this loop, so each
                // loader queries exactly the ids collected here.
                if (Context.Level == Cam3DUpdateLevel.TableChange || Context.IsMinimumLevel(Cam3DUpdateLevel.TableLoad))
                    Context.AddLoadingTable(Cam3DUpdateContextSource.Profiles, () => Profile_Factory.GetByIds(prfIds));

                // Materials, treatments and nestings are loaded only at the All level.
                if (Context.IsMinimumLevel(Cam3DUpdateLevel.All))
                {
                    Context.AddLoadingTable(Cam3DUpdateContextSource.Materials, () => Material_Factory.GetByIds(matIds.ToList()));
                    Context.AddLoadingTable(Cam3DUpdateContextSource.Treatments, () => Treatment_Factory.GetByIds(trtIds.ToList()));
                    Context.AddLoadingTable(Cam3DUpdateContextSource.Nestings, () => Nesting_Factory.GetByIds(nesIds.ToList()));
                }
            }
        }

        #endregion [Event Handlers]
    }
}
