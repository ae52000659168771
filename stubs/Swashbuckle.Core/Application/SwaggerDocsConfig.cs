// Stand-in for Swashbuckle.Application.SwaggerDocsConfig (Swashbuckle.Core, not served).
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Swashbuckle.Swagger;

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

        internal List<Func<XPathDocument>> XmlCommentDocuments { get; } = new List<Func<XPathDocument>>();

        internal Dictionary<string, OAuth2SchemeBuilder> OAuth2Schemes { get; } = new Dictionary<string, OAuth2SchemeBuilder>();

        internal List<Type> OperationFilters { get; } = new List<Type>();

        internal Func<ISwaggerProvider, ISwaggerProvider> CustomProviderFactory { get; private set; }

        internal bool Pretty { get; private set; }

        public void IncludeXmlComments(Func<XPathDocument> xmlDocFactory)
        {
            XmlCommentDocuments.Add(xmlDocFactory);
        }

        public OAuth2SchemeBuilder OAuth2(string name)
        {
            var scheme = new OAuth2SchemeBuilder();
            OAuth2Schemes[name] = scheme;
            return scheme;
        }

        public void OperationFilter<TFilter>() where TFilter : IOperationFilter, new()
        {
            OperationFilters.Add(typeof(TFilter));
        }

        public void CustomProvider(Func<ISwaggerProvider, ISwaggerProvider> customProviderFactory)
        {
            CustomProviderFactory = customProviderFactory;
        }

        public void PrettyPrint()
        {
            Pretty = true;
        }
    }
}
