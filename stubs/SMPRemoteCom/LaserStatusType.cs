// Stand-in for SMPRemoteCom.LaserStatusType of the SMPRemoteCom library (not served by any registry); the project names the type
// only and reads none of its members.
namespace SMPRemoteCom
{
    public enum LaserStatusType
    {
    }
}
