/*
 * Settable table name plus two integer and three string key values, with no checks.
 */
namespace ZalneBex.Core.TableVariables;

public class DocumentLinkKeys
{
    public string TableName {get;set;}
    public int Key1 {get;set;}
    public int Key2 {get;set;}
    public string Key3 {get;set;}
    public string Key4 {get;set;}
    public string Key5 {get;set;}
}
