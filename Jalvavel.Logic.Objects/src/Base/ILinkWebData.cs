/*
 * One exchange record of a link, identified by LnkId: the action with its id and type, a short
 * status, an optional UsrId and action date, the sent and response texts with a response status,
 * an optional UsrIdSend and send date, and URL data.
 */
using ZalneBex.Enums.LinkWebData;

namespace Jalvavel.Logic.Objects.Base
{
    public interface ILinkWebData : ILogicObject
    {
        int Id { get; set; }
        int LnkId { get; set; }
        LinkWDataAction Action { get; set; }
        int ActionId { get; set; }
        LinkWDataActionType Type { get; set; }
        short Status { get; set; }
        int? UsrId { get; set; }
        System.DateTime ActionDate { get; set; }
        string Send { get; set; }
        string Response { get; set; }
        int ResponseStatus { get; set; }
        int? UsrIdSend { get; set; }
        System.DateTime? DateSend { get; set; }
        string UrlData { get; set; }
        //not in Table
        /// <summary>
        /// Is Data modifiable?
        /// </summary>
        bool ReadOnly { get; set; }
    }
}
