/*
 * Lists the four value categories a database parameter can report.
 */
namespace Jalvavel.DbUtils.Parameters.Reading;

public enum DataBaseParameterType {
  Numeric,
  Text,
  Date,
  Xml
}
