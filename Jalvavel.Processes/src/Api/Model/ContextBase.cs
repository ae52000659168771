/*
 * Holds the login, password, company id and domain of a caller context in plain read-write
 * properties. The IContext update method replaces all four values in one call.
 */
namespace Jalvavel.Processes.Api.Model
{
    public class ContextBase : Jalvavel.Processes.Api.Model.Interfaces.IContext
    {
        private string _login;
        private string _password;
        private int _cpyid;
        private string _domain;

        public string Login
        {
            get
            {
                return _login;
            }

            set
            {
                _login = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
            }
        }

        public int CpyId
        {
            get
            {
                return _cpyid;
            }

            set
            {
                _cpyid = value;
            }
        }

        public string Domain
        {
            get
            {
                return _domain;
            }

            set
            {
                _domain = value;
            }
        }

        /// <summary>
        /// Implemented explicitly, so this is reachable only through an IContext reference; it
        /// overwrites every field, including with null or zero if those are passed.
        /// </summary>
        void Interfaces.IContext.UpdateContext(string login, string password, int cpyid, string domain)
        {
            Login = login;
            Password = password;
            CpyId = cpyid;
            Domain = domain;
        }
    }

}
