using ZalneBex.Enums.EntryPointCaller;

namespace Jalvavel.Logic.Objects.Base
{
    /// <summary>
    /// Remote Request with a Cdata Item
    /// </summary>
    public interface IEntryPointCDataObj : ILogicObject
    {
        /// <summary>
        /// Cdata valid item content
        /// </summary>
        string RawData { get; set; }
        /// <summary>
        /// Cdata media Type
        /// </summary>
        MediaType MediaType { get; set; }

        /// <summary>
        /// Check new Cdata Item and push value inside if valid, raise error if exception.
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="mediaType"></param>
        void SetCData(string strData, MediaType mediaType);

        /// <summary>
        /// Return content as string
        /// </summary>
        /// <returns></returns>
        string GetCData();
    }

}
