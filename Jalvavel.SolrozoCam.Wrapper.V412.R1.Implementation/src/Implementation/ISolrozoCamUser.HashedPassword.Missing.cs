using System;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Written: the automatic login hands the engine the user's hashed password, which the user interface of this version
    /// does not hold and no part shows; reading it throws.
    /// </summary>
    internal static class SolrozoCamUserHashedPassword
    {
        extension(ISolrozoCamUser user)
        {
            public string HashedPassword => throw new NotSupportedException("ISolrozoCamUser.HashedPassword: no part holds the user's hashed password");
        }
    }
}
