/*
 * Serializable settings for the Exp2 export: the output unit, the file format and the CSV
 * separator. The options form binds these settings through its binding source. The unit starts
 * from Param.Unite when an instance is created, and the separator starts as ";".
 */
using System;

using Io = System.IO;

using ObjectExtensions =
    ValvoNia.Base.Extensions.ObjectExtensions;
using Param = ValvoNia.Base.Param;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
  [Serializable]
  public class ExportOptions:
      Jalvavel.Processes.Api.Model.Link.LinkOptions
  {
    Unite unit = Param.Unite;
    InterfaceFileFormat format;
    string csvSeparator = ";";


    public Unite Unit
    {
      get { return unit; }
      set { unit = value; }
    }
    public InterfaceFileFormat Format
    {
      get { return format; }
      set { format = value; }
    }
    public string CSVSeparator
    {
      get { return csvSeparator; }
      set { csvSeparator = value; }
    }
  }
}
