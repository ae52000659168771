/*
 * Loads a workstation's bundle settings from its parameter tables and decides how many bars one
 * bundle may hold. WsBundleData keeps, per workstation id, the workstation name, its parameter
 * table and its profile-parameter table, fetching each from a factory on first request and reusing
 * it afterwards. WsBundle's constructor resolves its name and then runs Init, which reads every
 * setting into fields that are exposed read-only. MaxBarCountForBundle then uses the profile table
 * captured by Init. NestBarProfile and NestBarErrorBundleEventArgs each pair a nest bar row with
 * either a profile or an error message.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsParam_Profile;
using NormeLin.Plm.WSPARAM;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.LinearNesting
{
    public class NestBarProfile
    {
        public NestBar_Row NestBarRow { get; private set; }
        public Profile Profile { get; private set; }

        public NestBarProfile(NestBar_Row nestBarRow, Profile profile)
        {
            this.NestBarRow = nestBarRow;
            this.Profile = profile;
        }

    }

    public class NestBarErrorBundleEventArgs : EventArgs
    {
        public NestBar_Row NestBarRow { get; private set; }
        public string Error { get; private set; }

        public NestBarErrorBundleEventArgs(NestBar_Row nestBarRow, string error)
        {
            this.NestBarRow = nestBarRow;
            this.Error = error;
        }
    }

    public class WsBundle
    {
        private WsBundleData data;
        private int wsIDCut;
        private int currentWsIdBundle;
        private string wsBundleName;

        public bool TubeUnitaryQuantity { get => tubeUnitaryQuantity; }

        private double width;
        private double bundleParameter;
        private double distance;
        /// <summary>
        /// The constructor always calls Init, which overwrites both initializers with values read
        /// from the parameter table.
        /// </summary>
        private double distBarLeftRightValue = 5;
        private BundleDistBar distBarLeftRightVariable = BundleDistBar.Web;
        private double heigth;
        private double gap_Width;
        private double gap_Length;
        private bool treatment;
        private bool painting;
        private bool location;
        private List<int> bradavanPaintingLotUnit;
        private bool canBundleExplosion;
        private BundleDistBar distBar;
        private BundleDistBarLeftRight distBarLeftRight;
        private bool tubeUnitaryQuantity;
        private WsParam_Profile_Table wsParamProfileTable;

        public int WsIDCut => wsIDCut;

        public string WsBundleName => wsBundleName;

        public double Width => width;

        public double Distance => distance;
        public BundleDistBar DistBar => distBar;

        public BundleDistBarLeftRight DistBarLeftRight => distBarLeftRight;

        public double DistBarLeftRightValue => distBarLeftRightValue;

        public BundleDistBar DistBarLeftRightVariable=>distBarLeftRightVariable;
        
        public double Heigth => heigth;

        public double Gap_Width => gap_Width;

        public double Gap_Length => gap_Length;

        public bool Treatment => treatment;

        public bool Painting => painting;
        public bool Location => location;

        public List<int> BradavanPaintingLotUnit { get => bradavanPaintingLotUnit; set => bradavanPaintingLotUnit = value; }
        public bool CanBundleExplosion { get => canBundleExplosion; set => canBundleExplosion = value; }

        /// <summary>
        /// Passing one WsBundleData to several bundles lets them share cached tables and names;
        /// passing null creates a cache used only by this instance. The name lookup and Init both
        /// go through that cache.
        /// </summary>
        public WsBundle(int wsIdCut, int wsIdBundle, WsBundleData data = null)
        {
            if (data == null) data = new WsBundleData();
            this.data = data;
            this.wsIDCut = wsIdCut;
            this.currentWsIdBundle = wsIdBundle;
            wsBundleName = data.GetWsName(this.currentWsIdBundle);

            Init();
        }
        /// <summary>
        /// Every setting is read through its parameter key and converted with a typed default
        /// (false, 0 or 0.0). Init also stores wsParamProfileTable, which MaxBarCountForBundle
        /// relies on, so that method can only run after construction has finished.
        /// </summary>
        private void Init()
        {
            WSPARAM_Table wsparamTable = data.GetWsParamTable(currentWsIdBundle);

            location  = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS_LOC", WsParamType.Numeric).ToBoolean(false);
            // The numeric value is cast directly to the enum, so an integer that matches no member
            // gives an unnamed enum value and no error.
            distBar   = (BundleDistBar)wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS_BAR", WsParamType.Numeric).ToInt32(0);
            tubeUnitaryQuantity = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_TUB_QTE", WsParamType.Numeric).ToBoolean(false);
            distBarLeftRight = (BundleDistBarLeftRight)wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS_BARLR", WsParamType.Numeric).ToInt32(0);
            distance = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS", WsParamType.Numeric).ToDouble(0.0);
            distBarLeftRightValue = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS_BARL", WsParamType.Numeric).ToDouble(0.0);
            width     = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_LEN", WsParamType.Numeric).ToDouble(0.0);
            distBarLeftRightVariable =(BundleDistBar)wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_DIS_BARL_VAR", WsParamType.Numeric).ToInt32(0);
            treatment = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_TRT", WsParamType.Numeric).ToBoolean(false);
            painting  = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_PNT", WsParamType.Numeric).ToBoolean(false);
            bundleParameter = wsparamTable.GetParameterValue(currentWsIdBundle, "UNKNOWN_BUNDLE_PARAM", WsParamType.Numeric).ToDouble(0.0);
            wsParamProfileTable = data.GetWsParamProfileTable(currentWsIdBundle);
            gap_Width = wsparamTable.GetParameterValue(currentWsIdBundle, "UNKNOWN_GAP_WIDTH_PARAM", WsParamType.Numeric).ToDouble(0.0);
            heigth    = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_HGT", WsParamType.Numeric).ToDouble(0.0);
            gap_Length = wsparamTable.GetParameterValue(currentWsIdBundle, "BUN_GAP_LGT", WsParamType.Numeric).ToDouble(0.0);
        }

        /// <summary>
        /// Plate profiles are limited to one bar. For other profiles the count comes from the
        /// matching profile-parameter row's WSPR_NB_BUN when that value is neither null nor DBNull;
        /// otherwise the result is int.MaxValue, meaning no limit. Example: a row with WSPR_NB_BUN
        /// = 12 returns 12, and no matching row returns int.MaxValue.
        /// </summary>
        public int MaxBarCountForBundle(IProfileDim profile, string profileName)
        {
            if (profile == null) throw new ArgumentNullException("Profile of the bundle not found.");
            if (profile.Category.IsPlate()) return 1;

            WsParam_Profile_Row wsParamProfile = wsParamProfileTable.GetWsParamProfileRowForProfileRow(profile, profileName, this.currentWsIdBundle);
            if (wsParamProfile != null && !wsParamProfile.WSPR_NB_BUN.IsNullOrDbNull())
                return wsParamProfile.WSPR_NB_BUN.ToInt32(0);
            return int.MaxValue;
        }

    }

    public class WsBundleData
    {
        private Dictionary<int, string> _WsDictionary = new Dictionary<int, string>();
        private Dictionary<int, WSPARAM_Table> _wsParamDictionary = new Dictionary<int, WSPARAM_Table>();
        private Dictionary<int, WsParam_Profile_Table> _wsParamProfileDictionary = new Dictionary<int, WsParam_Profile_Table>();

        public WsBundleData()
        {
        }

       
        /// <summary>
        /// On the first request for a wsId the table is loaded from WsParam_Profile_Factory and
        /// stored. Later calls return the stored object, even if the factory returned null.
        /// </summary>
        public WsParam_Profile_Table GetWsParamProfileTable(int wsId)
        {
            WsParam_Profile_Table result = null;
            if (_wsParamProfileDictionary.ContainsKey(wsId))
            {
                result = _wsParamProfileDictionary[wsId];
            }
            else
            {
                result = WsParam_Profile_Factory.GetByWsId(wsId);
                _wsParamProfileDictionary.Add(wsId, result);
            }
            return result;
        }
       
        /// <summary>
        /// Uses the same caching pattern as the profile table, keyed by workstation id.
        /// </summary>
        public WSPARAM_Table GetWsParamTable(int wsId)
        {
            WSPARAM_Table result = null;
            if (_wsParamDictionary.ContainsKey(wsId))
            {
                result = _wsParamDictionary[wsId];
            }
            else
            {
                // The two extra arguments are always passed as null for this lookup.
                result = WSPARAM_Factory.GetByWsIdWithNam(wsId, null, null);
                _wsParamDictionary.Add(wsId, result);
            }
            return result;
        }

        public string GetWsName(int wsId)
        {
            string result=null;
            if (_WsDictionary.ContainsKey(wsId))
            {
                result = _WsDictionary[wsId];
            }
            else
            {
                // Takes WS_NAM from the first row returned for this id and caches it, so later
                // calls for the same id do not query the factory again.
                result = Ws_Factory.GetById(wsId, null)[0].WS_NAM.ToString();
                _WsDictionary.Add(wsId, result);
            }
            return result;
        }
    }
   
}
