/*
 * Links one StockType to the keyword text that identifies it. XML serialization writes both values
 * as attributes, and the debugger shows both on one line.
 */
using ValvoNia.Base.Enums;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Stock.Excel.Import
{
    [System.Diagnostics.DebuggerDisplay("StockType={this.StockType}, Keyword={this.Keyword}")]
    public class StockTypeInfo
    {
        StockType stockType;

        /// <summary>
        /// Serialized as the attribute stockType, using the enum member name.
        /// </summary>
        [XmlAttribute("stockType")]
        public StockType StockType
        {
            get { return stockType; }
            set { stockType = value; }
        }
        string keyword;


        /// <summary>
        /// Compared against file content during import. SetDefaultValues fills it with the numeric
        /// enum value as text.
        /// </summary>
        [XmlAttribute("keyword")]
        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }
    }
}
