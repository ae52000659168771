/*
 * Holds, behind get/set properties, the tables, lists and settings that callers assign and read.
 * Apart from plain storage it computes only two things. NeststkTable reads through to the stock
 * view's table whenever a stock view is attached. GestEquiv works out whether any equivalence data
 * is present from the two equivalence tables. Nothing is loaded or checked here, so every
 * reference member stays null, every int stays zero and DefaultStockType keeps its zero value
 * until a caller assigns it. The order of assignment matters only for NeststkTable, which changes
 * source as soon as StockViewTable is set.
 */
using ValvoNia.Base.Enums;
using NormeLin.Base.BundleStock;
using System.Collections.Generic;
using System.Data;
using NormeLin.Base.Equivalence;
using NormeLin.Base.MaterialEquality;
using NormeLin.Base.ProfileEquality;
using NormeLin.Plm.StockView;
using NormeLin.Plm.Neststk;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;

namespace NormeLin.Plm.LinearAuto
{
    public class LinearAuto
    {
        /// <summary>
        /// Backing store that NeststkTable returns only while StockViewTable is null; a value
        /// assigned here is kept but hidden once a stock view is attached.
        /// </summary>
        private Neststk.Neststk_Table _neststkTable;

        public Nestdet.Nestdet_Table NestdetTable
        {
            get => _nestdetTable;
            set => _nestdetTable = value;
        }
        private Nestdet.Nestdet_Table _nestdetTable;
        private LinearParameter _linearParameter;
        private Profile_Table _profileTable;
        private Material_Table _materialTable;
        private WSPARAM_Table _wsparamTable;
        private OptimizeCuttingViewTable _optimizeCuttingViewTable;
        private Ws.Ws_Table _wsTable;
        private WsCutParamset_Table _wsCutParamsetTable;
        private WsHoleParamset_Table _wsHoleParamsetTable;
        private Equivalence_Table _equivalenceMaterialTable;
        private Equivalence_Table _equivalenceProfilTable;
        private Base.BundleStock.BundleStock_Table _bundleStockTable;
        private int _nbRevision;
        private SP_DataTable _profileTI;
        private SP_DataTable _partFinished;
        private System.Data.DataTable _dtPartOkForPacket;
        private DataTable _dtActiveProfile;
        private StockViewTable _stockViewTable;

        /// <summary>
        /// Setting a non-null table here redirects NeststkTable reads to its NestDorrevikTable;
        /// setting it back to null makes NeststkTable return the _neststkTable value again.
        /// </summary>
        public StockViewTable StockViewTable
        {
            get => _stockViewTable;
            set => _stockViewTable = value;
        }

        public Neststk.Neststk_Table NeststkTable
        {
            // The getter and setter are asymmetric: the setter always writes _neststkTable, but
            // the getter returns StockViewTable.NestDorrevikTable whenever StockViewTable is
            // non-null, so a value just set may not be what is read back.
            get => StockViewTable != null ? StockViewTable.NestDorrevikTable : _neststkTable;
            set => _neststkTable = value;
        }

        public LinearParameter LinearParameter
        {
            get => _linearParameter;
            set => _linearParameter = value;
        }

        public NormeLin.Base.Profile.Profile_Table ProfileTable
        {
            get => _profileTable;
            set => _profileTable = value;
        }

        public NormeLin.Base.Material.Material_Table MaterialTable
        {
            get => _materialTable;
            set => _materialTable = value;
        }

        public ProfileEquality_Table ProfileEqualityTable
        {
            get => _profileEqualityTable;
            set => _profileEqualityTable = value;
        }

        public MaterialEqualityList BradavanMaterialEquality
        {
            get => _bradavanMaterialEquality;
            set => _bradavanMaterialEquality = value;
        }

        public NormeLin.Plm.WSPARAM.WSPARAM_Table WsparamTable
        {
            get => _wsparamTable;
            set => _wsparamTable = value;
        }

        public Ws.Ws_Table WsTable
        {
            get => _wsTable;
            set => _wsTable = value;
        }

        public OptimizeCuttingViewTable OptimizecuttingViewTable
        {
            get => _optimizeCuttingViewTable;
            set => _optimizeCuttingViewTable = value;
        }

        public WsCutParamset_Table WsCutParamSetTable
        {
            get => _wsCutParamsetTable;
            set => _wsCutParamsetTable = value;
        }

        public WsHoleParamset_Table WsHoleParamSetTable
        {
            get => _wsHoleParamsetTable;
            set => _wsHoleParamsetTable = value;
        }

        public Equivalence_Table EquivalenceMaterialTable
        {
            get => _equivalenceMaterialTable;
            set => _equivalenceMaterialTable = value;
        }

        public Equivalence_Table EquivalenceProfilTable
        {
            get => _equivalenceProfilTable;
            set => _equivalenceProfilTable = value;
        }

        public int NbRevision
        {
            get => _nbRevision;
            set => _nbRevision = value;
        }

        public SP_DataTable ProfileT_I
        {
            get => _profileTI;
            set => _profileTI = value;
        }

        public SP_DataTable PartFinished
        {
            get => _partFinished;
            set => _partFinished = value;
        }

        public DataTable DtActiveProfile
        {
            get => _dtActiveProfile;
            set => _dtActiveProfile = value;
        }


        public Base.BundleStock.BundleStock_Table BundleStockTable
        {
            get => _bundleStockTable;
            set => _bundleStockTable = value;
        }

        public System.Data.DataTable DtPartOKForPacket
        {
            get => _dtPartOkForPacket;
            set => _dtPartOkForPacket = value;
        }

        public bool GestEquiv
        {
            // True when at least one equivalence table exists and holds rows; && binds tighter
            // than ||, so each table is null-checked before its Count is read. Example: profile
            // table null and material table Count 2 gives false || true, so true; both null or
            // both empty gives false.
            get => _equivalenceProfilTable != null && _equivalenceProfilTable.Count > 0 || _equivalenceMaterialTable != null && _equivalenceMaterialTable.Count > 0;
        }

        /// <summary>
        /// Does no setup; every field keeps its language default until its property is assigned.
        /// </summary>
        public LinearAuto()
        {
        }

        private int _barStage;

        public int BarStage
        {
            get => _barStage;
            set => _barStage = value;
        }

        /// <summary>
        /// Lists are not created here; NedIdComplexPart and BradavanComIdPartial stay null until
        /// assigned, so readers must handle null.
        /// </summary>
        private List<int> _nedIdComplexPart;
        /// <summary>
        /// Backing fields for ProfileEqualityTable and BradavanMaterialEquality, declared apart
        /// from the other table fields but used in the same plain way.
        /// </summary>
        private ProfileEquality_Table _profileEqualityTable;
        private MaterialEqualityList _bradavanMaterialEquality;

        public List<int> NedIdComplexPart
        {
            get => _nedIdComplexPart;
            set => _nedIdComplexPart = value;
        }

        private bool _hasPlmStock;

        public bool HasPlmStock
        {
            get => _hasPlmStock;
            set => _hasPlmStock = value;
        }

        private List<int> _bradavanComIdPartial;

        public List<int> BradavanComIdPartial
        {
            get => _bradavanComIdPartial;
            set => _bradavanComIdPartial = value;
        }

        /// <summary>
        /// Without assignment this holds the StockType value whose underlying number is zero.
        /// </summary>
        private StockType _defaultStockType;

        public StockType DefaultStockType
        {
            get => _defaultStockType;
            set => _defaultStockType = value;
        }
    }
}
