namespace NormeLin.HttpServices.Materials;

// Written for the build: the material client names these routes and no part held them.
/// <summary>
/// The routes of the data backend's material endpoints that are not built from an id, relative to its base address.
/// </summary>
internal static class ApiRoutes
{
    internal static class Materials
    {
        public static string GetTemplate() => "Materials/GetTemplate";

        public static string GetByIds() => "material/GetItemsByIdsQueryDto";

        public static string Add() => "Materials";

        public static string SaveItems() => "Materials/SaveItems";

        public static string DeleteItems() => "material/Delete";
    }
}
