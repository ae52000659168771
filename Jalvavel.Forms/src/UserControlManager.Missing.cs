using Jalvavel.Processes.Api.BackendApi;

namespace Jalvavel.Forms
{
    // The members of UserControlManager<T> that its PlmContext and BaseInfoApiCaller read and that 143's
    // FormStandardManager and FormStandardForApiManager override, declared in no piece: at this level no
    // user row and no back-end caller are known, so each gives null (as the overrides do when the user
    // cannot be loaded; LogOut skips a null caller).
    public partial class UserControlManager<T>
    {
        protected virtual string GetUserDomain()
        {
            return null;
        }

        protected virtual string GetUserPassword()
        {
            return null;
        }

        protected virtual IBackendApiCallerBaseInfo GetNewBackendApiCallerBaseInfo()
        {
            return null;
        }
    }
}
