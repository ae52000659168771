/*
 * Abstract base whose constructor records each subclass's own type in its section information.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace ValvoNia.Base.Configuration
{
    public abstract class SectionBase : ConfigurationSection
    {
        public SectionBase()
        {
            var type = GetType();
            var assemblyName = new AssemblyName(this.GetType().Assembly.FullName);
            var classType = type.FullName;
            var dllName = assemblyName.Name;
            // Gives e.g. "Ns.MySection, MyLib", leaving out version, culture and key.
            SectionInformation.Type = string.Format("{0}, {1}", classType, dllName);
        }
    }
}
