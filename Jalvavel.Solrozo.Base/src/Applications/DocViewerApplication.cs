/*
 * An abstract application base named "DocViewer" that holds one MaterialData value, which callers
 * can read and replace through a property. It also provides an empty virtual Dispose that
 * subclasses can override.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract class DocViewerApplication : ActcutBaseApplication, IDocViewerApplication
    {

        #region Members

           private MaterialData _MaterialData;
      
        #endregion



        #region Properties

        public override string Name
        {
            get
            {
                return "DocViewer";
            }
        }

        public MaterialData MaterialData
        {
            get
            {
                

                return _MaterialData;
            }

            set
            {
                // Any value, null included, is stored as given, and the getter returns it
                // unchanged until the next assignment.
                _MaterialData = value;
                
            }
        }

        #endregion




        #region Constructors

        protected DocViewerApplication() { }

        #endregion




        #region methods

        /// <summary>
        /// The base holds nothing to release, so this does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void Dispose() { }

        #endregion
    }
}
