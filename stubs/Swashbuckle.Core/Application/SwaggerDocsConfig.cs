// Stand-in for Swashbuckle.Application.SwaggerDocsConfig (Swashbuckle.Core, not served).
using System.Collections.Generic;

namespace Swashbuckle.Application
{
    /// <summary>The settings of the Swagger document: its single version and title, and the XML comment files read for summaries.</summary>
    public class SwaggerDocsConfig
    {
        internal InfoBuilder Info { get; private set; }

        internal List<string> XmlCommentPaths { get; } = new List<string>();

        public InfoBuilder SingleApiVersion(string version, string title)
        {
            Info = new InfoBuilder(version, title);
            return Info;
        }

        public void IncludeXmlComments(string filePath)
        {
            XmlCommentPaths.Add(filePath);
        }
    }
}
