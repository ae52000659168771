using System;

namespace ValvoNia.Single
{
    /// <summary>
    /// Checks on logins and credentials that only this assembly, which holds the fixed logins,
    /// can make.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// True when the login is the fixed support login (compared without case); a null or empty
        /// login, or an empty support login, never matches.
        /// </summary>
        public static bool IsUserSelbeRel(string login)
        {
            return !string.IsNullOrEmpty(login)
                && !string.IsNullOrEmpty(Secrets.UserSelbeRel)
                && string.Equals(login.Trim(), Secrets.UserSelbeRel, StringComparison.OrdinalIgnoreCase);
        }
    }
}
