// Stand-in for the CAM program's remoting wrapper (DorviLia.Remoting.exe): a cutting machine of the model; only the
// members 026's loaders read (its id and name).
namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaCuttingMachine
    {
        public DorviLiaCuttingMachine(long id, string defaultValue)
        {
            Id = id;
            DefaultValue = defaultValue;
        }

        public long Id { get; }

        public string DefaultValue { get; }
    }
}
