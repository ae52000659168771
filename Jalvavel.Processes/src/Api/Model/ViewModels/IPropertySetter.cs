/*
 * Named property setter whose raiseEvent flag defaults to true, so a bare SetValue call passes
 * true.
 */
namespace Jalvavel.Processes.Api.Model.ViewModels
{
    public interface IPropertySetter
    {
        string PropertyName { get; }

        bool Revert();

        bool SetValue(object value, bool raiseEvent = true);
    }
}
