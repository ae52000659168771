/*
 * Config item with a name and table name, string-keyed property access, and insert-query building
 * from two integers.
 */
namespace Jalvavel.Forms.Data.FileData
{
    public interface IFileConfigItem
    {
        string Name { get; }

        string TableName { get; }

        FileItemProperty[] GetProperties();

        void SetPropertyValue(string name, string value);

        string GetPropertyValue(string name);

        string GetInsertQuery(int usrIdc, int usrIdm);
    }
}
