/*
 * Configures a devDept file serializer for this module's files. It registers GraphicsMetadata with
 * the protobuf-net runtime model through GraphicsMetadataSurrogate, and it fills the file header
 * from the assembly's company attribute and the module name. It also resolves stored type names
 * itself before falling back to the base lookup. Both fill methods extend the base model and
 * return early once ModelIsCompiled reports true.
 */
using devDept.Serialization;
using ProtoBuf.Meta;
using System;
using System.Drawing;
using System.Reflection;
using devDept.Geometry;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using ValvoNia.Base;


namespace ValvoNia.Cad.Graphics.IO
{
    public class GraphicsSerializer : FileSerializer
    {

        public GraphicsSerializer() : base() { }
        public GraphicsSerializer(contentType contentType) : base(contentType) { }

        protected override void FillModel()
        {
            if (ModelIsCompiled())
            {
                return;
            }

            base.FillModel();

            // GraphicsMetadata gets no fields of its own, so protobuf-net writes and reads it only
            // through the surrogate.
            Model.Add(typeof(GraphicsMetadata), false).SetSurrogate(typeof(GraphicsMetadataSurrogate));

            MetaType mt = Model[typeof(GraphicsMetadataSurrogate)];
            // Field numbers 1 and 2 are part of the stored format, and files already written
            // depend on them.
            mt.Add(1, "Keys");
            mt.Add(2, "Values");
            // Registers the method named OnDeserialized as a callback on the surrogate type.
            mt.SetCallbacks(null, null, "OnDeserialized", null);
            // protobuf-net creates the surrogate without running a constructor, because its only
            // constructor requires a GraphicsMetadata.
            mt.UseConstructor = false;

        }

        protected override void FillHeaderModel()
        {
            if (ModelIsCompiled())
            {
                return;
            }

            base.FillHeaderModel();

            if (FileHeader != null)
            {
                // Organization comes from the executing assembly's company attribute.
                string strAuthor = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyCompanyAttribute), false)).Company;

                FileHeader.Organization = strAuthor;
                FileHeader.OriginatingSystem = Variables.ModuleName;
            }
        }

        protected override Type GetTypeForObject(string typeName)
        {
            // This lookup ignores case and returns null instead of throwing, so names it cannot
            // resolve fall through to the base resolver.
            Type type = Type.GetType(typeName, false, true);

            if (type != null)
                return type;

            return base.GetTypeForObject(typeName);
        }

    }
}
