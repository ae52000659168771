using System;

namespace ValvoNia.Base.Remoting
{
    public class RemotingException : ApplicationException
    {
        public RemotingException()
        {
        }
    }
}
