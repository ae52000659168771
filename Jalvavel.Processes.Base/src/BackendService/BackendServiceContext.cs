/*
 * Holds the credentials and company id used to call the backend service, with two ready-made
 * sources: DefaultContext builds a new instance on each access from the current user and company,
 * and ServiceContext returns one shared instance with a fixed service login. UpdateContext,
 * reachable only through IContext, overwrites all four values.
 */
using System.Runtime.Caching;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin;
using NormeLin.Base.Users;
using Jalvavel.Processes.Api.Model.Interfaces;

namespace Jalvavel.Processes.Base.BackendService
{
    public class BackendServiceContext : IContext
    {
        public string Login { get; internal set; }
        public string Password { get; internal set; }
        public string Domain { get; internal set; }
        public int CpyId { get; internal set; }

        void IContext.UpdateContext(string login, string password, int cpyId, string domain)
        {
            Login = login;
            Password = password;
            CpyId = cpyId;
            Domain = domain;
        }

        public static BackendServiceContext DefaultContext
        {
            get
            {
                // If the lookup finds no user, Domain and Password come out null; a user with a
                // non-blank USR_AD value gets its password from GetADCustomKey instead of USR_PWD.
                var user = Users_Factory.GetById(CurrentUser.ID).GetFirst();
                return new BackendServiceContext
                {
                    CpyId = CurrentCompany.ID,
                    Login = CurrentUser.Login,
                    Domain = user?.USR_AD.ToStringValue(),
                    Password = string.IsNullOrWhiteSpace(user?.USR_AD.ToStringValue())
                        ? user?.USR_PWD.ToStringValue()
                        : user.GetADCustomKey()
                };
            }
        }

        public static BackendServiceContext ServiceContext => _serviceContext;

        private static readonly BackendServiceContext _serviceContext = new BackendServiceContext
        {
            Login = "backend",
            Password = Secrets.PasswordBackendTeldaRia
        };
    }
}
