using NormeLin;
using NormeLin.Base;

namespace Jalvavel.Rest.FeedbackMobile.Repository
{
}
