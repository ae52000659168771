namespace NormeLin.Plm.Nestdet
{
    /// <summary>
    /// What GetRatInfo keeps per label id: a full RatInfo, or a RatInfoTemp that only points at the label it hangs
    /// under. RatInfoManager tells them apart by their class, so the interface holds no members.
    /// </summary>
    public interface IRatInfo
    {
    }
}
