/*
 * Column data kinds by default numbering: StringType 0, Integer 1, DateTime 2.
 */
namespace ElnoRa {
    public enum DataColumnType {
        StringType,
        Integer,
        DateTime
    }
}
