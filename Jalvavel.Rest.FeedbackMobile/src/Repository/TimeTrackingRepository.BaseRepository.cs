using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Log;
using NormeLin;
using NormeLin.Plm.EmployeeActivity;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.WsActivity;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Service;
using static Jalvavel.Rest.FeedbackMobile.Ancillary.Utils;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
    }
}
