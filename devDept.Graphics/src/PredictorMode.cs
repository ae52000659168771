/// <summary>
/// Int enumeration whose one member, AdaptiveFiltering, is zero.
/// </summary>
internal enum PredictorMode : int
{
	AdaptiveFiltering = 0,
}
