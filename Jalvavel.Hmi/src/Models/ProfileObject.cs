/*
 * Pairs a profile code with its profile type and its dimension attributes.
 */
namespace Jalvavel.Hmi.Models
{
    public class ProfileObject
    {
        public string Code { get; set; }

        public ProfileType ProfileType { get; set; }

        public ProfileAttributes ProfileAttributes { get; set; }
    }
}
