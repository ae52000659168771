/*
 * Turns one gateway Translation entry into typed fields by matching its key against a pattern and
 * reading the captured parts. All the work happens in the constructor. An exception while reading
 * the source is kept in Error instead of being thrown, and Langue is set after the try block so it
 * is kept after a failure.
 */
using ValvoNia.Base.Enums;
using Jalvavel.Hmi.Gateway.Model;
using System;
using System.Text.RegularExpressions;

namespace Jalvavel.Hmi.Models
{
  public class MachineTranslation
  {
    private Translation _source = null;

    public string Key { get; private set; } = string.Empty;
    public string Value { get; private set; } = string.Empty;
    public Langue Langue { get; private set; } = Langue.FRANCAIS;
    public MachineTranslationType Type { get; private set; } = MachineTranslationType.Other;
    public MachineTranslationLineType LineType { get; private set; }
    public int Number { get; private set; } = -1;
    public int Parameter { get; private set; } = -1;
    public Exception Error { get; private set; } = null;

    public MachineTranslation(Translation source, Langue lng)
    {
      _source = source;

      try
      {
        Key = _source.Key;

        // Example: R_MESSAGE_12_3.Cause.2. yields Type Alarm, Number 12, Parameter 3 and LineType
        // CauseX + 1, and the key must end with a dot.
        var regx = new Regex(@"^R_([a-zA-Z0-9]+)_(\d+)_(\d+)?\.(Description|Cause|Remedy|Notes|InformationCause|InformationRemedy|CyclePowerSummary|CyclePowerRepair)\.(\d+\.)*$",
          RegexOptions.IgnoreCase);
        // A key that does not match leaves every group empty, giving Number and Parameter -1 and
        // Type Other.
        var match = regx.Match(Key);

        Value = _source.Value;

        var prefixType = match.Groups[1].Value;
        if (prefixType == "MESSAGE")
          Type = MachineTranslationType.Alarm;
        else if (prefixType == "NOTIFICATION")
          Type = MachineTranslationType.Message;
        else
          Type = MachineTranslationType.Other;

        Number = int.TryParse(match.Groups[2].Value, out var intNumber) ? intNumber : -1;

        Parameter = int.TryParse(match.Groups[3].Value, out var intParameter) ? intParameter : -1;

        // Group 5 keeps only its last repetition, and line numbers in the key start at 1, so "2."
        // gives offset 1 and a missing number gives 0.
        var lineNum = int.TryParse(match.Groups[5].Value.TrimEnd('.'), out intNumber) ? intNumber - 1 : 0;

        var prefixLine = match.Groups[4].Value;
        // Only Description, Cause and Remedy set LineType, and every other section keeps its
        // default.
        if (prefixLine == "Description")
          LineType = MachineTranslationLineType.Description;
        else if (prefixLine == "Cause")
          LineType = MachineTranslationLineType.CauseX + lineNum;
        else if (prefixLine == "Remedy")
          LineType = MachineTranslationLineType.RemedyX + lineNum;
      }
      catch (Exception ex)
      {
        Error = ex;
      }

      Langue = lng;
    }
  }
}
