/*
 * Pairs a link kind with a .NET type and builds instances of that type on demand as ILinkObject.
 * GetInstance uses the parameterless constructor. If that constructor throws, it logs the error
 * and retries once with a type of the same full name, matched ignoring case, found among the
 * assemblies loaded in the current application domain.
 */
using System;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Processes.Api.Link
{
    public class LinkTypeObject
    {
        public Type TypeObject
        {
            get { return this.typeObject; }   
        }

        public LinkType Type
        {
            get { return this.linkType; }
        }
        private LinkType linkType;
        private Type typeObject;

        public LinkTypeObject(LinkType type, Type typeObject)
        {
            this.linkType = type;
            this.typeObject = typeObject;
        }

        public ILinkObject GetInstance()
        {
            ILinkObject ret = null;
            try
            {
                // Only TargetInvocationException, which is raised when the constructor itself
                // throws, is handled; any other activation failure reaches the caller.
                ret = Activator.CreateInstance(typeObject) as ILinkObject;
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                ValvoNia.Base.Log.WriteLog(e, "", "", false);
                // The lookup compares upper-cased full names, so a type differing only in letter
                // case also matches, and the first loaded assembly containing such a type is used.
                System.Reflection.Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().Where(s => s.GetTypes().Select(t => t.FullName.ToUpperInvariant()).Contains(this.typeObject.FullName.ToUpperInvariant())).FirstOrDefault();
                if (assembly != null)
                {
                    Type type = assembly.GetTypes().Where(s => s.FullName.ToUpperInvariant() == this.typeObject.FullName.ToUpperInvariant()).FirstOrDefault();
                    if (type != null)
                    {
                        try
                        {
                            ret = Activator.CreateInstance(type) as ILinkObject;
                        }
                        catch (System.Reflection.TargetInvocationException ex)
                        {
                            ValvoNia.Base.Log.WriteLog(ex, "", "", false);
                        }
                    }
                }
            }
            // Null when the type is not an ILinkObject or no matching type can be built after a failed
            // construction.
            return ret;
        }
    }
}
