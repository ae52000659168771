namespace Jalvavel.RabbitMQ.Config
{
    /// <summary>
    /// Written piece (in no part): the keys of the broker settings in the service database's configuration that 085's main
    /// window reads through ConfigurationHelper.LoadServiceDatabaseConfiguration (server, user name, password). Their values
    /// did not come: chosen, each its own name.
    /// </summary>
    public static class ConstParameter
    {
        public const string RABBITMQ_CONFIG_SERVER = "RABBITMQ_CONFIG_SERVER";

        public const string RABBITMQ_CONFIG_USERNAME = "RABBITMQ_CONFIG_USERNAME";

        public const string RABBITMQ_CONFIG_PASSWORD = "RABBITMQ_CONFIG_PASSWORD";
    }
}
