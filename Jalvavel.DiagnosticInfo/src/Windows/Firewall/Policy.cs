using System;

using NetFwTypeLib;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// Represents the firewall's security policy.
    /// </summary>
    /// <seealso cref="INetFwPolicy2"/>
    public class Policy
    {
 
        #region Constructor

        // true if the firewall is supported. false otherwise
        private static bool _isSupported;

        // INetFwPolicy2 runtime callable wrapper
        private INetFwPolicy2 _policy;

        // The user profile
        NET_FW_PROFILE_TYPE2_ _profile;

        /// <summary>
        /// Creates a new <see cref="Policy"/> object.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// Windows Firewall is not supported on this platform.
        /// </exception>
        public Policy()
        {
            // Fails at construction rather than at first use, so a Policy that exists always holds
            // a live COM policy object.
            if (!_isSupported) {
                throw new InvalidOperationException("Windows Firewall is not available. " +
                          "It is either not installed or " +
                          "the service or COM classes are unavailable " +
                          "for other reasons.");
            }

            // Create the object manually and cast to the INetFwPolicy2
            // interface.
            Type typePolicy = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
            // Late binding through the ProgID means the interop assembly's class need not be
            // registered, only the COM class on the machine.
            _policy = (INetFwPolicy2)Activator.CreateInstance(typePolicy);
            // The active profile bitmask is captured once here, so every per-profile getter below
            // reports on the profiles active at construction, not on later network changes. With
            // several active profiles the combined bitmask is what gets passed.
            _profile = (NET_FW_PROFILE_TYPE2_)_policy.CurrentProfileTypes;
        }


        // Static constructor - check to see if we are running at least Windows XP SP2
        //                      which is the first platform to include Windows Firewall
        //                      as a final shipping product.
        static Policy()
        {
            // Requires the NT platform and at least version 5.1.2600.2. Runs once per process
            // before the first constructor call, so the answer never changes during a run.
            _isSupported = (Environment.OSVersion.Version >= new Version(5, 1, 2600, 2))
                && (Environment.OSVersion.Platform == PlatformID.Win32NT);
        }
        #endregion //Constructor


        /// <summary>
        /// Adds or updates a descriptive rule in the firewall policy.
        /// </summary>
        /// <param name="name">The name of the rule</param>
        /// <param name="direction">inbound/outbound</param>
        /// <param name="protocol">The <see cref="Protocol"/> to accept or block.</param>
        /// <param name="port">The port to open.</param>
        /// <returns></returns>
        public Rule AddOrUpdateRule(string name,
            RuleDirection direction, Protocol protocol, int port)
        {
            // Null marks "no rule found" for the step below.
            NetFwTypeLib.INetFwRule rule = null;

            // The rule collection's Item throws when no rule has the given name, so an exception
            // here is treated the same as "not found". With duplicate names, the rule that is
            // returned is the one updated.
            try
            {
                // First, attempt to locate an existing rule.
                rule = _policy.Rules.Item(name);
            }
            catch
            {
                /* Ignore exceptions */
                rule = null;
            }

            // If no rule exists, create one.
            if (rule == null)
            {
                // A new rule is added with only its name set. The remaining properties are written
                // after it is already part of the policy, through the wrapper below.
                rule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(
                    Type.GetTypeFromProgID("HNetCfg.FwRule"));
                rule.Name = name;
                // Adding before the other properties are set means a failure while setting them
                // can leave a rule in the policy with only its name.
                _policy.Rules.Add(rule);
            }

            // Every property set here overwrites the existing rule's value as well, so an update
            // always ends enabled, allowing, and limited to this one port. Properties not listed
            // keep their previous values.
            return new Rule(rule)
            {
                Enabled = true,
                Action = Action.Allow,
                Name = name,
                Direction = direction,
                Protocol = protocol,
                LocalPorts = port.ToString()
            };
        }

        /// <summary>
        /// Returns whether or not the firewall is enabled for the current profiles.
        /// </summary>
        public bool Enabled
        {
            // Reads through the interop accessor with the captured profile bitmask.
            get
            {
                return _policy.get_FirewallEnabled(_profile);
            }
        }

        /// <summary>
        /// Returns the firewall rules.
        /// </summary>
        public Rules Rules
        {
            get
            {
                // Each call enumerates the live collection again, so callers should keep the
                // result rather than read this property in a loop.
                return new Rules(_policy.Rules);
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether to block all inbound traffic.
        /// </summary>
        public bool BlockAllInboundTraffic
        {
            get
            {
                return _policy.get_BlockAllInboundTraffic(_profile);
            }
        }

        /// <summary>
        /// Gets the set of profile types that are currently active.
        /// </summary>
        ///  /// <remarks>
        /// Multiple active profiles can exist when a computer
        /// is running multiple network interfaces (for example,
        /// connected to both a public network and to a corporate
        /// network).
        /// </remarks>
        public ProfileType CurrentProfileTypes
        {
            get
            {
                // Reads the current value each time, unlike the bitmask captured at construction
                // that the other getters use.
                return (ProfileType)_policy.CurrentProfileTypes;
            }
        }

        /// <summary>
        /// Gets the action to perform when an incoming connection request
        /// does not match any rules.
        /// </summary>
        public Action DefaultInboundAction
        {
            get
            {
                return (Action)_policy.get_DefaultInboundAction(_profile);
            }
        }

        /// <summary>
        /// Gets the default outbound firewall action.
        /// </summary>
        /// <remarks>
        ///     Windows Firewall with Advanced Security does not support
        ///     an administrator changing the default outbound action,
        ///     which is Allowed by default.
        /// </remarks>
        /// <seealso cref="DefaultInboundAction"/>
        public Action DefaultOutboundAction
        {
            get
            {
                return (Action)_policy.get_DefaultOutboundAction(_profile);
            }
        }

        /// <summary>
        /// Gets a list of networking interfaces on the user's computer
        /// that are identified as special or protected interfaces.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Local network interfaces can be excluded from the scope
        /// of firewall rules. This allows connections to continue
        /// to be filtered by default on other interfaces.
        /// </para>
        /// <para>
        /// If <c>null</c>, then the interface exclusion feature
        /// is not supported.
        /// </para>
        /// </remarks>
        /// <seealso cref="INetFwPolicy2.ExcludedInterfaces"/>
        public string[] ExcludedInterfaces
        {
            get
            {
                // A null result is passed straight through to the caller.
                return (string[])_policy.get_ExcludedInterfaces((NET_FW_PROFILE_TYPE2_)_profile);
            }
        }

        /// <summary>
        /// Gets whether or not notifications are disabled.
        /// </summary>
        public bool NotificationsDisabled
        {
            get
            {
                return _policy.get_NotificationsDisabled(_profile);
            }
        }

        /// <summary>
        /// Gets the firewall service restriction object that
        /// contains firewall rules and methods that specify whether
        /// a network application is allowed to listen
        /// for incoming connections.
        /// </summary>
        public ServiceRestriction ServiceRestriction
        {
            get
            {
                // A new wrapper is made on every read; it shares the same native object.
                return new ServiceRestriction(_policy.ServiceRestriction);
            }
        }

        /// <summary>
        /// Gets whether or not unicast responses to multicast
        /// and broadcast messages should be allowed.
        /// </summary>
        public bool UnicastResponsesToMulticastBroadcastDisabled
        {
            get
            {
                return _policy.get_UnicastResponsesToMulticastBroadcastDisabled(_profile);
            }
        }
    }
}
