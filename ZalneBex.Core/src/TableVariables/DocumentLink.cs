/*
 * Plain settable integers for a company, a number and start and end revisions.
 */
namespace ZalneBex.Core.TableVariables;

public class DocumentLink
{
    public int CompanyId {get;set;}
    public int Number {get;set;}
    public int RevisionStart {get;set;}
    public int RevisionEnd {get;set;}

}
