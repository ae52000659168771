/*
 * Stores a text payload as Base64 of its UTF-8 bytes, along with a media type. SetCData encodes
 * the text and GetCData decodes it back, while null passes through both methods unchanged.
 */
using System.Text;
using ZalneBex.Enums;

namespace Jalvavel.Logic.Objects.Base
{
    public class EntryPointCDataObj : IEntryPointCDataObj
    {
        private string fRawData;
        private ZalneBex.Enums.EntryPointCaller.MediaType fMediaType;

        public string RawData { get => fRawData; set => fRawData = value; }

        public ZalneBex.Enums.EntryPointCaller.MediaType MediaType { get => fMediaType; set => fMediaType = value; }

        public EntryPointCDataObj()
        {
            // The default is no payload with the ApplicationText media type.
            this.RawData = null;
            this.MediaType = ZalneBex.Enums.EntryPointCaller.MediaType.ApplicationText;
        }

        public void SetCData(string strData, ZalneBex.Enums.EntryPointCaller.MediaType mediaType)
        {
            // The media type is stored before the null check, so it is updated even when the data
            // is null.
            this.MediaType = mediaType;

            if (strData == null)
            {
                this.RawData = null;
                return;
            }

            // For example, "Hi" becomes UTF-8 bytes 0x48 0x69, which is stored as "SGk=".
            byte[] tabBytes = Encoding.UTF8.GetBytes(strData);
            this.RawData = System.Convert.ToBase64String(tabBytes);
        }
        public string GetCData()
        {
            if (this.RawData == null)
                return null;
            // If RawData was assigned directly with text that is not Base64, FromBase64String
            // throws a FormatException.
            byte[] tabBytes = System.Convert.FromBase64String(this.RawData);
            return Encoding.UTF8.GetString(tabBytes);
        }
    }
}
