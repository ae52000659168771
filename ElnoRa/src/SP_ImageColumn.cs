/*
 * Provides a DataGridView column of SP_ImageCell cells whose width is fixed at creation, scaled
 * through DpiManager, and cannot be changed by resizing. The TypeColumn value decides whether
 * GetStockTypeCollection returns the stock type collection, which is loaded on the first switch to
 * StockState. Any real change of TypeColumn clears a per-column cache that callers fill on demand
 * through GetFromCache, keyed by an integer index.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ElnoRa
{
    [ComVisible(false)]
    [ToolboxItem(false)]
    public class SP_ImageColumn : DataGridViewColumn, IFixedWidthColumn
    {
        public override DataGridViewTriState Resizable
        {
            get { return base.Resizable; }
            // The value is ignored, so the False set in the constructor stays in effect.
            set { }
        }

        public int Width => base.Width;

        SP_ImageColumnType _ImageColumnType;
        Core.Base.TradCombos.StockTypeCollection _StockTypeCollection;

        public SuperTooltip SuperTooltip => _SuperTooltip;
        private SuperTooltip _SuperTooltip;
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A non-null template is rejected unless SP_ImageCell can be assigned to its type.
                if ((value != null) && !value.GetType().IsAssignableFrom(typeof(SP_ImageCell)))
                {
                    throw new InvalidCastException("BadColumnTypeException");
                }
                base.CellTemplate = value;
            }
        }

        public SP_ImageColumnType TypeColumn
        {
            get
            {
                return _ImageColumnType;
            }
            set
            {
                if (_ImageColumnType != value)
                {
                    _ImageColumnType = value;

                    // The collection is kept after switching away; GetStockTypeCollection returns
                    // null while the type is not StockState.
                    if (_ImageColumnType == SP_ImageColumnType.StockState)
                    {
                        if (_StockTypeCollection == null)
                        {
                            _StockTypeCollection = Core.Base.TradCombos.StockTypeCollection.GetAll();
                        }
                    }

                    // Cached values may depend on the column type, so they are dropped on each
                    // change; assigning the current type keeps them.
                    _UpdateCache();
                }
            }
        }

        public bool ImageIn32x32
        {
            get
            {
                return _ImageIn32x32;
            }

        }
        bool _ImageIn32x32 = false;


        public SP_ImageColumn(bool imageIn32x32)
                : base(new SP_ImageCell())
        {
            _SuperTooltip = new SuperTooltip();
            _ImageIn32x32 = imageIn32x32;
            _ImageColumnType = SP_ImageColumnType.MasterPart;
            base.Resizable = DataGridViewTriState.False;
            DpiManager dpiMngr = DpiManager.GetDefault();
            SortMode = DataGridViewColumnSortMode.Automatic;
            // For example, with imageIn32x32 false the interface width 24 is passed to GetX for
            // DPI scaling.
            base.Width = dpiMngr.GetX(((IFixedWidthColumn)this).Width);
        }

        public SP_ImageColumn()
            : this(false)
        {

        }

        internal Core.Base.TradCombos.StockTypeCollection GetStockTypeCollection()
        {
            if (_ImageColumnType == SP_ImageColumnType.StockState)
            {
                return _StockTypeCollection;
            }
            else
            {
                return null;
            }
        }

        Dictionary<int, object> _Cache = new Dictionary<int, object>();

        /// <summary>
        /// On a hit the action is not invoked; casting a value stored under the same index with
        /// another T throws InvalidCastException.
        /// </summary>
        public T GetFromCache<T>(int index, Func<T> action)
        {
            if (_Cache.ContainsKey(index))
            {
                return (T)_Cache[index];
            }

            T ret = action.Invoke();
            _Cache.Add(index, ret);

            return ret;
        }

        void _UpdateCache()
        {
            _Cache.Clear();
        }

        int IFixedWidthColumn.Width => ImageIn32x32 ? 36 : 24;
    }

}
