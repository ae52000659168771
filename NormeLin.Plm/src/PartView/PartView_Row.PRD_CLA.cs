/*
 * Exposes product data for a part view row by reading through to a backing part row, and builds a
 * product part name from assembly, product and size values. While the amv flag is true, or no part
 * row is attached, each pass-through getter returns a default (DBNull.Value, false or null)
 * instead of part row data. Setters write into the part row and raise a property change
 * notification. The constructor requires a table and a parent row, stores the parent, resets the
 * subassembly collection and then attaches the table.
 */
#region Using

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base;

using NormeLin.Base.Enums;
using NormeLin.Plm.Enums;
using NormeLin.Plm.OptimizeCuttingView;
using Jalvavel.Graphics;
using ZalneBex.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using NormeLin.Plm.Part;

using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.SubAssembly_Guid;
using NormeLin.Plm.PartTool;

using DataRow = NormeLin.Plm.PartView.PartView_Row;
using PropertyObject = NormeLin.Plm.PartView.PartView_Row;
using Data = NormeLin.Plm.PartView.PartView_Row;
using Collection = System.Collections.Generic.List<NormeLin.Plm.PartView.PartView_Row>;
using Jalvavel.Processes.Base;

#endregion Using

namespace NormeLin.Plm.PartView
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    public partial class PartView_Row : INotifyPropertyChanged, IDataErrorInfo, IExpandChildObject, IExpandObject, IExpandParentObject<PartView_Row>, IExpandParentObject, IReadOnlyPropertyObject, IDisposable, IMandatoryPropertyObject, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow , SOLVEVAN_LateLoading
    {


        #region Member Public

        #region Property Public

        #region Guid


        /// <summary>
        /// The flag _rowIsProduct only ever moves from false to true: once set, later calls skip the part-row
        /// lookup, and passing true forces it regardless of PRD_ID.
        /// </summary>
        void anw(bool a = false) { if (!_rowIsProduct) { _rowIsProduct = (GetPartRow() != null && GetPartRow().PRD_ID != DBNull.Value && GetPartRow().PRD_ID != null) | a; } }

        #endregion Guid


        /// <summary>
        /// While amv is true, or when _partRow is null, the getter yields DBNull.Value; the setter
        /// writes through to _partRow and raises the change only when _partRow is not null.
        /// </summary>
        public object PRD_CLA { get { return !amv ? _partRow == null ? DBNull.Value : _partRow.PRD_CLA : DBNull.Value; } set { if (_partRow != null) { _partRow.PRD_CLA = value; OnPropertyChanged (global::lm.iwe(100071)); } } }
        /// <summary>
        /// Same read pattern as PRD_CLA; the setter raises the change on every assignment without
        /// comparing old and new values.
        /// </summary>
        public object PRD_NRM { get { return !amv ? _partRow == null ? DBNull.Value : _partRow.PRD_NRM : DBNull.Value; } set { if (_partRow != null) { _partRow.PRD_NRM = value; OnPropertyChanged (global::lm.iwe(100095)); } } }

        /// <summary>
        /// True only when PCE_ANL, as an integer, equals the ComplexPart analysis value.
        /// </summary>
        public bool IsComplex { get { return PCE_ANL.ToInt32() == (int)PartAnalysis.ComplexPart; } }
        /// <summary>
        /// Either condition is enough: a PROCUSTOM profile category or a CustomProfile analysis
        /// value.
        /// </summary>
        public bool IsCustomProfile { get { return PRF_CAT.ToEnumType<Profile_Category>() == Profile_Category.PROCUSTOM || PCE_ANL.ToInt32() == (int)PartAnalysis.CustomProfile; } }
        /// <summary>
        /// Like the getter, the setter checks _partRow for null, and raises the change only
        /// when the value actually differs.
        /// </summary>
        public bool PCE_3D_CUT { get { return !amv ? _partRow == null ? false : _partRow.PCE_3D_CUT.ToBoolean(false) : false; } set { if (_partRow != null && _partRow.PCE_3D_CUT.ToBoolean(false) != value) { _partRow.PCE_3D_CUT = value; OnPropertyChanged (global::lm.iwe(100087)); } } }


        public Cam3D Cam3D
        {
            // Hands out the part row's own Cam3D object, so changes made through it reach the part
            // row; null while gated or without a part row.
            get { return !amv ? _partRow == null ? null : _partRow.Cam3D : null; }

        }
        public PartObject Graphics
        {
            // Same pass-through as Cam3D, for the part's graphics object.
            get { return !amv ? _partRow == null ? null : _partRow.Graphics : null; }

        }


        #region Busquedas

        private List<PartTool_Row> _updatedPartTools = new List<PartTool_Row>();

        /// <summary>
        /// Starts true, so every gated getter above returns its default until this is set to false.
        /// </summary>
        private bool amv = true;

        #endregion Busquedas

        private NormeLin.Plm.Part.PartCuttingMacro _partCuttingMacro = new NormeLin.Plm.Part.PartCuttingMacro();

        private ProjectProductsMajorationType _projectProductsMajorationType = ProjectProductsMajorationType.Default;

        private List<int> _productGroupPceIds = new List<int>();

        #endregion Property Public

        #endregion Member Public

        public string GetProductPartName()
        {

            // Converts PRD_ID to an integer and delegates to the overload, so both paths build the
            // same name.
            return GetProductPartName(PRD_ID.ToInt32());
        }
        internal string GetProductPartName(int prdId)
        {
            // The key assembly's ASS_ID is the name prefix when it is a positive number.
            var assname = _keyAssRow.ASS_ID.ToTrim();
            if (_keyAssRow.ASS_ID.ToInt32() <= 0)
            {
                // For an ASS_ID of zero or less, the prefix is the text before the first
                // underscore of the previous standard product name, e.g. "AB_7" gives "AB".
                assname = _partRow.PreviousStandardProductName.Substring(0, _partRow.PreviousStandardProductName.IndexOf('_'));
            }
            // When PCE_PRD_UTL converts to an empty string, a fixed fallback text takes its place
            // in the third format slot.
            string name = string.Format(global::lm.iwe(100052), assname, prdId, PCE_PRD_UTL.ToString() == "" ? global::lm.iwe(100000) : PCE_PRD_UTL.ToString());

            // Length and then width are appended, each after the same separator, only when their
            // integer value is above zero; a length of 0 leaves that part out.
            if (PCE_LEN.ToInt32() > 0)
            { name += global::lm.iwe(100002) + PCE_LEN.ToString(); }
            if (PCE_WDT.ToInt32() > 0)
            { name += global::lm.iwe(100002) + PCE_WDT.ToString(); }
            return name;
        }

        /// <summary>
        /// Both arguments are required; a null one throws ArgumentNullException before any state is
        /// changed.
        /// </summary>
        public PartView_Row(PartView_Table partViewTable, PartView_Row parentRow)
        {
            if (partViewTable == null) { throw new ArgumentNullException(global::lm.iwe(100645)); }
            if (parentRow == null) { throw new ArgumentNullException(global::lm.iwe(100619)); }

            _parentRow = parentRow;
            // parentRow is assigned before this check, but _partRow is read before ResetSubAssemblyRowCollection and AttachPartViewTable run.
            if (parentRow.HaveGuid && parentRow.HaveInternalGuid && _partRow != null)
            {
                _partRow.PCE_BOO_GUID = 2;
            }
            // The subassembly collection is reset before the table is attached.
            ResetSubAssemblyRowCollection();
            AttachPartViewTable(partViewTable);
        }
    }
}
