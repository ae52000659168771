using VelviLor.EMS5.Client;

namespace VelviLor.EMS5.Api
{
    /// <summary>
    /// The interface that PartnerApi's pieces name. No caller goes through it, so it adds no member to IApiAccessor.
    /// </summary>
    public interface IPartnerApi : IApiAccessor
    {
    }
}
