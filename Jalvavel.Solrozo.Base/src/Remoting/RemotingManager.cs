namespace Jalvavel.Solrozo.Base.Remoting
{
    public static class RemotingManager
    {
        public static ISolrozoControl RemotingControl
        {
            get
            {
                // Cast fails with InvalidCastException if the registered object isn't
                // ISolrozoControl.
                return (ISolrozoControl)ValvoNia.Base.Remoting.RemotingManager.GetByName(SolrozoControl.Name);
            }
        }
    }
}
