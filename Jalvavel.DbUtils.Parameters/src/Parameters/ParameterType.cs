/*
 * Lists the value kinds a parameter may hold, including XML and dates.
 */
namespace Jalvavel.DbUtils.Parameters;

public enum ParameterType {
  Bool,
  Int,
  Double,
  ChoiceList,
  Text,
  Password,
  File,
  Folder,

  // Xml
  Xml,
  DateTime
}
