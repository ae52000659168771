// Stand-in for Swashbuckle.Application.InfoBuilder (Swashbuckle.Core, not served).
namespace Swashbuckle.Application
{
    public class InfoBuilder
    {
        internal InfoBuilder(string version, string title)
        {
            Version = version;
            Title = title;
        }

        internal string Version { get; }

        internal string Title { get; }

        internal string DescriptionText { get; private set; }

        public InfoBuilder Description(string description)
        {
            DescriptionText = description;
            return this;
        }
    }
}
