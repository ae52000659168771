/*
 * Pairs a protection Feature with a Lock_Licence row; both are set once by the only constructor
 * and exposed through read-only properties, which LockedModuleManager uses to find a module by its
 * feature.
 */
using System.Windows.Forms;

using NormeLin.Base;
using Lock_Licence = NormeLin.Base.Lock_Licence;

using VelviLor;

using ValvoNia.Base;


namespace Jalvavel.Forms.Data
{
    class LockedModule
    {
        #region Variables
        /// <summary>
        /// The NoFeature default is never seen by callers, because the constructor always
        /// overwrites it.
        /// </summary>
        private Feature mfProtectKey = Features.NoFeature;
        private Lock_Licence.Lock_Licence_Row mvLockLicenceModuleRow;
        #endregion

        #region properties
        public Feature ProtectKey
        {
            get
            {
                return this.mfProtectKey;
            }
        }

        public Lock_Licence.Lock_Licence_Row LockLicenceModuleRow
        {
            get
            {
                return this.mvLockLicenceModuleRow;
            }
        }
        #endregion properties

        #region Constructor And Destructor
        /// <summary>
        /// Neither argument is checked, so a null row is stored and returned as given.
        /// </summary>
        public LockedModule(Feature protectKey, Lock_Licence.Lock_Licence_Row lockLicenceModuleRow)
        {
            this.mfProtectKey = protectKey;
            this.mvLockLicenceModuleRow = lockLicenceModuleRow;
        }
        #endregion Constructor And Destructor
    }
}
