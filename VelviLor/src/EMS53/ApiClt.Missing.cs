namespace VelviLor.EMS53
{
    /// <summary>
    /// The base that the EMS 5.3 clients (ActivationApiClt, CustomerApiClt, EntitlementApiClt) derive from. Each client
    /// holds its own request, reading and conversion members; none reaches a member of the base, so it holds none.
    /// </summary>
    public abstract class ApiClt
    {
    }
}
