/*
 * Loads an assembly file and, through reflection, calls the static ExecuterCopie method of its
 * Import.FileImporter type, returning that method's Boolean result. The constructor resolves the
 * type once, and Importation looks up the method on every call.
 */
using System;
using System.Reflection;
namespace ValvoNia.Base.Tools
{
    public class DllLoader
    {
        private Assembly _DllLoader;
        private String __path;
        private Type _Assemblyinst;
        public DllLoader(String path)
        {
            __path = path;
            _DllLoader = Assembly.LoadFile(__path);
            // GetType returns null instead of throwing when the namespace-qualified name is
            // missing.
            _Assemblyinst = _DllLoader.GetType("Import.FileImporter");
            if (_Assemblyinst == null)
            {
                throw new Exception("Erreur 19 : Le type 'Import.FileImporter' est introuvable dans l'assembly! Veuillez vérifier votre fichier DLL!");
            }
        }

        public bool Importation(params object[] param)
        {
            String methodeName = "ExecuterCopie";

            if (_Assemblyinst != null)
            {

                MethodInfo methodInf = _Assemblyinst.GetMethod(methodeName);
                if (methodInf != null)
                {
                    // Null and empty argument arrays both invoke with no parameters, and the
                    // Boolean cast throws if the method returns anything else.
                    if (param == null)
                    {
                        return (Boolean)methodInf.Invoke(null, null);
                    }
                    else if (param.Length == 0)
                    {
                        return (Boolean)methodInf.Invoke(null, null);
                    }
                    else
                    {
                        return (Boolean)methodInf.Invoke(null, param);
                    }
                }
                else
                {
                    throw new Exception("Erreur 20 : Le type 'ExecuterCopie' est introuvable dans l'assembly! Veuillez vérifier votre fichier DLL!");
                }

            }
            else
            {
                // Reached only if the type is null, which the constructor already rules out by
                // throwing.
                return false;
            }
        }

    }
}
