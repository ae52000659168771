/*
 * Describes a contributor by its subject and role, with a method that returns a copy of it.
 */
namespace GarteVia.Cn.API
{
    public interface IContributor
    {
        string Subject { get; set; }

        string Role { get; set; }

        IContributor Copy();
    }
}
