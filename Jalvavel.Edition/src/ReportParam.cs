/*
 * Converts between a list of report parameters and an XML string. ParseXML scans for "Parameters"
 * elements and builds either filter parameters or table/name integer parameters from each
 * element's text. MakeXML writes the version-0 parameters back out as comma-joined table/name
 * pairs inside a "DesignName" wrapper.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace Jalvavel.Edition
{
    [DebuggerDisplay("Name={this.Name}, Ver={this.Ver}, TableName={this.TableName}, FilterType={this.FilterType}, Type={this.Type}")] public class ReportParam
    { int ver; public int Ver { get { return ver; } set { ver = value; } }
      string name; public string Name { get { return name; } set { name = value; } }
      string tableName; public string TableName { get { return tableName; } set { tableName = value; } }
      string filterType; public string FilterType { get { return filterType; } set { filterType = value; } }
      ReportParamType type; internal ReportParamType Type { get { return type; } set { type = value; } }
      public static List<ReportParam> ParseXML(string xmlParam)
      { ReportParam param = null; List<ReportParam> list = null;
        XmlReader reader = XmlReader.Create(new StringReader(xmlParam));
        // Empty input skips reading and returns null; the list is also null when no matching
        // element is found.
        while (xmlParam.Length > 0 && reader.Read())
        { if (reader.Name == "Parameters" && reader.NodeType == XmlNodeType.Element)
          { if ((reader.HasAttributes && reader.GetAttribute("Name") == "DesignName") || !reader.HasAttributes)
            { if (list == null) list = new List<ReportParam>();
              var paramType = reader.GetAttribute("Type");
              if (paramType != null)
              { if (paramType == "p")
                { ReportParam filter = new ReportParam();
                  filter.Ver = 0;
                  filter.Type = ReportParamType.Filter;
                  filter.FilterType = reader.GetAttribute("FilterType");
                  // ReadString consumes the element's text and advances the reader, so continue
                  // resumes with the next node.
                  filter.Name = reader.ReadString();
                  list.Add(filter);
                  continue; } }
              // Text like "Orders,Id" gives TableName "Orders" and Name "Id"; text without a comma
              // makes parts[1] throw IndexOutOfRangeException.
              string[] parts = reader.ReadString().Split(',');
              param = new ReportParam();
              param.Ver = 0;
              param.TableName = parts[0];
              param.Name = parts[1];
              param.Type = ReportParamType.Integer;
              list.Add(param); } } }
        return list; }
      public static string MakeXML(List<ReportParam> pRep)
      { string xml = "<parameters Name=\"DesignName\">" + Environment.NewLine;
        // Parameters whose Ver is not 0 are omitted, and a null list still yields the empty
        // wrapper.
        if (pRep != null) foreach (ReportParam item in pRep) if (item.Ver == 0)
          xml += string.Format("<p>{0},{1}</p>", item.TableName, item.Name) + Environment.NewLine;
        xml += "</parameters>";
        return xml; } }}
