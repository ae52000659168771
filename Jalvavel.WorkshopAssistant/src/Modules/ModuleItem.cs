using DevComponents.DotNetBar.Metro;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Properties;
using System;
using System.Drawing;

namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// Describes one menu tile. Visibility, access and the screen manager come from delegates, so
    /// they are worked out against the live Context on each call rather than fixed at construction.
    /// </summary>
    public class ModuleItem
    {
        #region Propriétés

        #region Type du module

        /// <summary>
        /// None is reserved as the unset value; the constructor rejects it, so a built item always
        /// has a real type.
        /// </summary>
        private WorkshopAssistantModule mType = WorkshopAssistantModule.Null;
        /// <summary>
        /// Type de module associé a l'icone
        /// </summary>
        public WorkshopAssistantModule Type =>
	        mType;

        #endregion

        #region Texte

        private string mText;
        /// <summary>
        /// Titre de l'icone
        /// </summary>
        public string Text => mText;

        #endregion
        
        #region AutoTradText

        /// <summary>
        /// When true, the tile text is treated as something to translate rather than shown as it
        /// stands.
        /// </summary>
        private bool mAutoTradText = true;
        /// <summary>
        /// Valeur autoTradTextMetroTiles pour la <see cref="Text"/>
        /// </summary>
        public bool AutoTradText => mAutoTradText;

        #endregion

        #region Couleur

        private eMetroTileColor mTileColor;
        /// <summary>
        /// Couleur de l'icone
        /// </summary>
        public eMetroTileColor TileColor => mTileColor;

        #endregion

        #region Image

        private Image mImage;
        /// <summary>
        /// Image de la tuile de module
        /// </summary>
        public Image Image => mImage;

        #endregion

        #region Touche de fonction

        private ActionFunctionKey mActiveFunctionKey;
        /// <summary>
        /// Touche de fontion a activer au changement du module
        /// </summary>
        public ActionFunctionKey ActiveFunctionKey => mActiveFunctionKey;

        #endregion

        #endregion

        #region Constructeur

        /// <summary>
        /// None of the delegates are checked for null, so a null one fails only when its method is
        /// called.
        /// </summary>
        private Func<Context, bool> mIsVisible;
        private Func<Context, bool> mIsEnabled;
        private Func<Context, IMetroUserControlManager> mGetManager;
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="type">Type de module</param>
        /// <param name="text">Titre de la tuile</param>
        /// <param name="isVisible">Méthode d'appel pour la visibilité du module</param>
        /// <param name="isEnabled">Méthode d'appel pour savoir si le module est accéssible ou non </param>
        /// <param name="tileColor">Couleur de la tuile</param>
        /// <param name="getManager">Méthode d'appel du form manager du module</param>
        /// <param name="image">image de la tuile de module</param>
        /// <param name="activeFunctionKey">touche de fonction a activer au changement du module</param>
        public ModuleItem(WorkshopAssistantModule type, string text, Func<Context, bool> isVisible, Func<Context, bool> isEnabled, Func<Context, IMetroUserControlManager> getManager, eMetroTileColor tileColor = eMetroTileColor.Default, Image image = null, ActionFunctionKey activeFunctionKey = ActionFunctionKey.Unknown, bool autoTradText = true)
        {
            // Every tile must map to an actual module; None would leave the tile with nothing to
            // open.
            if (type == WorkshopAssistantModule.Null)
                throw new ArgumentOutOfRangeException(nameof(type));
            mType = type;
            mText = text;
            mIsVisible = isVisible;
            mGetManager = getManager;
            mAutoTradText = autoTradText;
            mIsEnabled = isEnabled;
            mTileColor = tileColor;
            mImage = image;
            mActiveFunctionKey = activeFunctionKey;
        }


        #endregion

        #region Méthodes

        /// <summary>
        /// Récupere le form manager associé au module
        /// </summary>
        /// <returns>instance du control manager associé au module</returns>
        public IMetroUserControlManager GetManager(Context context)
        {
            // Calls the delegate on every use, so whether an instance is shared or new is up to
            // the delegate supplied.
            return mGetManager(context);
        }

        /// <summary>
        /// Récupere la visibilité du module
        /// </summary>
        /// <param name="context">Contexte du module</param>
        /// <returns>True = visible ; False = Invisible</returns>
        public bool IsVisible(Context context)
        {
            // Worked out fresh on each call, so a tile follows changes in the context such as the
            // signed-in employee or the stock flag.
            return mIsVisible(context);
        }

        /// <summary>
        /// Récupere l'état pour savoir si le module est accéssible ou non
        /// </summary>
        /// <param name="context">Contexte du module</param>
        /// <returns>True = accéssible ; False = non accéssible</returns>
        public bool IsEnabled(Context context)
        {
            return mIsEnabled(context);
        }
        #endregion
    }
}
