/*
 * An immutable pair of a template range key and a name, both set only by the constructor.
 */
namespace Jalvavel.Processes.Plm.TimeCalculation.Xls
{
    public class XlsField
    {
        /// <summary>
        /// The constructor always overwrites the Result initializer.
        /// </summary>
        private XlsTplRanges key = XlsTplRanges.Result;
        private string name;

        public XlsTplRanges Key
        {
            get { return key; }
        }

        public string Name
        {
            get { return name; }
        }

        public XlsField(XlsTplRanges key, string name)
        {
            this.key = key;
            this.name = name;
        }
    }
}
