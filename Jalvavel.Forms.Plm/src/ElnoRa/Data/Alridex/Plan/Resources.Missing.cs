// The two texts of this part's resource table that the feedback Gantt (FormFeebbackProdGantt) reads, written from that caller: the name prefix of its resource filter buttons and its "loaded" progress text. Their entries did not come with the commit: the prefix is read by its name from the table, as the generated members are; the progress text its name in words (chosen).
namespace Jalvavel.Forms.Plm.Properties
{
    internal partial class Resources
    {
        /// <summary>The prefix of the names of the Gantt's resource filter buttons (the owner key follows it).</summary>
        internal static string _Et
        {
            get { return ResourceManager.GetString("_Et", trf); }
        }

        /// <summary>The text the Gantt's loading worker reports when its model is ready.</summary>
        internal static string Chargé
        {
            get { return "Loaded"; }
        }
    }
}
