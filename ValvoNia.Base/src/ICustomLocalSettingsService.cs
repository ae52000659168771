/*
 * Keyed local settings that can be created fresh, serialised to a string and restored from one.
 */
namespace ValvoNia.Base
{
    public interface ICustomLocalSettingsService
    {
        string Key { get; }

        void CreateNew();

        void Deserialize(string data);

        string Serialize();
    }
}
