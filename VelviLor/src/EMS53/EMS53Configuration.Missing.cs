namespace VelviLor.EMS53
{
    /// <summary>
    /// The settings EMS53Helper keeps for its clients: the service's base path and the Basic credentials.
    /// </summary>
    public class EMS53Configuration
    {
        public string BasePath { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
