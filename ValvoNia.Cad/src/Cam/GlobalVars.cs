/*
 * Keeps a single shared object, reached only through the lazily created Instance property, that
 * holds a Niveau and an integer hole_prec starting at 2.
 */
using System.Diagnostics.CodeAnalysis;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Represente les variables globales du convertisseur 
    /// </summary>
    internal sealed class GlobalVars
    {
        public Niveau niv;

        public int hole_prec = 2;

        #region Singleton for global vars

        // leave constructor private so class cant be instantiate with new
        private GlobalVars()
        {
        }

        private static GlobalVars instance = null;

        private static readonly object syncLock = new object();

        public static GlobalVars Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncLock)
                    {
                        // This second check, made under the lock, means that two threads which
                        // both saw null create only one instance.
                        if (instance == null)
                        {
                            instance = new GlobalVars();
                        }
                    }
                }
                return instance;
            }
        }

        #endregion
    }
}
