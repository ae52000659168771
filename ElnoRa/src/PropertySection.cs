/*
 * Gives ElnoRa its own PropertySection type that adds nothing to the ValvoNia.Base.Configuration
 * base class; ConfigForm names that base type directly, so it never creates this class.
 */
namespace ElnoRa
{
    public class PropertySection : ValvoNia.Base.Configuration.PropertySection
    {
        //################################################################################
        #region Constructors
        //################################################################################

        //--------------------------------------------------------------------------
        /// <summary>
        ///		Initialise une nouvelle instance de <see cref="PropertySection" />.
        /// </summary>   
        public PropertySection() : base() { }
 
        #endregion


    }
}
