/*
 * Token record: an access token with its last update and expiry times, the user and their roles,
 * server and inspector IP strings, a short token, a ResultCode, a server camera and a message for
 * when the server is not available.
 */
using System;

namespace Jalvavel.Logic.Objects.Objects.Tablet
{
    public class TokenTo
    {
        public DateTime LastUpdated { get; set; }
        public DateTime Expires { get; set; }
        public string AccessToken { get; set; }
        public string User { get; set; }
        public string ServerIp { get; set; }
        public string InspectorIp { get; set; }
        public string ShortToken { get; set; }
        public string[] UserRoles { get; set; }
        public ResultCode ErrorCode { get; set; }
        public ServerCameraTo ServerCamera { get; set; }
        public string ServerNotAvailableMessage { get; set; }
    }
}
