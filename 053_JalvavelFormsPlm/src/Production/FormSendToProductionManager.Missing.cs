// FormSendToProductionManager.Missing.cs: written from its callers (no piece declares it).
// aaa is the delegate held in wrn, through which the preview's Invoke hands the built
// GraphicsObject to wsu on the UI thread (the same signature as wsu).
// The fields below are the plain state flags and list of other builds' pieces, each set and read there.
using System.Collections.Generic;
using Jalvavel.Graphics;
using NormeLin.Plm.Production;

namespace Jalvavel.Forms.Plm.Production
{
    public sealed partial class FormSendToProductionManager
    {
        private delegate void aaa(GraphicsObject graphics);

        /// <summary>Set when the loaded processings carry a time (PCS_TIM total above 0): the temporary calculation then starts on load.</summary>
        private bool m_HasTime;

        /// <summary>Set while InitializeData fills the screen.</summary>
        private bool isFormLoading;

        /// <summary>Set when the 2D export starts; cleared when its result reports a failed export state.</summary>
        private bool _exported;

        /// <summary>Set before the transfer on the send button; the window closes only if the transfer leaves it set.</summary>
        private bool ClickedBySaveWindow;

        /// <summary>Set when the nestings changed; Cancel and AfterSave clear it, BeforeSave reads it.</summary>
        private bool _nestingModified;

        /// <summary>Set when a moved entity was added as a new piece on the destination workstation.</summary>
        private bool isChangeEntity;

        /// <summary>The production entities selected through the production tree (the list an entity change hands over replaces it).</summary>
        private readonly List<ProductionEntity> bradavanProductionEntityOk = new List<ProductionEntity>();
    }
}
