// ServiceKeys: the names and places the services screen's message-server part (FormServicesManager) uses; in no part,
// written from its callers. Values that a sibling shows are given from it; the others are chosen where a wrong name only
// leaves a label as it is, and throw where nothing shows them.
using System;

namespace Jalvavel.Forms.Data
{
    internal static class ServiceKeys
    {
        // The keys of the message-server settings, as 151's MessageHelper reads the same settings.
        public const string ServerNameKey = "HostName";
        public const string UserNameKey = "UserName";
        public const string PasswordKey = "Password";

        /// <summary>The settings root the services read theirs under (176's BaseServiceApp sets it so); chosen.</summary>
        public const string ServiceConfigName = "valvonia";

        // The answers of 108's ServiceManager.ServerIsActive (GetInfosServer's keys).
        public const string ServerNameStatusKey = "Hote rabbitmq";
        public const string EditionStatusKey = "product";
        public const string VersionStatusKey = "version";
        // ServerIsActive gives no such answers: chosen, so their labels keep their text.
        public const string ServiceRunningStatusKey = "ServiceRunning";
        public const string UsersReadyStatusKey = "UsersReady";
        public const string ErrorSuffix = "_Error";

        // Nothing shows these.
        public static string ToolPath1 => throw NotShown();
        public static string ToolPath2 => throw NotShown();
        public static string ToolPath3 => throw NotShown();
        public static string ToolPath4 => throw NotShown();
        public static string ToolsInstallerFileName => throw NotShown();
        public static string InstanceSuffix => throw NotShown();
        public static string ActivationVHost => throw NotShown();
        public static string ResetVHost => throw NotShown();
        public static string VersionErrorMessage => throw NotShown();

        private static Exception NotShown() => new NotSupportedException("This message-server setting is in no part.");
    }
}
