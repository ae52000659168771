/*
 * Gives each interface or application module license a fixed integer, and uses zero and negative
 * values for states that are not a module license. The values from 1 to 65 run without gaps. Only
 * one of them is implicit, so an integer cast to this enum gets the same name back as long as
 * these assignments stay unchanged.
 */
using ObvaTec.Enums;

namespace ObvaTec.Enums;

/// <summary>
/// Represents the license value.
/// </summary>
public enum LicenseValue
{
    /// <summary>
    /// Unkown sits at -999, far below the other negative states, so it cannot collide with -2, -1
    /// or any module number.
    /// </summary>
    Unkown = -999,
    /// <summary>
    /// Negative values mark states other than a held module license, so a check such as value &gt;
    /// 0 keeps only the modules and Context_Information.
    /// </summary>
    Hacked_License = -2,
    No_License = -1,
    /// <summary>
    /// Default_License is 0, which is also what default(LicenseValue) yields for an unset field.
    /// </summary>
    Default_License = 0,

    Interface_Legacy_Import_Tecnometal = 1,
    Interface_Fabrication_BiDirectional_Mivifen = 2,
    Interface_MIS_SCIA = 3,
    Interface_MIS_PNI = 4,
    Interface_Fabrication_Export_NordaVan = 5,
    Interface_Fabrication_Export_STEP = 6,
    Application_Module_Palletization = 7,
    Interface_Fabrication_Export_DSTV = 8,
    Interface_Fabrication_Export_DXF = 9,
    Interface_Legacy_Export_Tecnometal = 10,
    Interface_Fabrication_Export_Welding = 11,
    Interface_Fabrication_Export_4003 = 12,
    Interface_ERP_Standard = 13,
    Interface_Other_TTS_Simulation = 14,
    Interface_Other_Custom = 15,
    Interface_Fabrication_BiDirectional_Velsato = 16,
    Interface_Fabrication_BiDirectional_Pronest = 17,
    Application_Module_Workshop_Assistant = 18,
    Application_Module_Tube3D_Cutting = 19,
    Interface_Import_Cad_Dstv = 20,
    Interface_Fabrication_Export_Renrimex = 21,
    Interface_Fabrication_Export_Python = 22,
    /// <summary>
    /// This member has no explicit value, so it takes 22 + 1 = 23 and fills the slot between 22 and
    /// 24. Renumbering the member before it would shift this one too.
    /// </summary>
    Interface_Fabrication_BiDirectional_Ixnolio,
    Interface_Import_BIM_IFC = 24,
    Interface_Fabrication_Import_DstvPp = 25,
    Interface_MIS_SollaVio = 26,
    Interface_Fabrication_Export_TELSAZO = 27,
    Application_Module_Multiple_Facilities = 28,
    Interface_Fabrication_BiDirectional_Non_TELSAZO = 29,
    Interface_Import_CAD_NCX = 30,
    Application_Module_CAD_Viewer = 31,
    Application_Module_Project_Manager = 32,
    Application_Module_Manual_Section_Nesting = 33,
    Application_Module_Production_Manager = 34,
    Application_Module_Section_Nesting = 35,
    Application_Module_Supplies = 36,
    Application_Module_Section_Nesting_Light = 37,
    Application_Module_Advanced_Reports = 38,
    Application_Module_Mobile_Shipping = 39,
    Application_Module_Project_Viewer = 40,
    Application_Module_Production_Scheduling = 41,
    Application_Module_Production_Viewer = 42,
    Application_Module_Shipping_Management = 43,
    Application_Module_Workshop_Monitoring = 44,
    Application_Module_Production_Feedback = 45,
    Application_Module_Part_Manager = 46,
    Application_Module_Plate_Nesting = 47,
    Interface_Import_CAD_DXF = 48,
    Interface_Legacy_Import_ATOM = 49,
    Interface_Import_CAD_PCS = 50,
    Interface_MIS_Import_Strucad = 51,
    Interface_Legacy_Import_SPD = 52,
    Interface_Import_CAD_Elrarel = 53,
    Interface_Excel = 54,
    Interface_Legacy_Import_ENEL = 55,
    Interface_Import_CAD_STEP = 56,
    Interface_Import_CAD_DXF3D = 57,
    Interface_Import_BIM_Tekla = 58,
    Interface_MIS_Fabtrol = 59,
    Interface_Export_4D = 60,
    Application_Module_Workshop_Display = 61,
    Interface_Import_BIM_SDS2 = 62,
    Interface_Fabrication_BiDirectional_Cntled_Automation = 63,
    Interface_Fabrication_BiDirectional_Trumpf = 64,
    /// <summary>
    /// 65 is the highest module number, so a member added after it without a value would take 66.
    /// </summary>
    Interface_Import_CAD_FNC = 65,

    /// <summary>
    /// Contextual information about the license.
    /// This value does not represent an actual license.
    /// </summary>
    Context_Information = 999
}
