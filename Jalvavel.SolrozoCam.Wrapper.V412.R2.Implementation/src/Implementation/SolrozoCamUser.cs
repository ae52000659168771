/*
 * Finds a user by exact name in a user list built from a wrapper context, keeps the match and
 * exposes its id, name and a wrapped user object. FindUser has to succeed first: until then Id is
 * -1, UserName is null and User wraps null.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{
    using System;
    using System.Linq;
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
    using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
    using Wpm.Implement.Manager;

    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        Wpm.Implement.Manager.IUser _user = null;

        public long Id => (this == null ? -1 : (this._user == null ? -1 : this._user.Id));

        public string UserName => (this == null ? null : (this._user == null ? null : this._user.Name));

        public Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IUser User
        {
            get
            {
                // A new wrapper is built on each read, even when no user has been found.
                return new Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam.User(this._user);
            }
        }

        public SolrozoCamUser() { }

        public SolrozoCamUser(string modelName) : this()
        {

        }

        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // A blank name returns false without touching _user, so an earlier match is kept.
            if (String.IsNullOrWhiteSpace(userName))
                return false;
            try
            {
                // A null context also ends up in the catch below, since the dereference happens
                // inside the try.
                var userList = new Wpm.Implement.Manager.UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                userList.Fill();

                // The comparison is ordinal and case-sensitive, and the first of several
                // same-named users wins.
                this._user = userList.Where(user => user.Name == userName).FirstOrDefault();
            }
            catch 
            {
                // A failure is reported through the error event and not thrown, and the user is
                // cleared, so the method returns false.
                this._user = null;
                this.RaiseSolrozoCAMError(Base.Resources.CommonResources.Instance.UnableToFindUser);
            }
            return (this._user != null);
        }
    }
}
