using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Base;
using NormeLin.Base.Material_Cod;
using NormeLin.Plm;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.PartAction.Actions;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Linq;
using NormeLin.Plm.PlateNesting;

namespace Jalvavel.Processes.Plm.Met
{
    public partial class DrafterIniFileCreator : DrafterBasePartCreator, IDisposable
    {
        #region NESTING

        AutoMarkPartStatList GetAutoMarkStats()
        {
            // Statistics are fetched for this creator's MefId only.
            return Part_Factory.GetPartStatForAutoMarking(this.MefId);
        }
        #endregion

        #region DPR

        /// <summary>
        /// Keeps only cutting updaters that belong to the workstation named by wsName; both conditions
        /// must hold, so a cutting updater for another workstation is dropped.
        /// </summary>
        bool DprFileUpdatersFilterForLaser(IDrafterDprFileUpdater fix)
        {
            return fix.Usinage == Usinage.Cutting && fix.WsName == wsName;
        }

        bool NestingMatchingFilter(Nestdet_Row nestingRow)
        {
            // A nesting row passes only when its id is already in matchingNestingIds; if matchingNestingIds is empty, every row
            // is filtered out.
            return matchingNestingIds.Contains(nestingRow.GetId());
        }

        #endregion

        /// <summary>
        /// The explicit values 0 to 2 are part of the type, so keep them stable if they are stored
        /// or compared as integers.
        /// </summary>
        private enum ToolSearchMode : int
        {
            SearchNotAllowed = 0,
            ToolPresentWithThicknessRange = 1,
            SearchAllowed = 2,
        }
    }
}
