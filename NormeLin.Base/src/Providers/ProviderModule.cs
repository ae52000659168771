/*
 * Makes sure the shared module manager has a database-backed module source built on this
 * provider's connection, setting it only when no module list is present.
 */
using System;
using ValvoNia.Base.Module;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Providers;

namespace NormeLin.Base.Providers
{
    public class ProviderModule: ProviderBase, IProviderModule
    {
        /// <summary>
        /// Static, so Load calls from all instances are serialized.
        /// </summary>
        private static readonly object locker = new ();
        public ProviderModule(IDbParams db) : base(db)
        {
        }

        public void Load()
        {
            lock (locker)
            {
                try
                {
                    if (ModuleManager.Manager.ModuleList == null)
                    {
                        var db = new DataBaseSourceModuleApi(this.Connection);
                        ModuleManager.Manager.SetSourceModule(db);
                    }
                }
                catch(NullReferenceException _)
                {
                    // A NullReferenceException during the check is treated like an unset list, and
                    // the source is set anyway.
                    var db = new DataBaseSourceModuleApi(this.Connection);
                    ModuleManager.Manager.SetSourceModule(db);
                }

            }
        }
    }
}
