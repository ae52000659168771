/*
 * Turns a resource row into a tree node whose cells show its names, schedules, schedule type and
 * category, with an icon chosen by resource type. TypeEx sorts a row into Undef, Site, Department,
 * Workstation or Vehicle. AncestorsTypes collects those kinds for the node and the nodes above it,
 * and ChildrenTypes for the node and the nodes below it. AreCompatible compares two such sets to
 * decide whether a subtree may sit under a given ancestry. A node built with a source item can
 * give up its row once through GetResourceRow2Add, which then disables that item.
 */
using System;
using System.Collections.Generic;
using System.Data;


using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ElnoRa;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using NormeLin.Plm.WorkResource;
using NormeLin.Plm.WorkResource.ResourceCategory;
using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using ElnoRa.Cad;

namespace ElnoRa.Data.Alridex.Plan
{
    [System.ComponentModel.DesignTimeVisible(false)]
    public class ResourceNode : SpNode, IDisposable
    {
        /// <summary>
        /// Set only by the constructor when a source item is given, and cleared by
        /// GetResourceRow2Add so the row is handed out a single time.
        /// </summary>
        private bool _isRootNode = false;
        private BaseItem _sourceItem;
        private ResourceNode _parentNode;
        private NormeLin.Plm.WorkResource.Resource.Resource_Row _sourceRow;
        private ResourceCategory_Table _resourceCategoryTable;

        /// <summary>
        /// -1 stands for a node with no source row; otherwise the id comes from RSC_ID with -1
        /// passed to the conversion.
        /// </summary>
        public int ResourceId
        {
            get
            {
                if (_sourceRow != null)
                {
                    return _sourceRow.RSC_ID.ToInt32(-1);
                }
                else
                {
                    return -1;
                }

            }
        }

        /// <summary>
        /// Shared by every node and loaded when the type is first used; the constructor picks
        /// workstation icons from it by sub-type.
        /// </summary>
        static WorkstationTypeCollection _wsIcons = WorkstationTypeCollection.GetAll();

        public NormeLin.Plm.WorkResource.Resource.Resource_Row UnderlyingResource { get { return _sourceRow; } }
        /// <summary>
        /// A type of 0 gives Undef; a workstation is split by RSC_SUB_TYP into Site, Department or
        /// plain Workstation; a vehicle gives Vehicle; any other type, Employe included, gives
        /// Undef. UnderlyingResource is dereferenced, so the row must be set.
        /// </summary>
        public ResourceTypeEx TypeEx
        {
            get
            {
                if (UnderlyingResource.RSC_TYP.ToInt32(0) == 0)
                {
                    return ResourceTypeEx.Undef;
                }
                if (UnderlyingResource.RSC_TYP.ToInt32(0) == Convert.ToInt32(ResourceType.Workstation))
                {
                    if (UnderlyingResource.RSC_SUB_TYP.ToInt32(0) == Convert.ToInt32(WsType.Site))
                    {
                        return ResourceTypeEx.Site;
                    }
                    else if (UnderlyingResource.RSC_SUB_TYP.ToInt32(0) == Convert.ToInt32(WsType.Department))
                    {
                        return ResourceTypeEx.Department;
                    }
                    return ResourceTypeEx.Workstation;
                }

                if (UnderlyingResource.RSC_TYP.ToInt32(0) == Convert.ToInt32(ResourceType.Vehicle))
                {
                    return ResourceTypeEx.Vehicle;
                }
                return ResourceTypeEx.Undef;
            }
        }
        /// <summary>
        /// Starts with this node's own kind and climbs Parent while it is a ResourceNode, stopping
        /// at the first parent of another type; a workstation under a department under a site gives
        /// {Workstation, Department, Site}.
        /// </summary>
        public HashSet<ResourceTypeEx> AncestorsTypes
        {
            get
            {
                ResourceNode current = this;
                HashSet<ResourceTypeEx> types = new HashSet<ResourceTypeEx>();
                while (current != null)
                {
                    ResourceTypeEx type = current.TypeEx;
                    if (!types.Contains(type))
                    {
                        types.Add(type);
                    }
                    current = current.Parent as ResourceNode;
                }
                return types;
            }
        }
        /// <summary>
        /// Recurses through every descendant reachable through ResourceNode children, so a child of
        /// another type is skipped along with everything below it; the node's own kind is always in
        /// the result.
        /// </summary>
        public HashSet<ResourceTypeEx> ChildrenTypes
        {
            get
            {
                HashSet<ResourceTypeEx> types = new HashSet<ResourceTypeEx>();
                types.Add(this.TypeEx);
                foreach (object node in Nodes)
                {
                    ResourceNode resourceNode = node as ResourceNode;
                    if (resourceNode != null)
                    {
                        types.UnionWith(resourceNode.ChildrenTypes);
                    }
                }

                if (!types.Contains(this.TypeEx))
                {
                    types.Add(this.TypeEx);
                }
                return types;
            }
        }

        private int _colorIndex;

        public int ColorIndex 
        {
            get { return _colorIndex; }
            set { _colorIndex = value; } 
        }

        /// <summary>
        /// Throws only when resourceCategoryTable is null, but sourceRow and scdDataRows are
        /// dereferenced as well and must not be null. After the text, the cells are added in a
        /// fixed order: original name, schedule short names, schedule type, category. An empty or
        /// null cell is added when a value is missing, so the column count stays the same.
        /// </summary>
        public ResourceNode(NormeLin.Plm.WorkResource.Resource.Resource_Row sourceRow, DataRow[] scdDataRows, ResourceCategory_Table resourceCategoryTable, BaseItem sourceItem = null, ResourceNode parentNode = null)
        {
            if (resourceCategoryTable == null)
            {
                throw new ArgumentNullException("table est null");
            }
            _resourceCategoryTable = resourceCategoryTable;

            this._sourceRow = sourceRow;
            this.Editable = false;
            this.Text = _sourceRow.RSC_NAM.ToString();

            if (_sourceRow.RSC_NAM_ORIG.ToString().Length > 0)
            {
                this.Cells.Add(new Cell(_sourceRow.RSC_NAM_ORIG.ToString()));
            }
            else
            {
                this.Cells.Add(new Cell());
            }

            // With no associated schedule rows, the translated word "Undefined" takes the place of
            // the short names, inside the same image markers.
            if (scdDataRows.Length>0)
            {
                string textScd = string.Empty;
                string sep = "";
                for (int i=0; i< scdDataRows.Length; ++i)
                {
                    DataRow drAssoc = scdDataRows[i];
                    textScd += sep + drAssoc[Scd.ScdRow.ScdshortName_Field];
                    sep = "";
                }
                this.Cells.Add(new Cell("<img> " + textScd +" </img>"));
            }
            else
            {
                this.Cells.Add(new Cell("<img> " + Traduction.TradWord("Undefined") + " </img>"));
            }

            this.Cells.Add(new Cell(Traduction.TradWord(Traduction.GetTradEnumKeyWord<ResourceScheduleType>(this._sourceRow.ScheduleType))));

            // set category
            ResourceCategory_Row rowCategory = (ResourceCategory_Row)_resourceCategoryTable.FindPrimaryKey(this._sourceRow.RCA_ID);
            // A category id with no matching row still gets a null cell, so it stays the last
            // column.
            if (rowCategory == null)
            {
                this.Cells.Add(new Cell(null));
            }
            else
            {
                this.Cells.Add(new Cell(rowCategory.RCA_NAM.ToString().Trim()));
            }

            // Undefined, Vehicle and Employe use fixed icons. Workstation looks its icon up by
            // sub-type, with WsType.Unknown as the default, and leaves the image unset when the
            // collection has no match. Any other type gets no image.
            switch ((ResourceType)(this._sourceRow.RSC_TYP))
            {
                case ResourceType.Undefined:
                    {
                        this.Image = Resources.UndefinedResource32.ToBitmap();
                        break;
                    }
                case ResourceType.Vehicle:
                    {
                        this.Image = Resources.StdVehicleIcon32.ToBitmap();
                        break;
                    }
                case ResourceType.Workstation:
                    {
                        WorkstationType wsType = _wsIcons.GetByWsType((WsType)this._sourceRow.RSC_SUB_TYP.ToEnumType(typeof(WsType), WsType.Unknown));

                        if (wsType != null)
                        {
                            this.Image = wsType.Icon32.ToBitmap();
                        }
                        break;
                    }

                case ResourceType.Employe:
                    {
                        this.Image = Resources.Employe.ToBitmap();
                        break;
                    }
            }

            this._parentNode = parentNode;
            this._sourceItem = sourceItem;

            // Any non-null source item marks the node as one whose row may be taken by
            // GetResourceRow2Add.
            if (sourceItem != null)
            {
                this._isRootNode = true;
            }
        }

        /// <summary>
        /// Only the first call on a node built with a source item returns its row, disabling that
        /// item at the same time; later calls, and nodes without a source item, get null.
        /// </summary>
        public NormeLin.Plm.WorkResource.Resource.Resource_Row GetResourceRow2Add()
        {
            if (this._sourceItem != null)
            {
                if (this._isRootNode)
                {
                    this._isRootNode = false;
                    this._sourceItem.Enabled = false;
                    return this._sourceRow;
                }
            }
            return null;
        }

        /// <summary>
        /// A null or empty ancestry accepts anything, and a null or empty descendant set is
        /// refused. After that each rule can only refuse. For example, ancestry {Undef, Site,
        /// Department} with descendants {Workstation} passes every check and returns true.
        /// </summary>
        public static bool AreCompatible(HashSet<ResourceTypeEx> ancestry, HashSet<ResourceTypeEx> descendants)
        {
            if (ancestry == null || ancestry.Count <= 0)
            {
                return true;
            }
            if (descendants == null || descendants.Count <= 0)
            {
                return false;
            }
            // A vehicle or workstation above allows only Undef below; with ancestry {Workstation},
            // descendants {Undef} pass but {Undef, Site} are refused.
            if (ancestry.Contains(ResourceTypeEx.Vehicle) || ancestry.Contains(ResourceTypeEx.Workstation))
            {
                return descendants.IsSubsetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef });
            }
            if (descendants.Contains(ResourceTypeEx.Vehicle))
            {
                // Vehicles and sites may only sit under Undef ancestors. Any ancestry that is not
                // a subset of {Undef} means some other type is above, for example {Undef, Site}
                // refuses a vehicle.
                if (!ancestry.IsSubsetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef }))
                {
                    return false;
                }
            }
            if (descendants.Contains(ResourceTypeEx.Site))
            {
                if (!ancestry.IsSubsetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef }))
                {
                    return false;
                }
            }
            // A department needs every ancestor kind to be Undef or Site; ancestry {Site} with
            // descendants {Department, Workstation} passes here and at the workstation check, so
            // the result is true.
            if (descendants.Contains(ResourceTypeEx.Department))
            {
                if (!ancestry.IsSubsetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef, ResourceTypeEx.Site }))
                {
                    return false;
                }
            }

            if (descendants.Contains(ResourceTypeEx.Workstation))
            {
                // Refuses only when the ancestry holds Undef, Site and Department plus at least
                // one more kind; a set equal to those three or smaller passes.
                if (ancestry.IsProperSupersetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef, ResourceTypeEx.Site, ResourceTypeEx.Department }))
                {
                    return false;
                }
            }
            if (descendants.Contains(ResourceTypeEx.Undef))
            {
                if (ancestry.IsProperSupersetOf(new HashSet<ResourceTypeEx> { ResourceTypeEx.Undef, ResourceTypeEx.Site, ResourceTypeEx.Department }))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reached only through the interface; it calls Debugger.Break and frees nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            System.Diagnostics.Debugger.Break();
        }
    }
}
