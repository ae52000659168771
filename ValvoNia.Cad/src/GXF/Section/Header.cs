/*
 * Describes where a GXF document came from and what format it uses: the writing program's name and
 * version, the schema version, the creation time, and the modeler and content types. The typed
 * fields are exposed as string properties, so the JSON carries plain text. Each setter parses the
 * text back into its field.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;

namespace ValvoNia.Cad.GXF.Section
{
    internal class Header
    {
        private string programName;
        private string programVersion;

        private Version schemaVersion;
        private DateTime creationDate;
        
        private ModelerType modeler;
        private ContentType content;

        public string ProgramName { get { return programName; } set { programName = value; } }
        public string ProgramVersion { get { return programVersion; } set { programVersion = value; } }

        /// <summary>
        /// The getter writes major.minor.build, so the default 0.0.1 gives "0.0.1". If the setter's
        /// text cannot be parsed as a Version, the previous value is kept and no error is raised.
        /// </summary>
        public string SchemaVersion 
        { 
            get 
            { 
                return schemaVersion.ToString(3); 
            } 
            set 
            { 
                try 
                { 
                    schemaVersion = new Version(value); 
                } 
                catch 
                { 
                } 
            } 
        }

        /// <summary>
        /// Written to the minute with a UTC offset such as "+02:00", so seconds are lost on a round
        /// trip. Unlike SchemaVersion, text that DateTime.Parse cannot read throws here.
        /// </summary>
        public string CreationDate 
        { 
            get 
            { 
                return creationDate.ToString("yyyy-MM-ddTHH:mmzzz"); 
            } 
            set 
            { 
                creationDate = DateTime.Parse(value); 
            } 
        }

        /// <summary>
        /// Null or empty text resets the field to Undefined. Any other text goes to ToEnumType with
        /// Undefined as its fallback argument. The getter returns the enum member's name.
        /// </summary>
        public string Modeler 
        { 
            get 
            { 
                return modeler.ToString(); 
            } 
            set 
            { 
                if (string.IsNullOrEmpty(value))
                {
                    modeler = ModelerType.Undefined;
                    return;
                }

                if (string.IsNullOrEmpty(value))
                {
                    modeler = ModelerType.Undefined;
                    return;
                }

                modeler = value.ToEnumType<ModelerType>(ModelerType.Undefined);
            } 
        }

        /// <summary>
        /// Uses the same rules as Modeler, applied to ContentType.
        /// </summary>
        public string Content 
        { 
            get 
            { 
                return content.ToString(); 
            } 
            set
            {
                if (string.IsNullOrEmpty(value)) 
                { 
                    content = ContentType.Undefined; 
                    return;
                }
                else
                if (string.IsNullOrEmpty(value)) 
                { 
                    content = ContentType.Undefined; 
                    return;
                }
                content = value.ToEnumType<ContentType>(ContentType.Undefined);
            } 
        }

        /// <summary>
        /// The program name is the running application domain's friendly name. The schema version
        /// starts at 0.0.1, and the creation time is the local clock at construction.
        /// </summary>
        public Header(ContentType content = ContentType.Undefined, ModelerType modeler = ModelerType.Undefined)
        {
            programName = AppDomain.CurrentDomain.FriendlyName;
            programVersion = PackageVersion.GetVersionString();
            this.content = content;
            this.modeler = modeler;
            schemaVersion = new Version(0, 0, 1);
            creationDate = DateTime.Now;
        }
    }
} // namespace ValvoNia.Cad.GXF.Section {
