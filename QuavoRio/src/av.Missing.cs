/// <summary>
/// Written piece (no part holds av.ti): the hidden-string lookup by id that the versions' selectors, clash
/// data and API managers and the Cam3D export read their texts through. It decodes nothing and hands the
/// id on to the linked hidden-string runtime (StringTable), as 111's ai.cfe does.
/// </summary>
internal static partial class av
{
    public static string ti(int id) => StringTable.Get(id);
}
