// Stand-in for Microsoft.Owin.Security.Provider.BaseValidatingContext<TOptions> (Microsoft.Owin, not served).
namespace Microsoft.Owin.Security.Provider
{
    public abstract class BaseValidatingContext<TOptions>
    {
        protected BaseValidatingContext(IOwinContext context, TOptions options)
        {
            OwinContext = context;
            Options = options;
        }

        public IOwinContext OwinContext { get; }

        public IOwinRequest Request => OwinContext.Request;

        public IOwinResponse Response => OwinContext.Response;

        public TOptions Options { get; }

        public bool IsValidated { get; private set; }

        public bool HasError { get; private set; }

        public string Error { get; private set; }

        public string ErrorDescription { get; private set; }

        public virtual bool Validated()
        {
            IsValidated = true;
            HasError = false;
            return true;
        }

        public virtual void Rejected()
        {
            IsValidated = false;
            HasError = false;
        }

        public void SetError(string error)
        {
            SetError(error, null);
        }

        public void SetError(string error, string errorDescription)
        {
            Error = error;
            ErrorDescription = errorDescription;
            Rejected();
            HasError = true;
        }
    }
}
