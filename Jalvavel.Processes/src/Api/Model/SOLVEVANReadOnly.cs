/*
 * Single-method contract taking a bool through SetReadOnly.
 */
namespace Jalvavel.Processes.Api.Model
{
    public interface SOLVEVANReadOnly
    {
        void SetReadOnly(bool value);
    }
}
