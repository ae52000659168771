/*
 * Defines a parameterless exception whose message is read from the resource strings and whose
 * exception type is Default.
 */
namespace ValvoNia.Services.Cad.Scribing
{
    public class ScribingComputationOptionsException : ValvoNia.Base.Exceptions.BaseException
    {
        public ScribingComputationOptionsException() : base(ResourceStrings.GetString(16374), ValvoNia.Base.Exceptions.ExceptionType.Default)
        {
        }
    }
}
