/*
 * Holds the serializable export settings for this feedback export, on top of what LinkOptions
 * already carries. The separator starts as ";", the unit as Param.Unite, and the last processed
 * feedback id as 0. The options form binds its controls to CSVSeparator and
 * LastProcessedFeedbackId by property name, so renaming either property breaks those bindings.
 */
using System;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using ValvoNia.Base;
using Jalvavel.Processes.Api.Model.Link;
using Param = ValvoNia.Base.Param;
namespace Jalvavel.Interfaces.Feedback.Seldelio.Fb2.Excel
{
  [Serializable]
  public class ExportOptions : LinkOptions
  {
    private Unite unite = Param.Unite;
    private InterfaceFileFormat format;
    /// <summary>
    /// Only used as text, so more than one character is accepted here.
    /// </summary>
    private string csvSeparator = ";";
    private int lastProcessedFeedbackId;

    public int LastProcessedFeedbackId
    {
      get => this.lastProcessedFeedbackId;
      set => this.lastProcessedFeedbackId = value;
    }

    public Unite Unit
    {
      get => this.unite;
      set => this.unite = value;
    }

    public InterfaceFileFormat Format
    {
      get => this.format;
      set => this.format = value;
    }

    public string CSVSeparator
    {
      get => this.csvSeparator;
      set => this.csvSeparator = value;
    }
  }
}
