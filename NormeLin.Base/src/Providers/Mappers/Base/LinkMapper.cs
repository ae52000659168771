/*
 * Turns a stored link row into a stock JSON export settings object, or into a general link object.
 * The export settings come from an XML options column: each direct child element of its root is
 * matched by its lowercased name and copied onto the matching property. Matching first switches on
 * the name's length, and for lengths that several names share it switches again on one character
 * that tells them apart, before it compares the whole name. Elements with unknown names are
 * skipped. The link-object path does no parsing: it copies the row's columns one by one and keeps
 * the XML options as trimmed text.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Link;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace NormeLin.Base.Providers.Mappers.Base
{
    /// <summary>
    /// Holds no state; every method reads only its argument and returns a new result, or null when
    /// that argument is null.
    /// </summary>
    static internal class LinkMapper
    {
        #region Public methods

        #region Data Row -> Logic Object

        /// <summary>
        /// mapper '<see cref="NormeLin.Base.Link.Link_Row"/>' > '<see cref="StockJsonExportParam"/>'
        /// </summary>
        internal static StockJsonExportParam StockExportParamRowToStockExportParam(Link_Row linkRow)
        {
            // Stays null when no row is given, so callers get null back rather than an exception.
            StockJsonExportParam stockJsonExportParam = null;
            if (linkRow != null)
            {
                // The object is obtained from the row through MapperHelper, and its fields are
                // then set from the row's columns and from the XML options.
                stockJsonExportParam = MapperHelper.GetLogicObjectReference<StockJsonExportParam>(linkRow);
                stockJsonExportParam.LnkId = linkRow.LNK_ID.ToInt32();

                var xDoc = new XmlDocument();
                // With no resolver, external resources that the XML refers to are not fetched
                // while it loads.
                xDoc.XmlResolver = null;
                // The LNK_OPT text must be well-formed XML with one root element; an empty or
                // malformed value makes LoadXml throw an XmlException, and no object is returned.
                xDoc.LoadXml(Encoding.Unicode.GetString(Encoding.Unicode.GetBytes(linkRow.LNK_OPT.ToString())));
                // Only direct children of the root are read, so deeper elements are never seen;
                // text and comment nodes have names such as "#text" and "#comment", which match no
                // case below.
                foreach (XmlNode xNode in xDoc.DocumentElement.ChildNodes)
                {
                    // Lowercasing makes the match case-insensitive, so an element named "UrlOrder"
                    // sets UrlOrder; if an element appears twice, the later one wins.
                    string nodeName = xNode.Name.ToLower();
                    //info : a besoin de la longueur pour aller alert plus vite :)
                    switch (nodeName.Length)
                    {
                        case 3:
                            if (nodeName == "pwd")
                            {
                                stockJsonExportParam.Pwd = xNode.InnerText;
                            }
                            break;
                        case 7:
                            if (nodeName == "usefile")
                            {
                                // bool.Parse accepts only "true" or "false" in any case, with
                                // surrounding white space allowed; any other text throws a
                                // FormatException, and the whole mapping fails.
                                stockJsonExportParam.UseFile = bool.Parse(xNode.InnerText);
                            }
                            break;
                        case 8:
                            // The four eight-letter names differ at index 3: "filepath" has 'e',
                            // "urlissue" 'i', "urlorder" 'o' and "username" 'r'; an eight-letter
                            // name with any other character there is ignored.
                            switch (nodeName[3])
                            {
                                case 'e':
                                    if (nodeName == "filepath")
                                    {
                                        stockJsonExportParam.FilePath = xNode.InnerText;
                                    }
                                    break;
                                case 'i':
                                    if (nodeName == "urlissue")
                                    {
                                        stockJsonExportParam.UrlIssue = xNode.InnerText;
                                    }
                                    break;
                                case 'o':
                                    if (nodeName == "urlorder")
                                    {
                                        stockJsonExportParam.UrlOrder = xNode.InnerText;
                                    }
                                    break;
                                case 'r':
                                    if (nodeName == "username")
                                    {
                                        stockJsonExportParam.UserName = xNode.InnerText;
                                    }
                                    break;
                            }
                            break;
                        case 9:
                            if (nodeName == "formatxml")
                            {
                                stockJsonExportParam.FormatXml = bool.Parse(xNode.InnerText);
                            }
                            break;
                        case 10:
                            if (nodeName == "urlreceipt")
                            {
                                stockJsonExportParam.UrlReceipt = xNode.InnerText;
                            }
                            break;
                        case 11:
                            // The four eleven-letter names differ at index 5: "httpaddress" has
                            // 'd', "urldelivery" 'l', "companycode" 'n' and "urlpurchreq" 'r'.
                            switch (nodeName[5])
                            {
                                case 'd':
                                    if (nodeName == "httpaddress")
                                    {
                                        stockJsonExportParam.HttpAddress = xNode.InnerText;
                                    }
                                    break;
                                case 'l':
                                    if (nodeName == "urldelivery")
                                    {
                                        stockJsonExportParam.UrlDelivery = xNode.InnerText;
                                    }
                                    break;
                                case 'n':
                                    if (nodeName == "companycode")
                                    {
                                        stockJsonExportParam.CompanyCode = xNode.InnerText;
                                    }
                                    break;
                                case 'r':
                                    if (nodeName == "urlpurchreq")
                                    {
                                        stockJsonExportParam.UrlPurchReq = xNode.InnerText;
                                    }
                                    break;
                            }
                            break;
                        case 12:
                            // The two twelve-letter names are told apart by plain comparisons; no
                            // character switch is used here.
                            if (nodeName == "divisioncode")
                            {
                                stockJsonExportParam.DivisionCode = xNode.InnerText;
                            }
                            else if (nodeName == "urlinventory")
                            {
                                stockJsonExportParam.UrlInventory = xNode.InnerText;
                            }
                            break;
                        case 14:
                            if (nodeName == "maxtimeoutwait")
                            {
                                stockJsonExportParam.MaxTimeoutWait = xNode.InnerText.ToInt32(0);
                            }
                            else if (nodeName == "urlinternalmov")
                            {
                                stockJsonExportParam.UrlInternalMov = xNode.InnerText;
                            }
                            break;
                        case 16:
                            if (nodeName == "organizationcode")
                            {
                                stockJsonExportParam.OrganizationCode = xNode.InnerText;
                            }
                            break;
                        case 19:
                            if (nodeName == "exportreusablescrap")
                            {
                                stockJsonExportParam.ExportReusableScrap = bool.Parse(xNode.InnerText);
                            }
                            break;

                    }

                }
            }
            // Only properties whose elements were present have been set from the XML; the others
            // keep the values the object had when MapperHelper returned it.
            return stockJsonExportParam;
        }

        #endregion //Data Row -> Logic Object

        #region Data Row -> Logic Object (POCO)
        /// <summary>
        /// Unlike the export-settings mapper, this copies LNK_OPT as trimmed text into XmlOptions
        /// and does not parse it, so malformed XML does not make it fail.
        /// </summary>
        internal static ILink ToPoco(this Link_Row linkRow)
        {
            ILink link = null;
            if (linkRow != null)
            {
                link = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Link>(linkRow);
                link.Id = linkRow.LNK_ID.ToInt32();
                link.UserId = linkRow.USR_ID.ToInt32();
                link.DllOrder = linkRow.LNK_DLL_ORD.ToInt32();
                link.Name = linkRow.LNK_NAM.ToTrim();
                link.CompanyId = linkRow.CPY_ID.ToInt32();
                // The stored type value is converted to the LinkType enum through the ToEnumType
                // extension.
                link.LinkType = linkRow.LNK_TYP.ToEnumType<ValvoNia.Base.Enums.LinkType>();
                link.Dll = linkRow.LNK_DLL.ToTrim();
                link.XmlOptions = linkRow.LNK_OPT.ToTrimNullable();
            }
            return link;
        }

        /// <summary>
        /// Returns null, not an empty list, when the table is null or has no rows, so callers must
        /// test for null before they use the list; rows keep the table's order.
        /// </summary>
        internal static List<ILink> ToPoco(this Link_Table linkTable)
        {
            List<ILink> result = null;
            if (linkTable != null)
            {
                if (linkTable.Count > 0)
                {
                    var list = new List<ILink>();
                    result = list;
                    foreach (Link_Row row in linkTable)
                    {
                        list.Add(row.ToPoco());
                    }
                }
            }
            return result;
        }
        #endregion //Data Row -> Logic Object (POCO)

        #endregion
    }
}
