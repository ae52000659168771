/*
 * Identifies a site by an integer id and a name, which serialize as Id and Name under the
 * FeedbackMobile contract namespace even though the type sits in the Model.Shipping C# namespace.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    [DataContract(Namespace = "FeedbackMobile", Name = "Site")]
    [Description("Site")]
    public class Site
    {
        private int _siteId;
        [DataMember]
        [Description("Site Id")]
        public int Id
        {
            get { return _siteId; }
            set { _siteId = value; }
        }

        private string _siteName;
        [DataMember]
        [Description("Site Name")]
        public string Name
        {
            get { return _siteName; }
            set { _siteName = value; }
        }
    }
}
