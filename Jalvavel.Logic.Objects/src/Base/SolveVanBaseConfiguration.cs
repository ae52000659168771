/*
 * Configuration contract that loads parameters by property name and raises events to request
 * parameter values or loads.
 */
using System.Reflection;

namespace Jalvavel.Logic.Objects.Base
{
    public interface SolveVanBaseConfiguration : ILogicObject
    {
        event ParamValueRequiredEventHandler ParamValueRequired;

        event LoadParametersRequiredEventHandler LoadParametersRequired;

        void LoadParameters(params string[] paramPropertyNames);
    }

    /// <summary>
    /// Receives the property names whose parameters must be loaded.
    /// </summary>
    public delegate void LoadParametersRequiredEventHandler(object sender, string[] propertyNames);

    // A handler returns a tuple of the initializer attribute, the property's reflection info and a
    // value for the named property.
    public delegate (ParamInitializerAttribute, PropertyInfo, object) ParamValueRequiredEventHandler(object sender, string propertyName);
}
