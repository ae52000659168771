// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Control), which no registry serves.
// The stand-in's piece of the partial class Workspace that holds the scene: its entities, viewports and settings.
using System.Collections.Generic;

namespace devDept.Eyeshot.Control
{
    public abstract partial class Workspace
    {
        /// <summary>The entities of the scene (the root block's entities).</summary>
        public EntityList Entities { get; } = new EntityList();

        /// <summary>The blocks that the scene's block references draw.</summary>
        public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();

        /// <summary>The viewports of the control.</summary>
        public List<Viewport> Viewports => jjo;

        /// <summary>The viewport that takes the user's input: the first one, made when there is none.</summary>
        public Viewport ActiveViewport => hhe();

        public TextStyleKeyedCollection TextStyles { get; } = new TextStyleKeyedCollection { new TextStyle("Default", "Tahoma") };

        public MultiTouchSettings MultiTouch { get; } = new MultiTouchSettings();

        /// <summary>How the selected entities are drawn.</summary>
        public SelectionSettings Selection { get; } = new SelectionSettings();

        public bool AskForHardwareAcceleration { get; set; }

        public bool ForceHardwareAcceleration { get; set; }

        /// <summary>Rendering belongs to the graphics driver: the stand-in renders nothing and leaves the clipboard as it is.</summary>
        public void CopyToClipboardRaster(System.Drawing.Size size, bool transparentBackground, bool preserveAspectRatio)
        {
        }
    }
}
