/*
 * Leaf tree for one shipment of a project: it has no children, and its archive check always
 * records a fatal error, so any shipment blocks archiving of its project.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using NormeLin.Plm.Ship.Shipment;
using System.Collections.Generic;

namespace NormeLin.Plm.Archiving
{
    /// <summary>
    /// Shipping is a 'Project' component also
    /// </summary>
    public class ShippingArchiveDependencyTree : BaseArchiveDependencyTree
    {

        public ShippingArchiveDependencyTree()
            : base()
        {
            this.self = ArchEntity.Shipping;
        }
        public ShippingArchiveDependencyTree(int shpId)
            : this()
        {
            this.EntId = shpId;
            computed = PrivateBuildDependencyTree();
        }

        protected override bool PrivateBuildDependencyTree()
        {
            return true;
        }

        public override void ClearExistingTree()
        {
            // do nothing at the moment
        }

        /// <summary>
        /// The error uses the translated text with Desc filled in and is reported whatever the
        /// shipment's state.
        /// </summary>
        public override bool CanMoveToArchive(ArchErrorList errorLevel)
        {
            // currently always fatal
            errorLevel.AddError(this.self, ArchSeverity.Fatal, string.Format(Traduction.TradWord("De {0} existe ..."), this.Desc));
            return false;
        }

        /// <summary>
        /// Builds one tree per shipment row of the project and returns null, not an empty list,
        /// when there are none.
        /// </summary>
        public static List<ShippingArchiveDependencyTree> GetTrees4Project(int comId)
        {
            List<ShippingArchiveDependencyTree> ret = null;
            foreach (Shipment_Row row in Shipment_Factory.GetByComId(comId))
            {
                if (ret == null) { ret = new List<ShippingArchiveDependencyTree>(); }
                ret.Add(new ShippingArchiveDependencyTree(row.SHP_ID.ToInt32()));
            }
            return ret;
        }
    }
}
