// Stand-in for SMPRemoteCom.LockStatusType of the SMPRemoteCom library (not served by any registry); the project names the type
// only and reads none of its members.
namespace SMPRemoteCom
{
    public enum LockStatusType
    {
    }
}
