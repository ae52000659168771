/*
 * Gives read-only access to one Tekla 2019 profile item parameter through the neutral
 * TProfileItemParameter base. Each getter casts the inherited obj and returns a neutral default
 * when nothing is wrapped. There are no setters, so a parameter can only be inspected through this
 * wrapper.
 */
using System;
using System.Windows.Forms;

using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2019.Catalogs
{
    #region TProfileItemParameter Object
    [Serializable]
    public class TProfileItemParameter : QuavoRio.Api.Catalogs.TProfileItemParameter
    {
        #region Properties
        public override int CrossSectionNumber 
        { 
            get
            {
                if (this.obj != null)
                {
                    // The fallback 0 cannot be told apart from a real cross-section number 0.
                    return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).CrossSectionNumber;
                }
                
                return 0;
            }
        }
        public override ParameterUnitTypeEnum ParameterUnitType 
        { 
            get 
            {
                if (this.obj != null)
                {
                    // Maps the Tekla unit type by looking up the neutral name for its underlying
                    // number and parsing it. An unmatched value throws instead of yielding
                    // INPUT_NONE, which therefore means only that nothing is wrapped.
                    return (ParameterUnitTypeEnum)Enum.Parse(typeof(ParameterUnitTypeEnum), Enum.GetName(typeof(ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).ParameterUnitType));
                }
                
                return ParameterUnitTypeEnum.INPUT_NONE;
            }
        }
        public override string Property 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Property;
                }
                
                return string.Empty;
            }
        }
        public override string Symbol 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Symbol;
                }
                
                return string.Empty;
            }
        }
        public override double Value 
        { 
            get
            {
                if (this.obj != null)
                {
                    return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Value;
                }
                
                // As with CrossSectionNumber, the 0.0 fallback looks the same as a genuine zero
                // value.
                return 0.0;
            }
        }
        #endregion 
        #region Constructor & Destructor   
        /// <summary>
        /// Creates a new Tekla parameter. Since the class has no setters, its getters show only
        /// what Tekla initializes.
        /// </summary>
        public TProfileItemParameter() : base() { this.obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter(); }
        
        /// <summary>
        /// Wraps an existing Tekla parameter, such as one taken from a profile item's
        /// aProfileItemParameters list.
        /// </summary>
        public TProfileItemParameter(object obj) : base(obj) { }
		#endregion
    }
    #endregion
}
