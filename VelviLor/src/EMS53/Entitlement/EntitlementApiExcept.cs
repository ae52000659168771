#pragma warning disable

namespace VelviLor.EMS53.Entitlement
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "14.6.3.0 (NJsonSchema v11.5.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public partial class EntitlementApiExcept : System.Exception
    {
        private int statusCode;

        private string response;

        private System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers;

        public int StatusCode
        {
            get
            {
                return this.statusCode;
            }

            private set
            {
                this.statusCode = value;
            }
        }

        public string Response
        {
            get
            {
                return this.response;
            }

            private set
            {
                this.response = value;
            }
        }

        public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers
        {
            get
            {
                return this.headers;
            }

            private set
            {
                this.headers = value;
            }
        }

        public override string ToString()
        {
            return string.Format(afl.kcm(155111), this.Response, base.ToString());
        }
    }
}
