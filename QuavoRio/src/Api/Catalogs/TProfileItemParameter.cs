/*
 * Wraps an untyped object for a catalog profile parameter and defines the unit codes its value can
 * carry; in the enum, explicit numbers start each group and unmarked members count up by one from
 * the member before.
 */
using System;


namespace QuavoRio.Api.Catalogs
{
	/*!
	 *  \brief
	 *  Represents a CatalorroLor which describes the various properties-value pair for a Profile item in catalog e.g. width-20mm, weight-543kg/cm3.
	 *  \par
	*/
	public partial class TProfileItemParameter : IProfileItemParameter
  {
    /// <summary>
    /// Holds null when built by the parameterless constructor; otherwise holds whatever was passed
    /// in, without any check.
    /// </summary>
    protected Object obj;
    public Object Obj => obj;


		/*!
		 *  \brief
		 *  Construct an object and call implicit default constructor of this class.
		 *  \par
		 */
		public TProfileItemParameter () => this.obj = null;

    public TProfileItemParameter ( Object obj ) => this.obj = obj;

    #region ProfileItemParameter_ParameterUnitTypeEnum
    /// <summary>
    /// Members are plain ints, so casting a stored code succeeds even for a number with no named
    /// member.
    /// </summary>
    public enum ParameterUnitTypeEnum
    {
      /// <summary>
      /// Counting up from -3 gives INPUT_INTEGER -2, INPUT_STRING -1, INPUT_NONE 0,
      /// INPUT_RATIO_UNIT 1 and INPUT_STRAIN_UNIT 2, while 3 and 4 have no name.
      /// </summary>
      INPUT_BOOLEAN = -3,
      INPUT_INTEGER,
      INPUT_STRING,
      INPUT_NONE,
      INPUT_RATIO_UNIT,
      INPUT_STRAIN_UNIT,
      INPUT_ANGLE_UNIT = 5,
      OUTPUT_ANGLE_UNIT,
      INPUT_SECTION_ANGLE_UNIT,
      INPUT_LENGTH_UNIT = 10,
      OUTPUT_LENGTH_UNIT,
      INPUT_DEFORMATION_UNIT,
      OUTPUT_DEFORMATION_UNIT,
      INPUT_DIMENSION_UNIT,
      INPUT_RADIUSOFINERTIA_UNIT = 16,
      INPUT_AREA_UNIT = 20,
      OUTPUT_REINFAREA_UNIT,
      OUTPUT_TRANSVREINF_UNIT,
      INPUT_AREAPERLENGTH_UNIT,
      OUTPUT_VOLUME_UNIT = 30,
      INPUT_SECTIONMODULUS_UNIT,
      INPUT_VOLUME_UNIT,
      INPUT_MOMENTOFINERTIA_UNIT = 40,
      INPUT_TORSIONCONSTANT_UNIT,
      INPUT_WARPINGCONSTANT_UNIT = 60,
      INPUT_FORCE_UNIT = 100,
      OUTPUT_FORCE_UNIT,
      INPUT_WEIGHT_UNIT,
      OUTPUT_WEIGHT_UNIT,
      INPUT_DISTRIBLOAD_UNIT = 110,
      OUTPUT_DISTRIBLOAD_UNIT,
      INPUT_SPRINGCONSTANT_UNIT,
      OUTPUT_MASSPERLENGTH_UNIT,
      INPUT_SURFACELOAD_UNIT = 120,
      OUTPUT_SURFACELOAD_UNIT,
      INPUT_STRENGTH_UNIT,
      OUTPUT_STRESS_UNIT,
      INPUT_MODULUS_UNIT,
      INPUT_DENSITY_UNIT = 131,
      INPUT_MOMENT_UNIT = 200,
      OUTPUT_MOMENT_UNIT,
      INPUT_DISTRIBMOMENT_UNIT = 205,
      INPUT_ROTSPRINGCONST_UNIT = 210,
      INPUT_TEMPERATURE_UNIT = 300,
      OUTPUT_TEMPERATURE_UNIT,
      INPUT_THERMDILATCOEFF_UNIT = 310,
      INPUT_FACTOR_UNIT = 400,
      INPUT_DATE_UNIT,
      INPUT_DATE_TIME_MIN_UNIT,
      INPUT_DATE_TIME_SEC_UNIT,
      INPUT_LENGTH_FRACTIONAL_IMPERIAL = 1005,
      OUTPUT_LENGTH_FRACTIONAL_IMPERIAL = 1105,
      OUTPUT_DEFORMATION_FRACTIONAL_IMPERIAL = 1305,
      /// <summary>
      /// Shares 1305 with the member above, so the two names are one value and ToString may return
      /// either.
      /// </summary>
      INPUT_DEFORMATION_FRACTIONAL_IMPERIAL = 1305,
      INPUT_DIMENSION_FRACTIONAL_IMPERIAL = 1405,
      INPUT_RADIUSOFINERTIA_FRACTIONAL_IMPERIAL = 1605
    }
		#endregion
	}
}
