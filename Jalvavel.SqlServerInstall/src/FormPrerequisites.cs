namespace Jalvavel.SqlServerInstall
{
    /// <summary>
    /// The prerequisites list of the wizard: the value shown for each prerequisite and the name of a
    /// framework prerequisite. (Only these members are in the tree.)
    /// </summary>
    public partial class FormPrerequisites
    {
        /// <summary>
        /// Value of one prerequisite in the list: whether it is met, and the text shown beside it.
        /// </summary>
        public class ItemValue
        {
            public bool Ok { get; }
            public string Text { get; }

            public ItemValue(bool ok) : this(ok, string.Empty)
            {
            }

            public ItemValue(bool ok, string text)
            {
                this.Ok = ok;
                this.Text = text;
            }
        }

        /// <summary>
        /// Name of a framework prerequisite, e.g. ".NET Framework 3.5 SP1".
        /// </summary>
        public static string GetString(FrameworkVersion version, int? servicePack)
        {
            string name;
            switch (version)
            {
                case FrameworkVersion.V2: name = "2.0"; break;
                case FrameworkVersion.V3: name = "3.0"; break;
                case FrameworkVersion.V35: name = "3.5"; break;
                case FrameworkVersion.V4Client: name = "4 Client Profile"; break;
                case FrameworkVersion.V4Full: name = "4"; break;
                case FrameworkVersion.V4_5: name = "4.5"; break;
                case FrameworkVersion.V4_5_1: name = "4.5.1"; break;
                case FrameworkVersion.V4_5_2: name = "4.5.2"; break;
                case FrameworkVersion.V4_6: name = "4.6"; break;
                default: name = "4.6.1"; break;
            }

            return ".NET Framework " + name + (servicePack != null ? " " + Resources.Strings.SP + servicePack : "");
        }
    }
}
