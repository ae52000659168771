using NetFwTypeLib;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// Represents the firewall service restriction.
    /// </summary>
    public class ServiceRestriction
    {
        /// <summary>
        /// The native firewall service restriction.
        /// </summary>
        private INetFwServiceRestriction serviceRestriction;

        /// <summary>
        /// Gets the rules for the firewall service restriction.
        /// </summary>
        public Rules Rules
        {
            get
            {
                // Each read builds a new snapshot of the restriction's current rules.
                return new Rules(serviceRestriction.Rules);
            }
        }

        /// <summary>
        /// Creates a new <see cref="ServiceRestriction"/> object using the
        /// specified native firewall object.
        /// </summary>
        /// <param name="fwServiceRestriction"></param>
        internal ServiceRestriction(INetFwServiceRestriction fwServiceRestriction)
        {
            // Stores the native object directly; this wrapper keeps no copy of its state.
            this.serviceRestriction = fwServiceRestriction;
        }

        /// <summary>
        /// Gets whether a network application or service is allowed to
        /// listen for incoming connections through the firewall.
        /// </summary>
        /// <param name="ServiceName"></param>
        /// <param name="AppName"></param>
        /// <returns></returns>
        public bool ServiceRestricted(string ServiceName, string AppName)
        {
            // Both names are passed to the native call unchanged, and its answer is returned as
            // is.
            return serviceRestriction.ServiceRestricted(ServiceName, AppName);
        }
    }
}
