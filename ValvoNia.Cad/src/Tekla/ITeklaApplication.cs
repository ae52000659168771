/*
 * Connection to a Tekla application. It reports status and version, holds an untyped application
 * object, connects by version, checks a model by name and shows the API manager.
 */
namespace ValvoNia.Cad.Tekla
{
    public interface ITeklaApplication
    {
        TeklaConnectionStatus ConnectionStatus { get; }
        TeklaVersion Version { get; }

        object BgwfApplication
        {
            get;
            set;
        }

        void ConnectToApiManager(TeklaVersion version);
        bool CheckModel(string modelName);
        void ShowApiManager();
    }
}
