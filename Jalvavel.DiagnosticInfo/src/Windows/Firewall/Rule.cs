using System;

using NetFwTypeLib;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// Represents a firewall rule.
    /// </summary>
    /// <remarks>
    /// This is a wrapper class for the underlying NetFwTypeLib.dll COM object.
    /// For more information see, 
    /// <see href="http://msdn.microsoft.com/en-us/library/aa366358.aspx"/>
    /// </remarks>
    public class Rule
    {
        /// <summary>
        /// The native INetFwRule instance.
        /// </summary>
        private INetFwRule underlyingRule;

        /// <summary>
        /// Gets or sets a value indicating the action to perform
        /// on network messages that match the rule.
        /// </summary>
        public Action Action
        {
            // The cast relies on the Action values matching the native action values.
            get { return (Action)underlyingRule.Action; }
            set { underlyingRule.Action = (NET_FW_ACTION_)value; }
        }

        /// <summary>
        /// Gets or sets the full path to the executable program
        /// for the application to which the rule applies.
        /// </summary>
        public string ApplicationName
        {
            get { return underlyingRule.ApplicationName; }
            set { underlyingRule.ApplicationName = value; }
        }

        /// <summary>
        /// Gets or sets an optional description for the rule.
        /// </summary>
        public string Description
        {
            get { return underlyingRule.Description; }
            set { underlyingRule.Description = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the direction
        /// of filtering for the rule.
        /// </summary>
        public RuleDirection Direction
        {
            // The cast relies on the RuleDirection values matching the native direction values.
            get { return (RuleDirection)underlyingRule.Direction; }
            set { underlyingRule.Direction = (NET_FW_RULE_DIRECTION_)value; }
        }

        /// <summary>
        /// Gets or sets whether or not edge traversal
        /// is allowed for the rule.
        /// </summary>
        public bool EdgeTraversal
        {
            get { return underlyingRule.EdgeTraversal; }
            set { underlyingRule.EdgeTraversal = value; }
        }

        /// <summary>
        /// Gets or sets whether or not a rule applies.
        /// </summary>
        public bool Enabled
        {
            get { return underlyingRule.Enabled; }
            set { underlyingRule.Enabled = value; }
        }

        /// <summary>
        /// Gets or sets the group that contains the rule.
        /// </summary>
        public string Grouping
        {
            get { return underlyingRule.Grouping; }
            set { underlyingRule.Grouping = value; }
        }

        /// <summary>
        /// Gets or sets the Internet Control Message Protocol (ICMP) types
        /// and codes for the rule.
        /// </summary>
        public string IcmpTypesAndCodes
        {
            get { return underlyingRule.IcmpTypesAndCodes; }
            set { underlyingRule.IcmpTypesAndCodes = value; }
        }
       /// <summary>
       /// Gets or sets the network interface on which to filter all traffic
       /// for the rule.
       /// </summary>

        /// <remarks>
        /// <para>
        /// If the value of this property begins with "rdp", "iphttps",
        /// or is a portion of the registry key
        /// (<c>HKLM\System\CurrentControlSet\Services\iphlpsvc\Parameters\ICS</c>),
        /// the rule applies only to that LUID type. If this property is <see langword="null"/>,
        /// all traffic for the specified port and protocol are filtered regardless of network interface.
        /// </para>
        /// </remarks>
        public string[] Interfaces
        {
            get
            {
                // The native value is an object; this cast needs it to be a string array or null.
                return (string[])underlyingRule.Interfaces;
            }
            set
            {
                // Null clears the interface filter so traffic on all interfaces is filtered.
                underlyingRule.Interfaces = value;
            }
        }

        /// <summary>
        /// Gets or sets the interface types for which the rule is applicable.
        /// </summary>
        public string InterfaceTypes
        {
            get { return underlyingRule.InterfaceTypes; }
            set { underlyingRule.InterfaceTypes = value; }
        }

        /// <summary>
        /// Gets or sets the local addresses to which the traffic is bound.
        /// </summary>
        public string LocalAddresses
        {
            get { return underlyingRule.LocalAddresses; }
            set { underlyingRule.LocalAddresses = value; }
        }

        /// <summary>
        /// Gets or sets the local ports for which a firewall rule applies,
        /// specified as a string.
        /// </summary>
        public string LocalPorts
        {
            get { return underlyingRule.LocalPorts; }
            // A string rather than a number so lists and ranges can be given. AddOrUpdateRule
            // writes a single port's decimal text here.
            set { underlyingRule.LocalPorts = value; }
        }

        /// <summary>
        /// Gets or sets the friendly name of the firewall rule.
        /// </summary>
        public string Name
        {
            get { return underlyingRule.Name; }
            set { underlyingRule.Name = value; }
        }

        /// <summary>
        /// Gets or sets a bitmask of profile types for which this rule applies.
        /// </summary>
        public int Profiles
        {
            get { return underlyingRule.Profiles; }
            // A bitmask, so one rule can apply to several profiles at once.
            set { underlyingRule.Profiles = value; }
        }

        /// <summary>
        /// Gets or sets the protocol for the firewall rule.
        /// </summary>
        public Protocol Protocol
        {
            get
            {
                // A new Protocol is built on every read, so compare results with == or Equals,
                // never by reference.
                return new Protocol(underlyingRule.Protocol);
            }
            set
            {
                // Only the number is written; a null value throws before anything reaches the
                // native rule.
                underlyingRule.Protocol = value.Number;
            }
        }

        /// <summary>
        /// Gets or sets the remote addresses for the firewall rule.
        /// </summary>
        public string RemoteAddresses
        {
            get { return underlyingRule.RemoteAddresses; }
            set { underlyingRule.RemoteAddresses = value; }
        }

        /// <summary>
        /// Gets or sets the remote ports for the firewall rule.
        /// </summary>
        public string RemotePorts
        {
            get { return underlyingRule.RemotePorts; }
            set { underlyingRule.RemotePorts = value; }
        }

        /// <summary>
        /// Gets or sets the service name to which the firewall rule acts upon.
        /// </summary>
        public string ServiceName
        {
            // Reads and writes pass straight to the native rule object.
            get { return underlyingRule.serviceName; }
            set { underlyingRule.serviceName = value; }
        }

        /// <summary>
        /// Creates a new <see cref="Rule"/> using the
        /// specified firewall rule.
        /// </summary>
        /// <param name="fwRule">The firewall rule.</param>
        internal Rule(INetFwRule fwRule)
        {
            // The wrapper holds no state of its own; every property reads or writes the live
            // native rule, so changes take effect on the firewall immediately.
            underlyingRule = fwRule;
        }
    }
}
