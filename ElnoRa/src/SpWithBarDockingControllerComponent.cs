using System.ComponentModel;

namespace ElnoRa
{
    /// <summary>
    /// The docking controller component whose configuration-key suffixes SpDockingExtenderManager appends to
    /// the form name to store the bar manager's definitions and the panels' order. No part holds it; the
    /// suffixes' values are chosen, each named after itself.
    /// </summary>
    public class SpWithBarDockingControllerComponent : Component
    {
        public const string _LayoutConfigSuffixe = "_LayoutConfigSuffixe"; // chosen
        public const string _DocumentDockConfigSuffixe = "_DocumentDockConfigSuffixe"; // chosen
        public const string _LayoutDefinitionSuffixe = "_LayoutDefinitionSuffixe"; // chosen
        public const string _ControlsOrderSuffixe = "_ControlsOrderSuffixe"; // chosen
        public const string _ChildSuffixe = "_ChildSuffixe"; // chosen
    }
}
