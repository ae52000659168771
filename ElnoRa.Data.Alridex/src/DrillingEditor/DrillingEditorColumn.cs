/*
 * Defines a DataGridView column whose cells are DrillingEditorCell instances, with display flags
 * fixed at construction, a default unit, and an event that asks subscribers for the unit to use
 * when a value is created. DoDefaultUnitRequested takes a DrillingEditorEditingControl as caller
 * and raises DefaultUnitRequested with the column as sender. IsValidForDrilingSrc passes the
 * column's Show flags to DrillingEditor.GetTypeCollection to decide whether a destination
 * drilling's type is among those listed for a given source drilling.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam.ToolingValue;
using System;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.DrillingEditor
{
    /// <summary>
    /// Column containg drilling infos.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DrillingEditorColumn : DataGridViewColumn
    {
        /// <summary>
        /// Only CanClear can change after construction; the other flags below are set solely by the
        /// constructor and exposed read-only.
        /// </summary>
        bool _canClear = true;
        bool _cadDrilling = false;
        bool _showInline = true;
        bool _showScribing = true;
        bool _showDelete = true;
        bool _showNull = true;
        public const string DRILLING_SRC_COL_NAME = "drillingSrcDataGridViewTextBoxColumn";
        /// <summary>
        /// Has no initializer, so it keeps the enum's default until DefaultUnit is assigned.
        /// </summary>
        ValvoNia.Base.Enums.Unite _defaultUnit;
        /// <summary>
        /// Backing delegate for DefaultUnitRequested; it is null while nobody subscribes.
        /// </summary>
        UnitCellEventHandler _defaultUnitRequested;

        /// <summary>
        /// Demande l'unité à utiliser en cas de création de valeur.
        /// </summary>
        [System.ComponentModel.Category("Fabrikam-Works")]
        [System.ComponentModel.Description("Demande l'unité à utiliser en cas de création de valeur.")]
        public event UnitCellEventHandler DefaultUnitRequested
        {
            // Adds the handler without a lock: it combines with the delegate last read and retries
            // whenever CompareExchange finds another thread replaced the field meanwhile, so
            // concurrent subscriptions are not lost.
            add
            {
                UnitCellEventHandler previous;
                UnitCellEventHandler current = _defaultUnitRequested;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UnitCellEventHandler>(ref _defaultUnitRequested, previous + value, previous);
                } while (((object)previous != (object)current));
            }
            // Same retry loop as add, but removing the handler; removing one that was never added
            // leaves the delegate unchanged.
            remove
            {
                UnitCellEventHandler previous;
                UnitCellEventHandler current = _defaultUnitRequested;
                do
                {
                    previous = current;
                    current = System.Threading.Interlocked.CompareExchange<UnitCellEventHandler>(ref _defaultUnitRequested, previous - value, previous);
                } while (((object)previous != (object)current));
            }
        }

        #region Attributs

        public bool CanClear
        {
            get
            {
                return _canClear;
            }
            set
            {
                _canClear = value;
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Accepts DrillingEditorCell or any type derived from it, because the check runs
                // IsAssignableFrom from DrillingEditorCell; null is let through to the base.
                if (value != null && !typeof(DrillingEditorCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("DrillingEditorColumn only accepts DrillingEditorCell");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Unité par défaut.
        /// </summary>
        [System.ComponentModel.Category("Fabrikam-Works")]
        [System.ComponentModel.Description("Unité par défaut.")]
        [System.ComponentModel.Browsable(true)]
        public ValvoNia.Base.Enums.Unite DefaultUnit
        {
            get
            {
                return _defaultUnit;
            }
            set
            {
                // Rejects -1, which UnitEventArgs refuses too; assigning the current unit again
                // changes nothing.
                if ((int)value == -1)
                {
                    throw new ArgumentOutOfRangeException("DefautUnit");
                }
                if (_defaultUnit != value)
                {
                    _defaultUnit = value;
                }
            }
        }

        public bool CadDrilling
        {
            get
            {
                return _cadDrilling;
            }
        }

        public bool ShowInline
        {
            get
            {
                return _showInline;
            }
        }

        public bool ShowScribing
        {
            get
            {
                return _showScribing;
            }
        }

        public bool ShowDelete
        {
            get
            {
                return _showDelete;
            }
        }

        public bool ShowNull
        {
            get
            {
                return _showNull;
            }
        }

        #endregion

        #region constructeurs

        /// <summary>
        /// cadDrilling goes both to the cell template and to the column, and sorting is set to
        /// Automatic so header clicks sort the column.
        /// </summary>
        public DrillingEditorColumn(bool cadDrilling = false, bool showInline = true, bool showScribing = true, bool showDelete = true, bool showNull = true)
            : base(new DrillingEditorCell(cadDrilling))
        {
            SortMode = DataGridViewColumnSortMode.Automatic;
            _showNull = showNull;
            _showInline = showInline;
            _showScribing = showScribing;
            _showDelete = showDelete;
            _cadDrilling = cadDrilling;
        }

        #endregion

        #region methodes

        /// <summary>
        /// Determine si une perçage est valide en tant que source.
        /// </summary>
        public bool IsValidForDrilingSrc(ValvoNia.Cad.Cam.ToolingValue.DrillingValue drillingSrc, ValvoNia.Cad.Cam.ToolingValue.DrillingValue drillingDest)
        {
            // Builds the type list for this source under the column's current Show flags and
            // returns true on the first item whose Value equals the destination's DrillingType
            // cast to int; an empty list gives false.
            foreach (TradComboListItem tcbi in DrillingEditor.GetTypeCollection(new SourceDrillingEventArgs { DrillingValue = drillingSrc }, ShowInline, ShowScribing, ShowDelete, ShowNull))
            {
                if (tcbi.Value == (int)drillingDest.DrillingType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Subscribers receive this column, not the editing control, as sender.
        /// </summary>
        internal void DoDefaultUnitRequested(DrillingEditorEditingControl sender, UnitCellEventArgs e)
        {
            OnDefaultUnitRequested(e);
        }

        /// <summary>
        /// With no subscriber nothing is invoked and e is left as it came in.
        /// </summary>
        protected virtual void OnDefaultUnitRequested(UnitCellEventArgs e)
        {
            if (_defaultUnitRequested != null)
            {
                _defaultUnitRequested(this, e);
            }
        }

        #endregion
    }
}
