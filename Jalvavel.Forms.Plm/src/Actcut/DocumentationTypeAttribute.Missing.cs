// The documentation marker, in no part: written from its callers ([DocumentationTypeAttribute(true, SmarPartExtensionType.Technical)] on 053's Solrozo 3D techno compare manager and its Saved property); it holds the two values.
using System;
using ValvoNia.Base.Enums;

namespace ExtensionsMethodsToDoc
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DocumentationTypeAttribute : Attribute
    {
        public DocumentationTypeAttribute(bool documented, SmarPartExtensionType extensionType)
        {
            Documented = documented;
            ExtensionType = extensionType;
        }

        public bool Documented { get; }

        public SmarPartExtensionType ExtensionType { get; }
    }
}
