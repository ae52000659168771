/*
 * Event arguments carrying a list of ItemViewPropertyChanged records, each telling the viewport
 * which property of which part or tooling changed and which graphics operation to apply. The
 * inherited PropertyName is always empty, so handlers read the details from ItemsChanged.
 */
using ValvoNia.Cad.Graphics;

using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D
{
    public class Cam3DItemViewPropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs
    {
        private List<ItemViewPropertyChanged> _itemsChanged;

        public List<ItemViewPropertyChanged> ItemsChanged
        {
            get { return _itemsChanged; }
            set { _itemsChanged = value; }
        }

        // Default constructor.
        public Cam3DItemViewPropertyChangedEventArgs() : base(string.Empty)
        {
            // The list is created here, so it is not null after construction; only assigning null
            // through the ItemsChanged setter makes it null.
            _itemsChanged = new List<ItemViewPropertyChanged>();
        }

        // Initializes new instance of Cam3DItemViewPropertyChangedEventArgs with a single changed item.
        public Cam3DItemViewPropertyChangedEventArgs(ItemViewPropertyChanged itemChanged) : this()
        {
            // Chains to the default constructor first, so the list exists before the single record
            // is added.
            _itemsChanged.Add(itemChanged);
        }
    }

    /// <summary>
    /// Contiene le informazioni di cosa e come impostare le modifiche in viewport.
    /// </summary>
    public class ItemViewPropertyChanged
    {
        private string _propertyName;
        private int _partId;
        private GraphicsItemOperation _operationType;
        private ToolingType _toolingType;
        private int _toolingId;

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }

        public int PartId
        {
            get { return _partId; }
            set { _partId = value; }
        }

        public GraphicsItemOperation OperationType
        {
            get { return _operationType; }
            set { _operationType = value; }
        }

        public ToolingType ToolingType
        {
            get { return _toolingType; }
            set { _toolingType = value; }
        }

        public int ToolingId
        {
            get { return _toolingId; }
            set { _toolingId = value; }
        }

        /// <summary>
        /// Parameter order differs from field order: the tool id comes right after the part id.
        /// Omitted ids stay -1 and omitted types stay Unknown, e.g. new
        /// ItemViewPropertyChanged("X", 5) gives part 5 and tooling -1.
        /// </summary>
        public ItemViewPropertyChanged(string propertyName, int partId = -1, int toolId = -1, GraphicsItemOperation operationType = GraphicsItemOperation.Unknown, ToolingType toolType = ToolingType.Unknown)
        {
            _propertyName = propertyName;
            _partId = partId;
            _operationType = operationType;
            _toolingType = toolType;
            _toolingId = toolId;
        }
    }
}
