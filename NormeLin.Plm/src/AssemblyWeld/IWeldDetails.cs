/*
 * Property contract for a weld's details that raises change notices through INotifyPropertyChanged
 * and can produce an ICam3DItem. The ASW_ABV_ and ASW_BLW_ properties form two matching sets of
 * the same thirteen fields, and seven object values have an int twin with the _Int suffix.
 */
using ValvoNia.Cad.Cam3D;
using System.ComponentModel;

namespace NormeLin.Plm.AssemblyWeld
{
    public interface IWeldDetails : INotifyPropertyChanged
    {
        /// <summary>
        /// Values are typed object, so each may hold any boxed value or null and callers must cast.
        /// </summary>
        object ASW_LENGTH { get; set; }
        object ASW_AROUND { get; set; }
        object ASW_SHOP { get; set; }
        object ASW_ABV_PREFIX { get; set; }
        object ASW_ABV_TYPE { get; set; }
        object ASW_ABV_SIZE { get; set; }
        object ASW_ABV_ANGLE { get; set; }
        object ASW_ABV_CONTOUR { get; set; }
        /// <summary>
        /// The _Int twin sits beside the object value of the same name; any link between the two is
        /// left to the implementer.
        /// </summary>
        int ASW_ABV_CONTOUR_Int { get; set; }
        object ASW_ABV_FINISH { get; set; }
        int ASW_ABV_FINISH_Int { get; set; }
        object ASW_ABV_ROOT { get; set; }
        object ASW_ABV_EFFTHROAT { get; set; }
        object ASW_ABV_OPENING { get; set; }
        object ASW_BLW_PREFIX { get; set; }
        object ASW_BLW_TYPE { get; set; }
        object ASW_BLW_SIZE { get; set; }
        object ASW_BLW_ANGLE { get; set; }
        object ASW_BLW_CONTOUR { get; set; }
        int ASW_BLW_CONTOUR_Int { get; set; }
        object ASW_BLW_FINISH { get; set; }
        int ASW_BLW_FINISH_Int { get; set; }
        object ASW_BLW_ROOT { get; set; }
        object ASW_BLW_EFFTHROAT { get; set; }
        object ASW_BLW_OPENING { get; set; }
        object ASW_SHAPE { get; set; }
        int ASW_SHAPE_Int { get; set; }
        object ASW_ABV_NBINCR { get; set; }
        object ASW_ABV_LENGTH { get; set; }
        object ASW_ABV_PITCH { get; set; }
        object ASW_BLW_NBINCR { get; set; }
        object ASW_BLW_LENGTH { get; set; }
        object ASW_BLW_PITCH { get; set; }
        object ASW_NDT_INSPECT { get; set; }
        int ASW_NDT_INSPECT_Int { get; set; }
        object ASW_PROCESS { get; set; }
        int ASW_PROCESS_Int { get; set; }
        object ASW_REF_TEXT { get; set; }
        object ASW_ABV_GEO { get; set; }
        object ASW_BLW_GEO { get; set; }
        object ASW_STATUS { get; set; }
        object ASW_SYMBOL { get; set; }
        /// <summary>
        /// Only member without a setter.
        /// </summary>
        object PCE_UNI1 { get; }

        /// <summary>
        /// Because of params, callers may pass no arguments, and args is then an empty array.
        /// </summary>
        ICam3DItem ToCam3D(params object[] args);
    }
}
