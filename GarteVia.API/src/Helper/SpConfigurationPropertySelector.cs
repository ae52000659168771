/*
 * Autofac property selector that limits property injection to configuration properties meant to be
 * set by the container on subclasses.
 */
using Autofac.Core;
using Jalvavel.Logic.Configuration;
using System;
using System.Reflection;
using System.Web;

namespace GarteVia.API.Helper
{
    public class SpConfigurationPropertySelector : IPropertySelector
    {
        #region Methods

        /// <summary>
        /// Injects only writable Lazy&lt;SolveVanConfiguration&gt; properties whose getter is protected
        /// or protected internal.
        /// </summary>
        public bool InjectProperty(PropertyInfo propertyInfo, object instance)
        {
            // IsFamily matches a protected getter and IsFamilyOrAssembly a protected internal one,
            // so public, private or internal Lazy properties are never filled.
            return propertyInfo.PropertyType == typeof(Lazy<SolveVanConfiguration>) &&
                    propertyInfo.CanWrite &&
                   (propertyInfo.GetMethod.IsFamily || propertyInfo.GetMethod.IsFamilyOrAssembly);
        }

        #endregion
    }
}
