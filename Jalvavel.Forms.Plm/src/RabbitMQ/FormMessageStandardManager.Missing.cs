namespace Jalvavel.Forms.Plm.RabbitMQ
{
    public partial class FormMessageStandardManager
    {
        /// <summary>
        /// The name a new standard message starts with (Cancel gives the blank row it), in no part; held here so that
        /// no class Tools enters the namespace (ValvoNia.Base.Tools is a namespace the part imports).
        /// </summary>
        private static class Tools
        {
            internal const string TEXT = "TEXT"; // chosen: its own name
        }
    }
}
