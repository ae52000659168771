using System;
using ValvoNia.Base.Attributes;

namespace Jalvavel.Interfaces.Solvivan.StockCommon;

/// <summary>
/// Type de fichier de communication.
/// </summary>
[Serializable]
public enum CommunicationType {
  /// <summary>
  /// Standard.
  /// </summary>
  [TradKeyWord("Standard")]
  Standard = 0,

  /// <summary>
  /// Web brute.
  /// </summary>
  [TradKeyWord("Web")]
  Web = 1,

  /// <summary>
  /// Web avec gestion de fichier.
  /// </summary>
  [TradKeyWord("Fichier")]
  File = 2,
}

#region FormatType
/// <summary>
/// Format du fichier de communication.
/// </summary>
[Serializable]
public enum FormatType {
  /// <summary>
  /// Format Json.
  /// </summary>
  [TradKeyWord("Json")]
  Json = 0,

  /// <summary>
  /// Format Xml.
  /// </summary>
  [TradKeyWord("Xml")]
  Xml = 1,
}
#endregion
