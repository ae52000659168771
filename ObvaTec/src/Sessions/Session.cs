/*
 * Holds a session's ids and timestamps; the properties are init-only, so values come from the
 * constructors, and every other constructor chains to the parameterless one, which generates a new
 * session id, leaves the user empty and stamps both times with the current local time.
 */
using System.Diagnostics;

namespace ObvaTec.Sessions
{
    [DebuggerDisplay("SessionID={this.SessionId} | UserId={this.UserId} LastAccess={this.LastAccess}")]
    public class Session
    {
        public Guid SessionId { get; init; }
        public Guid UserId { get; init; }
        public DateTime CreatedAt { get; init; }
        public DateTime LastAccess { get; init; }

        public Session()
        {
            this.SessionId = Guid.NewGuid();
            this.UserId = Guid.Empty;
            this.CreatedAt = DateTime.Now;
            this.LastAccess = DateTime.Now;
        }

        public Session(Guid userId) : this()
        {
            this.UserId = userId;
        }
        public Session(Guid userId, Guid sessionId) : this(userId)
        {
            this.SessionId = sessionId;
        }
        /// <summary>
        /// A copy keeps the source's ids and creation time but takes the current time as
        /// LastAccess, so copying records a new access.
        /// </summary>
        public Session(Session session) : this()
        {
            if (session is null)
            {
                throw new ArgumentNullException("");
            }
            this.UserId = session.UserId;
            this.SessionId = session.SessionId;
            this.CreatedAt = session.CreatedAt;
            this.LastAccess = DateTime.Now;
        }
    }
}
