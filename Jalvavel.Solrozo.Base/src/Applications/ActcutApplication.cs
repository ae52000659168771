/*
 * An abstract application base whose Name property always returns the fixed text "Actcut". It
 * declares no fields or methods of its own.
 */
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract class ActcutApplication : ActcutBaseApplication, IActcutApplication    
    {
        #region Members



        #endregion Members



        #region Properties

        public override string Name
        {
            get
            {
                return "Actcut";        
            }
        }

        



        #endregion Properties




        #region Constructors
        /// <summary>
        /// Being protected, this constructor can only be called by derived classes, and it sets no
        /// state.
        /// </summary>
        protected ActcutApplication() { }
        #endregion Constructors




        #region Methods

        #endregion
    }
}
