/*
 * Wraps a PartTooling item as an editable view whose properties read from and write through to
 * that item. Each setter writes only when the value differs, then runs that property's check and
 * raises a change notification. CheckProperty uses the caller's member name to pick the matching
 * check method; each check here reports through OnPropertyChecked and returns true, and subclasses
 * can override them. CheckView runs all four checks in a fixed order and stops at the first
 * failure.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartToolingView : Cam3DItemView<PartTooling>, ICam3DViewToolingItem
    {
        [DisplayName("Type usinage")]
        public ToolingType ToolingType
        {
            get => Item.ToolingType;
            set
            {
                // Skipping equal values means the check and the change notification run only on a
                // real change.
                if (Item.ToolingType != value)
                {
                    Item.ToolingType = value;
                    // Called with no argument, so CallerMemberName supplies the property name and
                    // CheckProperty picks the matching check.
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName("Statut")]
        public ToolingStatus Status
        {
            get => Item.Status;
            set
            {
                if (Item.Status != value)
                {
                    Item.Status = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName("Plan face")]
        public PartPlane Plane
        {
            get => Item.Plane;
            set
            {
                if (Item.Plane != value)
                {
                    Item.Plane = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }

        [DisplayName("Geometrie")]
        public Path3D Path3D
        {
            get => Item.Path3D;
            set
            {
                if (Item.Path3D != value)
                {
                    Item.Path3D = value;
                    CheckProperty();
                    OnPropertyChanged();
                }
            }
        }

        public PartView Part
        {
            get
            {
                // Resolves only when the parent is a PartToolings list, going through its part to
                // that part's view; any other parent, or none, gives null.
                if (ItemParent != null && ItemParent is PartToolings)
                    return (ItemParent as PartToolings).GetPart().GetView();
                return null;
            }
        }

        public PartToolingView(PartTooling item) : base(item)
        {
        }

        public PartToolingView(PartToolingView clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new PartToolingView(this);
        }

        public override bool CheckView()
        {
            // The checks run in the order type, plane, status, path, and each runs only while all
            // earlier ones passed, so a failure keeps later checks from running or raising
            // OnPropertyChecked.
            bool checkView = true;
            if (checkView)
                checkView &= CheckToolingType();
            if (checkView)
                checkView &= CheckPlane();
            if (checkView)
                checkView &= CheckStatus();
            if (checkView)
                checkView &= CheckPath3D();
            return checkView;
        }

        protected override bool CheckProperty([CallerMemberName] string propertyName = null)
        {
            // Property names not listed here get no check and count as valid.
            switch (propertyName)
            {
                case nameof(ToolingType):
                    return CheckToolingType();
                case nameof(Plane):
                    return CheckPlane();
                case nameof(Status):
                    return CheckStatus();
                case nameof(Path3D):
                    return CheckPath3D();
                default:
                    break;
            }
            return true;
        }

        protected virtual bool CheckToolingType()
        {
            OnPropertyChecked(nameof(ToolingType));
            return true;
        }

        protected virtual bool CheckPlane()
        {
            OnPropertyChecked(nameof(Plane));
            return true;
        }

        protected virtual bool CheckStatus()
        {
            OnPropertyChecked(nameof(Status));
            return true;
        }

        protected virtual bool CheckPath3D()
        {
            OnPropertyChecked(nameof(Path3D));
            return true;
        }

        /// <summary>
        /// Returns null here; subclasses that can become a leadcut override it.
        /// </summary>
        public virtual PartLeadcutView ConvertToLeadcut()
        {
            return null;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null, PropertyChangedEventArgs e = null)
        {
            ItemViewPropertyChanged itemView = new ItemViewPropertyChanged(propertyName);
            Cam3DItemViewPropertyChangedEventArgs eV = new Cam3DItemViewPropertyChangedEventArgs();
            // When the incoming args already hold changed-item records, the last record is reused,
            // so a forwarded change adds no second record. Otherwise this property's new record is
            // appended.
            if (e != null && e is Cam3DItemViewPropertyChangedEventArgs)
            {
                eV = e as Cam3DItemViewPropertyChangedEventArgs;
                if (eV.ItemsChanged != null && eV.ItemsChanged.Count > 0)
                    itemView = eV.ItemsChanged.Last();
                else
                    eV.ItemsChanged.Add(itemView);
            }
            else
                eV.ItemsChanged.Add(itemView);
            // Stamping happens after the record is chosen, so a reused record is overwritten with
            // this tooling's Id, the Update operation and its current tooling type.
            itemView.ToolingId = Id;
            itemView.OperationType = GraphicsItemOperation.Update;
            itemView.ToolingType = ToolingType;
            base.OnPropertyChanged(propertyName, eV);
        }
    }
}
