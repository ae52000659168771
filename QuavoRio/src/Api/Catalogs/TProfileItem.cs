using System;


namespace QuavoRio.Api.Catalogs
{
	/*!
	 *  \brief
	 *  Represents a catalog profile item which describes the geometry and material for a beam in Tekla Structures.
	 *  This class defines the profile names available in the catalog, with specifications on how the profiles can be 
   *  used in Tekla Structures.
	*/
  public partial class TProfileItem
  {
    /// <summary>
    /// Null after the parameterless constructor. Subclasses for library and parametric profiles set
    /// it through their Object constructors.
    /// </summary>
    protected Object obj;
    /// <summary>
    /// Read-only access to the wrapped profile item.
    /// </summary>
    public Object Obj => obj;


		/*!
		 *  \brief
		 *  Construct an object and call implicit default constructor of this class.
		 *  \par
		 */
    public TProfileItem () => this.obj = null;

    /// <summary>
    /// Wraps an existing profile object as is. Each sub-type code is its ProfileItemTypeEnum code
    /// times 1000 plus a running index starting at 1. For example, PROFILE_I_HOT_ROLLED is 1001 for
    /// PROFILE_I = 1, and the next member, PROFILE_I_WELDED_SYMMETRICAL, becomes 1002 implicitly.
    /// The same rule makes RCDL 102001 for type 102. Inserting a member into a group shifts every
    /// later implicit value in that group. In the type enum, PROFILE_L and PROFILE_FPL share the
    /// value 2, so converting 2 back to a name gives only one of them, and a switch statement
    /// cannot have separate cases for both. ALL_PROFILES is -1 and is used as a query value, not as
    /// a real type. PROFILE_UNKNOWN is 0, which is the default for an unset value.
    /// </summary>
    public TProfileItem ( Object obj ) => this.obj = obj;


    #region ProfileItem_ProfileItemSubTypeEnum
    /* * @brief
 * Enumerate ProfileItemSubTypeEnum
*/
    public enum ProfileItemSubTypeEnum
    {
      /*! @brief
* Unknown subtype, should not happen in actual use cases
*/
      PROFILE_UNKNOWN_SUBTYPE,
      /*! @brief
* Hot Rolled I shape. 
*/
      PROFILE_I_HOT_ROLLED = 1001,
      /*! @brief
* Welded I shape (same thickness of webs and flanges) 
*/
      PROFILE_I_WELDED_SYMMETRICAL,
      /*! @brief
* Welded I shape (same thickness of 2 flanges, different thickness of 2 webs)
*/
      PROFILE_I_WELDED_UNSYMMETRICAL,
      /*! @brief
* Welded I shape (same thickness of web, different thickness of 2 flanges)
*/
      PROFILE_I_WELDED_SYMMETRICAL2,
      /*! @brief
* Welded I shape (different thickness of 2 webs, same thickness of 2 flanges)
*/
      PROFILE_I_WELDED_UNSYMMETRICAL2,
      /*! @brief
* Hot rolled angle(L) 
*/
      PROFILE_L_HOT_ROLLED = 2001,
      /*! @brief
* Cold rolled angle(L) 
*/
      PROFILE_L_COLD_ROLLED,
      /*! @brief
* Cold rolled Z shape
*/
      PROFILE_Z_COLD_ROLLED = 3001,
      /*! @brief
* Hot rolled U shape
*/
      PROFILE_U_HOT_ROLLED = 4001,
      /*! @brief
* Cold rolled U shape
*/
      PROFILE_U_COLD_ROLLED,
      /*! @brief
* Parametric plate (was parameric plates before 12.0)
*/
      PROFILE_PL_DEFAULT = 5001,
      /*! @brief
* Round tube 
*/
      PROFILE_D_CIRCULAR = 6001,
      /*! @brief
* Elliptical tube 
*/
      PROFILE_D_ELLIPTICAL,
      /*! @brief
* Parametric round tube (equal wall thickness)
*/
      PROFILE_PD_CIRCULAR = 7001,
      /*! @brief
* Parametric Elliptic tube (equal wall thickness)
*/
      PROFILE_PD_ELLIPTICAL,
      /*! @brief
* Parametric round tube with varying wall thickness
*/
      PROFILE_PD_CIRCULAR_TAPERED,
      /*! @brief
* Parametric square rod/bar
*/
      PROFILE_P_SQUARE = 8001,
      /*! @brief
* Parametric rectangular rod/bar
*/
      PROFILE_P_RECTANGULAR,
      /*! @brief
* Parametric cross-section with altering height (formally known as single tapered profiles)
*/
      PROFILE_P_ALTERING_HEIGHT,
      /*! @brief
* Hot rolled channel
*/
      PROFILE_C_HOT_ROLLED = 9001,
      /*! @brief
* Cold rolled channel
*/
      PROFILE_C_COLD_ROLLED,
      /*! @brief
* Hot rolled T
*/
      PROFILE_T_HOT_ROLLED = 10001,
      /*! @brief
* Parametric T
*/
      PROFILE_T_PARAMETRIC,
      /*! @brief
* Symmetric Hollow (welded)
*/
      PROFILE_HK_SYMMETRICAL = 11001,
      /*! @brief
* Asymmetric Hollow (welded)
*/
      PROFILE_HK_UNSYMMETRICAL,
      /*! @brief
* Parametric HQ centered at the origin
*/
      PROFILE_HQ_CENTERED = 13001,
      /*! @brief
* Parametric HQ centered at corner
*/
      PROFILE_HQ_NOT_CENTERED,
      /*! @brief
* Z-double profile, symmetric
*/
      PROFILE_ZZ_SYMMETRICAL = 15001,
      /*! @brief
* Z-double profile, not symmetric
*/
      PROFILE_ZZ_NOT_SYMMETRICAL,
      /*! @brief
* C-double profile, symmetric
*/
      PROFILE_CC_SYMMETRICAL = 16001,
      /*! @brief
* C-double profile, not symmetric
*/
      PROFILE_CC_NOT_SYMMETRICAL,
      /*! @brief
* Cold rolled welded I shape
*/
      PROFILE_CW_SYMMETRICAL = 17001,
      /*! @brief
* Cold rolled welded asymmetric I shape
*/
      PROFILE_CW_UNSYMMETRICAL,
      /*! @brief
* Welded C shape, symmetric
*/
      PROFILE_CU_SYMMETRICAL = 18001,
      /*! @brief
* Welded C shape, not symmetric
*/
      PROFILE_CU_NOT_SYMMETRICAL,
      /*! @brief
* EB profile, symmetric
*/
      PROFILE_EB_SYMMETRICAL = 19001,
      /*! @brief
* EB profile, not symmetric
*/
      PROFILE_EB_NOT_SYMMETRICAL,
      /*! @brief
* Cold rolled welded I double profile
*/
      PROFILE_BF_DEFAULT = 20001,
      /*! @brief
* Stated formed round tube
*/
      PROFILE_SPD_CIRCULAR = 21001,
      /*! @brief
* Stated formed elliptical tube
*/
      PROFILE_SPD_ELLIPTICAL,
      /*! @brief
* Stated formed round tube with varying wall thickness
*/
      PROFILE_SPD_CIRCULAR_TAPERED,
      /*! @brief
* EC double profile, symmetric
*/
      PROFILE_EC_SYMMETRICAL = 22001,
      /*! @brief
* EC double profile, not symmetric
*/
      PROFILE_EC_NOT_SYMMETRICAL,
      /*! @brief
* Parametric ED profile
*/
      PROFILE_ED_DEFAULT = 23001,
      /*! @brief
* Parametric EE profile
*/
      PROFILE_EE_DEFAULT = 24001,
      /*! @brief
* Parametric EF profile
*/
      PROFILE_EF_DEFAULT = 25001,
      /*! @brief
* Parametric EZ profile
*/
      PROFILE_EZ_DEFAULT = 26001,
      /*! @brief
* Parametric EW profile
*/
      PROFILE_EW_DEFAULT = 27001,
      /*! @brief
* Symmetric RCDL profile
*/
      PROFILE_RCDL_SYMMETRICAL = 102001,
      /*! @brief
* Unsymmetric RCDL profile
*/
      PROFILE_RCDL_UNSYMMETRICAL,
      /*! @brief
* RCXX profile
*/
      PROFILE_RCXX_DEFAULT = 103001,
      /*! @brief
* RCL profile
*/
      PROFILE_RCL_DEFAULT = 104001,
      /*! @brief
* Symmetric RCDX profile
*/
      PROFILE_RCDX_SYMMETRICAL = 105001,
      /*! @brief
* Unsymmetric RCDX profile
*/
      PROFILE_RCDX_UNSYMMETRICAL,
      /*! @brief
* Unsymmetric RCDX profile
*/
      PROFILE_RCDX_UNSYMMETRICAL2,
      /*! @brief
* RCX profile
*/
      PROFILE_RCX_DEFAULT = 106001,
      // named by 017's ExportCAM3D Cam3DConverter (other Tekla versions; chosen values)
      PROFILE_PD_HXAGONAL = 106002,
      PROFILE_T_FORMED = 106003,
      PROFILE_T_HQ = 106004,
      PROFILE_T_PD = 106005
    }
		#endregion

		#region ProfileItem_ProfileItemTypeEnum
		/* * @brief
* Enumerate ProfileItemTypeEnum
*/
    public enum ProfileItemTypeEnum
    {
      /*! @brief
* Retrieve all profiles
*/
      ALL_PROFILES = -1,
      /*! @brief
* Unknown type, should not happen in actual use cases
*/
      PROFILE_UNKNOWN = 0,
      /*! @brief
* Wide flange or I profile.
*/
      PROFILE_I = 1,
      /*! @brief
* Angle profile or flat plates.
*/
      PROFILE_L = 2,
      /*! @brief
* Flat plate.
*/
      PROFILE_FPL = 2,
      /*! @brief
* Z shape
*/
      PROFILE_Z = 3,
      /*! @brief
* U channel
*/
      PROFILE_U = 4,
      /*! @brief
* Parametric plate
*/
      PROFILE_PL = 5,
      /*! @brief
* Round or elliptical tube.
*/
      PROFILE_D = 6,
      /*! @brief
* Parametric tube section.
*/
      PROFILE_PD = 7,
      /*! @brief
* Parametric rod section.
*/
      PROFILE_P = 8,
      /*! @brief
* Channel profile.
*/
      PROFILE_C = 9,
      /*! @brief
* T profile.
*/
      PROFILE_T = 10,
      /*! @brief
* HK profile.
*/
      PROFILE_HK = 11,
      /*! @brief
* HQ profile.
*/
      PROFILE_HQ = 13,
      /*! @brief
* Double Z-profile.
*/
      PROFILE_ZZ = 15,
      /*! @brief
* Double C-profile.
*/
      PROFILE_CC = 16,
      /*! @brief
* CW profile.
*/
      PROFILE_CW = 17,
      /*! @brief
* CU profile.
*/
      PROFILE_CU = 18,
      /*! @brief
* EB profile.
*/
      PROFILE_EB = 19,
      /*! @brief
* BF profile.
*/
      PROFILE_BF = 20,
      /*! @brief
* Stated formed profile.
*/
      PROFILE_SPD = 21,
      /*! @brief
* EC Profile.
*/
      PROFILE_EC = 22,
      /*! @brief
* ED Profile.
*/
      PROFILE_ED = 23,
      /*! @brief
* EE Profile.
*/
      PROFILE_EE = 24,
      /*! @brief
* EF Profile.
*/
      PROFILE_EF = 25,
      /*! @brief
* EZ Profile.
*/
      PROFILE_EZ = 26,
      /*! @brief
* EW Profile.
*/
      PROFILE_EW = 27,
      /*! @brief
* Polygon plate.
*/
      PROFILE_POLYGON_PLATE = 51,
      /*! @brief
* Single plate profiles.
*/
      PROFILE_SP = 101,
      /*! @brief
* RCDL profile.
*/
      PROFILE_RCDL = 102,
      /*! @brief
* RCXX profile.
*/
      PROFILE_RCXX = 103,
      /*! @brief
* RCL profile.
*/
      PROFILE_RCL = 104,
      /*! @brief
* RCDX profile.
*/
      PROFILE_RCDX = 105,
      /*! @brief
* RCX profile.
*/
      PROFILE_RCX = 106,
      /*! @brief
* User-defined profiles.
*/
      PROFILE_USER_DEFINED = 998,
      /*! @brief
* User-parametric profiles.
*/
      PROFILE_USER_PARAMETRIC = 999,
      // named by 017's ExportCAM3D Cam3DConverter (other Tekla versions; chosen values)
      PROFILE_T_SAW = 1000,
      PROFILE_CH = 1001
    }
		#endregion
	}
}
