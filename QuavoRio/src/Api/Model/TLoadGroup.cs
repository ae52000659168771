/******************************************************************************
 * QuavoRio.Api.Model -  QuavoRio.Api.Model/TLoadGroup.cs
 ******************************************************************************/
namespace QuavoRio.Api.Model;

/// <summary>
/// Plain property bag for a load group: every property stores and returns its value unchanged, with
/// no check that Compatible and Incompatible agree or that enum values are named members.
/// </summary>
[Serializable]
public class TLoadGroup : TModelObject, ILoadGroup
    {
    /// <summary>
    /// Uses the nested Colors enum, and a new instance starts at BLACK because its value is 0.
    /// </summary>
    private Colors _Color;
    private int _Compatible;
    /// <summary>
    /// Defaults to 0, which is not a named LoadGroupDirection member because those start at 1
    /// (DIR_X).
    /// </summary>
    private LoadGroupDirection _Direction;
    private string _GroupName;
    /// <summary>
    /// Also defaults to 0, which lies outside every named LoadGroupType value; the lowest of them
    /// is 1000.
    /// </summary>
    private LoadGroupType _GroupType;
    private int _Incompatible;

    public virtual Colors Color
	{ 
		set => _Color=value;
        get => _Color;
    }

	public virtual int Compatible
	{ 
		set => _Compatible=value;
        get => _Compatible;
    }

	public virtual LoadGroupDirection Direction
	{ 
		set => _Direction=value;
        get => _Direction;
    }

	public virtual string GroupName
	{ 
		set => _GroupName=value;
        get => _GroupName;
    }

	public virtual LoadGroupType GroupType
	{ 
		set => _GroupType=value;
        get => _GroupType;
    }

	public virtual int Incompatible
	{ 
		set => _Incompatible=value;
        get => _Incompatible;
    }

 // Constructors 

public TLoadGroup()
        {
        }

  
    /// <summary>
    /// Passes obj through TModelObject to TObject, which stores it as Obj; the parameterless
    /// constructor instead leaves Obj null.
    /// </summary>
    public TLoadGroup(object obj):
        base(obj)
        {
    }

/// <summary>
/// Nested in TLoadGroup, so code outside the class names these enums as TLoadGroup.Colors,
/// TLoadGroup.LoadGroupDirection and TLoadGroup.LoadGroupType.
/// </summary>
public enum Colors
        {
 BLACK=0,
 WHITE=1,
 RED=2,
 GREEN=3,
 BLUE=4,
 CYAN=5,
 YELLOW=6,
 MAGENTA=7
        }

public enum LoadGroupDirection
        {
 /// <summary>
 /// The three positive axes take 1 to 3 and their negatives 4 to 6, each negative being its
 /// positive plus 3; for example, DIR_NEG_Y 5 = DIR_Y 2 + 3.
 /// </summary>
 DIR_X=1,
 DIR_Y=2,
 DIR_Z=3,
 DIR_NEG_X=4,
 DIR_NEG_Y=5,
 DIR_NEG_Z=6
        }

public enum LoadGroupType
        {
 /// <summary>
 /// Values are grouped in blocks by design code: 1000s Eurocode, 2000s British code, 3000s AISC,
 /// 6000s CM66, 7000s BAEL91, 8000s UBC, 9001–9011 IBC and 9101–9110 ACI; 1000 on its own is a
 /// default group.
 /// </summary>
 EUROCODE_DEFAULT_GROUP=1000,
 EUROCODE_SELF_WEIGHT=1001,
 EUROCODE_PERMANENT_LOAD=1002,
 EUROCODE_PRE_STRESS_LOAD=1003,
 EUROCODE_LIVE_LOAD_HOUSING=1004,
 EUROCODE_LIVE_LOAD_PUBLIC_BUILDINGS=1005,
 EUROCODE_LIVE_LOAD_THEATRES_RESTAURANTS=1006,
 EUROCODE_LIVE_LOAD_WAREHOUSES=1007,
 EUROCODE_LIVE_LOAD_STORAGE_BUILDINGS=1008,
 EUROCODE_TRAFFIC_LOAD_LIGHT_VEHICLES=1009,
 EUROCODE_TRAFFIC_LOAD_HEAVY_VEHICLES=1010,
 EUROCODE_TRAFFIC_LOAD_ROOFS=1011,
 EUROCODE_SNOW_LOAD=1012,
 EUROCODE_WIND_LOAD=1013,
 EUROCODE_FORCES_DUE_TO_TEMPERATURE_EFFECTS=1014,
 EUROCODE_IMPERFECTION_LOAD_DUE_TO_DEAD_LOADS=1015,
 EUROCODE_IMPERFECTION_LOAD_DUE_TO_LIVE_LOADS=1016,
 EUROCODE_IMPERFECTION_LOAD_DUE_TO_SNOW_LOADS=1017,
 EUROCODE_ACCIDENTAL_LOAD=1018,
 EUROCODE_EARTHQUAKE_LOAD=1019,
 BRITISH_CODE_DEAD_LOAD_ALONE=2001,
 BRITISH_CODE_DEADLOAD=2002,
 BRITISH_CODE_IMPOSED_LOAD=2003,
 BRITISH_CODE_WIND_LOAD=2004,
 BRITISH_CODE_TEMPERATURE_LOAD=2005,
 BRITISH_CODE_VERTICAL_CRANE_LOAD=2006,
 BRITISH_CODE_HORIZONTAL_CRANE_LOAD=2007,
 AISC_DEAD_LOAD_ALONE=3001,
 AISC_DEAD_LOAD=3002,
 AISC_LIVE_LOAD=3003,
 AISC_ROOF_LIVE_LOAD=3004,
 AISC_WIND_LOAD=3005,
 AISC_SNOW_LOAD=3006,
 AISC_RAINWATER_LOAD=3007,
 AISC_EARTHQUAKE_LOAD=3008,
 CM66_PERMANENT_LOAD_FR=6001,
 CM66_EXPLOITATION_LOAD_FR=6002,
 CM66_TEMPERATURE_LOAD_FR=6003,
 CM66_WIND_LOAD_FR=6004,
 CM66_SNOW_LOAD_FR=6005,
 CM66_SEISMIC_LOAD_HORIZONTAL_FR=6006,
 CM66_SEISMIC_LOAD_VERTICAL_FR=6007,
 BAEL91_PERMANENT_LOAD_FR=7001,
 BAEL91_EXPLOITATION_LOAD_FR=7002,
 BAEL91_TEMPERATURE_LOAD_FR=7003,
 BAEL91_WIND_LOAD_FR=7004,
 BAEL91_SNOW_LOAD_FR=7005,
 BAEL91_SEISMIC_LOAD_FR=7006,
 BAEL91_ACCIDENTAL_LOAD_FR=7007,
 UBC_DEAD_LOAD=8001,
 UBC_LIVE_LOAD=8002,
 UBC_ROOF_LIVE_LOAD=8003,
 UBC_WIND_LOAD=8004,
 UBC_SNOW_LOAD=8005,
 UBC_TEMPERATURE_LOAD=8006,
 UBC_FLUIDS_LOAD=8007,
 UBC_SOIL_LOAD=8008,
 UBC_PONDING_LOAD=8009,
 UBC_SEISMIC_LOAD=8010,
 IBC_DEAD_LOAD=9001,
 IBC_LIVE_LOAD=9002,
 IBC_ROOF_LIVE_LOAD=9003,
 IBC_WIND_LOAD=9004,
 IBC_SNOW_LOAD=9005,
 IBC_TEMPERATURE_LOAD=9006,
 IBC_FLUIDS_LOAD=9007,
 IBC_SOIL_LOAD=9008,
 IBC_RAIN_LOAD=9009,
 IBC_PONDING_LOAD=9010,
 IBC_SEISMIC_LOAD=9011,
 ACI_DEAD_LOAD=9101,
 ACI_LIVE_LOAD=9102,
 ACI_ROOF_LIVE_LOAD=9103,
 ACI_WIND_LOAD=9104,
 ACI_SEISMIC_LOAD=9105,
 ACI_SNOW_LOAD=9106,
 ACI_FLUIDS_LOAD=9107,
 ACI_SOIL_LOAD=9108,
 ACI_RAIN_LOAD=9109,
 ACI_TEMPERATURE_LOAD=9110
        }
}
