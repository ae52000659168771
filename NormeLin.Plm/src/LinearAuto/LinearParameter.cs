/*
 * Holds the settings for an automatic linear nesting run, such as the mode, stock and warehouse
 * priorities, remnant handling, the increment range and the rules for cutting parts. Nearly every
 * property stores whatever it is given, without any check. The reference-typed ones start as null,
 * except BradavanDefaultValue, which is created empty with the instance and has no setter.
 * CutLengthMin is the one guarded value: it starts at CutLengthMinValue and won't go below it.
 * CutCountMax starts at 1, and every other value type starts at its default.
 */
using System.Collections.Generic;
using System.Data;
using NormeLin.Base.ProfileBizLength;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.LinearAuto
{
    public class LinearParameter
    {
        /// <summary>
        /// Indique le mode de calcul : Normal ou Maximisation.
        /// </summary>
        public MebAutoMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        private MebAutoMode mode;

        /// <summary>
        /// Dictionnaire Clé : Identifiant de la barre --> Valeur : Priorité des barres.
        /// </summary>
        public Dictionary<int, int> StockPriority
        {
            get { return stockPriority; }
            set { stockPriority = value; }
        }

        /// <summary>
        /// Stays null until a caller assigns a dictionary, so readers must handle a missing map as
        /// well as a missing key.
        /// </summary>
        private Dictionary<int, int> stockPriority;

        /// <summary>
        /// Dictionnaire Clé : Identifiant du magasin --> Valeur : Priorité des magasin.
        /// </summary>
        public Dictionary<int, int> WarehousePriority
        {
            get { return warehousePriority; }
            set { warehousePriority = value; }
        }

        /// <summary>
        /// Works like StockPriority but is keyed by warehouse; the setter doesn't check that the
        /// two maps agree.
        /// </summary>
        private Dictionary<int, int> warehousePriority;

        public int AuthorizedTime
        {
            get { return authorizedTime; }
            set { authorizedTime = value; }
        }

        private int authorizedTime;

        public PriorityNesting BarWithSamePriority
        {
            get { return barWithSamePriority; }
            set { barWithSamePriority = value; }
        }

        private PriorityNesting barWithSamePriority;

        public RemnantType RemnantType
        {
            get { return remnantType; }
            set { remnantType = value; }
        }

        private RemnantType remnantType;

        public bool AddInBar
        {
            get { return addInBar; }
            set { addInBar = value; }
        }

        private bool addInBar;

        public List<int> ResultPriority
        {
            get { return resultPriority; }
            set { resultPriority = value; }
        }

        /// <summary>
        /// Null until assigned; the list is stored by reference, so the caller and this object
        /// share the same instance.
        /// </summary>
        private List<int> resultPriority;

        public bool SmallScrapPriority
        {
            get { return smallScrapPriority; }
            set { smallScrapPriority = value; }
        }

        private bool smallScrapPriority;

        public bool ManualChoice
        {
            get { return manualChoice; }
            set { manualChoice = value; }
        }

        private bool manualChoice;

        public ProfileBizLength_Table ProfileBizLengthTable
        {
            get { return profileBizLengthTable; }
            set { profileBizLengthTable = value; }
        }

        private ProfileBizLength_Table profileBizLengthTable;

        public bool PrioNotFinishedPart
        {
            get { return prioNotFinishedPart; }
            set { prioNotFinishedPart = value; }
        }

        private bool prioNotFinishedPart;

        public DataTable DtWsCutStorageTable
        {
            get { return dtWsCutStorageTable; }
            set { dtWsCutStorageTable = value; }
        }

        /// <summary>
        /// The table is held as given; its column layout is not checked here.
        /// </summary>
        private DataTable dtWsCutStorageTable;

        public bool TestRemnant
        {
            get { return testRemnant; }
            set { testRemnant = value; }
        }

        private bool testRemnant;

        public BundleStockNesting BundleStockNesting
        {
            get { return bundleStockNesting; }
            set { bundleStockNesting = value; }
        }

        private BundleStockNesting bundleStockNesting;

        public int RemnantPourcentManual
        {
            get { return remnantPourcentManual; }
            set { remnantPourcentManual = value; }
        }

        private int remnantPourcentManual;

        public int NbSolutionManual
        {
            get { return nbSolutionManual; }
            set { nbSolutionManual = value; }
        }

        private int nbSolutionManual;

        public TypeAppro TypeAppro
        {
            get { return typeAppro; }
            set { typeAppro = value; }
        }

        private TypeAppro typeAppro;

        /// <summary>
        /// Minincrement, Maxincrement and Incincrement each take any value, so a minimum above the
        /// maximum or a zero step is not rejected here.
        /// </summary>
        public double Minincrement
        {
            get { return minincrement; }
            set { minincrement = value; }
        }

        private double minincrement;

        public double Maxincrement
        {
            get { return maxincrement; }
            set { maxincrement = value; }
        }

        private double maxincrement;

        public double Incincrement
        {
            get { return incincrement; }
            set { incincrement = value; }
        }

        private double incincrement;

        /// <summary>
        /// Serves as both the initial value and the lower bound of CutLengthMin.
        /// </summary>
        public const double CutLengthMinValue = 100;

        public List<double> BradavanDefaultValue
        {
            // Without a setter the list reference is fixed, but callers can still add or remove
            // entries through the getter.
            get { return bradavanDefaultValue; }
        }

        private List<double> bradavanDefaultValue = new List<double>();

        public int NbRepereMaxi
        {
            get { return nbRepereMaxi; }
            set { nbRepereMaxi = value; }
        }

        private int nbRepereMaxi;

        public int NbToolingMaxi
        {
            get { return nbToolingMaxi; }
            set { nbToolingMaxi = value; }
        }

        private int nbToolingMaxi;

        public bool MaximisePacket
        {
            get { return maximisePacket; }
            set { maximisePacket = value; }
        }

        private bool maximisePacket;

        public SortPartNestingAuto SortPartNestingAuto
        {
            get { return sortPartNestingAuto; }
            set { sortPartNestingAuto = value; }
        }

        private SortPartNestingAuto sortPartNestingAuto;

        public bool CutParts
        {
            get { return cutParts; }
            set { cutParts = value; }
        }

        private bool cutParts;

        public double CutLengthMin
        {
            get { return cutLengthMin; }
            set
            {
                // Values below CutLengthMinValue are dropped silently, with no exception. Starting
                // from 100, setting 50 leaves 100 and setting 150 stores 150.
                if (cutLengthMin != value)
                {
                    if (value >= LinearParameter.CutLengthMinValue)
                    {
                        cutLengthMin = value;
                    }
                }
            }
        }

        private double cutLengthMin = LinearParameter.CutLengthMinValue;

        public int CutCountMax
        {
            get { return cutCountMax; }
            set { cutCountMax = value; }
        }

        /// <summary>
        /// Starts at 1 rather than 0; the setter accepts any integer, including zero or negative
        /// values.
        /// </summary>
        private int cutCountMax = 1;

        public double CutWeldThickness
        {
            get { return cutWeldThickness; }
            set { cutWeldThickness = value; }
        }

        /// <summary>
        /// Starts at 0 and takes any value, including negative ones.
        /// </summary>
        private double cutWeldThickness;
    }
}
