using DevComponents.AdvTree;
using ValvoNia.Base;
using NormeLin.Base.Project;
using NormeLin.Base.Supplier;
using NormeLin.Plm.Ship.Shipment;
using System.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Abstract representation diffrent filter types
    /// </summary>
    public abstract class FilterNode : Node, IFilterNode
    {
        public int FilterId { get; protected set; }

        public FilterNode (int filterId)
        {
            this.FilterId = filterId;
            // The filter id is shown as a tooltip only in technical debug mode.
            if (Variables.IsModeDebugTech)
                this.Tooltip = string.Format(Res.fmtFilterId, filterId);
        }

        /// <summary>
        /// An unknown filter type yields null, so callers must check the result; MefFilterNode is
        /// built with the supplier table but not the carriage flag.
        /// </summary>
        public static FilterNode Create(MainShippingFilter filterType, int id, bool showCarriagesNode, Supplier_Table supplierTable = null)
        {
            switch (filterType)
            {
                case MainShippingFilter.ProjectFilter:
                    return new ProjectFilterNode(id, showCarriagesNode, supplierTable);
                case MainShippingFilter.CustomerFilter:
                    return new CustomerFilterNode(id);
                case MainShippingFilter.MefFilter:
                    return new MefFilterNode(id, supplierTable);
                case MainShippingFilter.Subcontractor:
                    return new SubcontractorFilterNode(id);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Node keys are a resource prefix plus the trimmed id, so filter, carriage and shipment
        /// keys differ even when the ids are equal.
        /// </summary>
        public static string GetNodeFilterName (Element filter)
        {
            string idstr = filter.ID.ToString().Trim();
            return Res.fmtFilter + idstr;
        }

        public static string GetNodeCarriageName (Element carriageElt)
        {
            string idstr = carriageElt.ID.ToString().Trim();
            return Res.fmtCarriage + idstr;
        }

        /// <summary>
        /// Shipment keys use the trimmed reference, not the id, so two rows with the same reference
        /// map to one node under a carriage.
        /// </summary>
        public static string GetNodeShipmentName (DataRow row)
        {
            string idstr = row[ShippingColumns.SHIPREF].ToString().Trim();
            return Res.fmtShipment + idstr;
        }

        #region IFilterNode implementation

        public virtual void AddCarriageNode(CarriageNode carNode)
        {
            this.Nodes.Add(carNode);
        }

        public virtual void AddSiteNode(SiteNode carNode)
        {
            this.Nodes.Add(carNode);
        }

        public virtual void AddSubcontractorNode(SubcontractorNode subcNode)
        {
            this.Nodes.Add(subcNode);
        }

        #endregion
    }

    /// <summary>
    /// Tree node representing a <see cref="MainShippingFilter.ProjectFilter"/>
    /// </summary>
    public class ProjectFilterNode : FilterNode
    {
        public DrawingsNode DrawingsNode { get; private set; }
        public PhasesNode PhasesNode { get; private set; }
        public CarriagesNode CarriagesNode { get; private set; }
        public SubcontractorsNode SubcontractorsNode { get; private set; }

        public ProjectFilterNode(int comId, bool showCarriagesNode = true, Supplier_Table supplierTable = null) : base(comId)
        {
            this.ImageKey = Res.icn_folder;
            // load the phase node if phases are used and launched for the project, otherwise load the drawings
            if (Param.bPhase && Project_Factory.bHavePhaseLancement (comId))
            {
                // build node for phases here, because we stored the node in order to export the nest
                this.PhasesNode = new PhasesNode(comId);
                this.Nodes.Add(this.PhasesNode);
            }
            else
            {
                // build node for drawing here, because we stored the node in order to export the nest
                this.DrawingsNode = new DrawingsNode(comId);
                this.Nodes.Add(this.DrawingsNode);
            }

            // add the carriagesNode, that is an empty node or a node with all the carriages stored under
            // the com_id filter
            if (showCarriagesNode)
            {
                this.CarriagesNode = new CarriagesNode(comId);
                this.Nodes.Add(this.CarriagesNode);
            }

            // add the subcontractors node if subcontracting is enabled
            if (Param.SubContracting)
            {
                // The second argument is passed as false to SubcontractorsNode; SubcontractorsNode
                // stays null when subcontracting is off.
                this.SubcontractorsNode = new SubcontractorsNode(comId, false, supplierTable);
                this.Nodes.Add(this.SubcontractorsNode);
            }
        }

        #region IFilterNode implementation

        /// <summary>
        /// Carriages of a project go under the carriages group node rather than directly under the
        /// filter node.
        /// </summary>
        public override void AddCarriageNode(CarriageNode carNode)
        {
            this.CarriagesNode.Nodes.Add(carNode);
        }

        #endregion
    }

    /// <summary>
    /// Tree node representing a <see cref="MainShippingFilter.CustomerFilter"/>
    /// </summary>
    public class CustomerFilterNode : FilterNode
    {
        public CustomerFilterNode(int cliId) : base (cliId)
        {
            this.ImageKey = Res.icn_customer;
        }
    }

    /// <summary>
    /// Tree node representing a <see cref="MainShippingFilter.Subcontractor"/>
    /// </summary>
    public class SubcontractorFilterNode : FilterNode
    {
        public SubcontractorFilterNode(int supId) : base (supId)
        {
            this.ImageKey = Res.icn_subcontractor;
        }
    }
}
