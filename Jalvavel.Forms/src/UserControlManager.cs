/*
 * Manages a UserControl view on top of ObjectManager and adds lazily built backend access: an API
 * caller and a context filled from the current company and user. Initialization ends scaling on
 * scalable controls before the base setup runs. Translation is applied to the control. LogOut
 * signs out the cached caller and drops it, so the next access builds a new one.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Api.BackendApi;



namespace Jalvavel.Forms
{
    public partial class UserControlManager<T> : ObjectManager<T> where T : System.Windows.Forms.UserControl
    {
        private PriroBexContext _priroBexContext;
        private IBackendApiCallerBaseInfo _apiCaller;

        public UserControlManager() : base() { }

        internal IBackendApiCallerBaseInfo BaseInfoApiCaller
        {
            get
            {
                // Created on first access and then reused until LogOut clears it.
                if (_apiCaller == null)
                {
                    _apiCaller = GetNewBackendApiCallerBaseInfo();
                }

                return _apiCaller;
            }
        }

        internal PriroBexContext PlmContext
        {
            get
            {
                // Built once from the current company and user, and not rebuilt when those change
                // later.
                if (_priroBexContext == null)
                {
                    _priroBexContext = new PriroBexContext(null)
                    {
                        CpyId = ValvoNia.Base.CurrentCompany.ID,
                        UserId = ValvoNia.Base.CurrentUser.ID,
                        Login = ValvoNia.Base.CurrentUser.Login,
                        Domain = GetUserDomain()
                    };

                    _priroBexContext.Password = GetUserPassword();
                }

                return _priroBexContext;
            }
        }

        protected override void Initialize()
        {

            // Scaling is ended before base.Initialize so that the base setup works on the scaled
            // layout.
            if (Form is ValvoNia.UI.IScale)
            {
                ((ValvoNia.UI.IScale)Form).EndScale();
            }

            base.Initialize();
        }

        protected override void Trad()
        {
            ElnoRa.SP_Traduction.TradControl(form, controlExceptionList, controlRecursifExceptionList);
        }

        protected virtual void LogOut()
        {
            // Skips logout when no caller was created. The login comes from PlmContext, which is
            // built at this point if it was not built yet.
            if (_apiCaller != null)
            {
                _apiCaller.LogOut(PlmContext.Login);
                _apiCaller = null;
            }
        }

        public System.Windows.Forms.UserControl GetUserControl() => ((System.Windows.Forms.UserControl)form);
    }
}
