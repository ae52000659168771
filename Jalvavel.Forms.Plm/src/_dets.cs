/*
 * Provides a set of element identifiers bound to one level, a toolbar control that raises a
 * check-parts request, and the event data for that request. The control holds a main button and a
 * dropdown whose only entry is an all-parts button. A click on the main button raises CheckParts
 * with the UncheckedParts filter, the dropdown entry raises it with AllParts, and RaiseCheckPart
 * lets code raise it without a click. Button labels keep the raw text in fields and show it on the
 * buttons after passing it through Core.Base.Traduction.TradWord.
 */
using Core = ValvoNia;
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using Jalvavel.Logic;
using DevComponents.DotNetBar;
using Jalvavel.Processes.Plm;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Ensemble des identifiants d'éléments d'un niveau.
    /// </summary>
    public class SelectedElementLevel : HashSet<int>
    {
        //Level
        public Core.Base.Enums.Level Level
        {
            // The level has no setter, so a set keeps the level it was built with for its whole
            // life.
            get
            {
                return this.mLevel;
            }
        }
        /// <summary>
        /// The Null default is always overwritten, because the only constructor assigns the level.
        /// </summary>
        private Core.Base.Enums.Level mLevel = Core.Base.Enums.Level.Null;

        public SelectedElementLevel(Core.Base.Enums.Level level)
        {
            this.mLevel = level;
        }




    }

    /// <summary>
    /// The main button and the dropdown sit side by side in this container, and the dropdown holds
    /// the all-parts button.
    /// </summary>
    public class CheckPartButton : ItemContainer, ElnoRa.ICustomTradItem
    {
        //-------------
        ///<summary>
        ///Libellé par défaut du bouton vérifier les piéces au FIP
        ///</summary>
        private const string CheckPartsDefaultText = "Verifier les reperes secondaires";

        ///<summary>
        ///Libellé par défaut du bouton vérifier toutes les piéces
        ///</summary>
        private const string CheckAllPartsDefaultText = "Toutes les pieces";

        //Vérifier les Pieces
        private ButtonItem btnCheckParts;
        //La liste : vérifier toutes les pièces
        private ButtonItem btnCheckAllParts;
        //Les boutons déroulant
        private ButtonItem btnItems;

        /// <summary>
        /// These fields hold the text as it was set, so the getters return the caller's value and
        /// not the label shown on the button.
        /// </summary>
        private string btnCheckPartsText;
        private string btnAllCheckPartsText;


        //Check 
        public event CheckPartsEventHandler CheckParts;

        #region Propriétés

        ///<summary>
        /// Icone associée au bouton.
        ///</summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(null),
        System.ComponentModel.Category("Acme"),
        System.ComponentModel.Description("Icone associée au bouton.")
        ]
        public Icon Icon
        {
            get
            {
                // The icon is stored only on the main button. The constructor always creates that
                // button, so reads and writes never find it missing.
                return this.btnCheckParts.Icon;
            }
            set
            {
                this.btnCheckParts.Icon = value;
            }
        }

        //////CheckPart
        ///<summary>
        /// Libellé de l'élément affiché en affichage classique.
        ///</summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(CheckPartsDefaultText),
        System.ComponentModel.Category("Acme"),
        System.ComponentModel.Description("Texte associé au bouton \"Vérifier les pièces\".")
        ]
        public string CheckPartsText
        {
            get
            {
                return btnCheckPartsText;
            }
            set
            {
                // The stored raw text is compared, not the shown label, so setting the same value
                // again does not call TradWord a second time.
                if (btnCheckPartsText != value)
                {
                    SetCheckPartText(value);
                }
            }
        }

        ///<summary>
        /// Libellé de l'élément affiché en affichage classique.
        ///</summary>
        [
        System.ComponentModel.Browsable(true),
        System.ComponentModel.DefaultValue(CheckAllPartsDefaultText),
        System.ComponentModel.Category("Acme"),
        System.ComponentModel.Description("Texte associé au bouton \"Vérifier toutes les pièces\".")
        ]
        public string CheckAllPartsText
        {
            get
            {
                return btnAllCheckPartsText;
            }
            set
            {
                if (btnAllCheckPartsText != value)
                {
                    SetAllCheckPartText(value);
                }
            }
        }
        #endregion

        #region Constructeur

        public CheckPartButton()
            : base()
        {
            // The main button must exist before the next label call, because SetCheckPartText
            // writes to its Text.
            this.btnCheckParts = new ButtonItem();

            //
            // btnCHECKPART
            //
            this.btnCheckParts.Name = "btnCheckParts";
            this.btnCheckParts.BeginGroup = true;
            this.btnCheckParts.ImagePaddingHorizontal = 4;

            //
            // vOLCHECKPL1
            //
            this.SetCheckPartText();
            // The all-parts button is created before SetAllCheckPartText for the same reason: that
            // method writes its Text.
            this.btnCheckAllParts = new ButtonItem();
            btnCheckAllParts.Name = "btnCheckAllParts";
            this.SetAllCheckPartText();
            // A click on the dropdown entry reaches OnCheckParts with the AllParts filter.
            this.btnCheckAllParts.Click += new System.EventHandler(this.vOLCHECKPL2_Click);

            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.btnItems = new ButtonItem();
            this.btnItems.PopupSide = DevComponents.DotNetBar.ePopupSide.Bottom;
            this.btnItems.Name = "btnFirst";
            this.btnItems.SubItemsExpandWidth = 10;
            this.btnItems.AutoExpandOnClick = true;
            this.btnItems.ImagePaddingHorizontal = -20;
            this.btnCheckParts.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            // The main button is added before the dropdown, so the dropdown arrow comes after the
            // main button.
            this.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnCheckParts, this.btnItems });
            this.btnItems.ImagePosition = DevComponents.DotNetBar.eImagePosition.Bottom;

            //
            // CheckPLLK
            //
            this.btnCheckParts.AlternateShortCutText = "btnCheckAllParts";
            // Because it is a sub-item of btnItems, the all-parts button appears only in the popup
            // that opens below the dropdown when it is clicked.
            this.btnItems.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnCheckAllParts});


            this.btnCheckParts.Click += new System.EventHandler(this.vOLCHECKPL1_Click);




        }

        #endregion



        #region Events CheckParts
        /// <summary>
        /// A click on the main button asks only for the parts that are still unchecked.
        /// </summary>
        private void vOLCHECKPL1_Click(object sender, EventArgs e)
        {
            this.OnCheckParts(Core.Base.Enums.CheckPartFilter.UncheckedParts);
        }
        private void vOLCHECKPL2_Click(object sender, EventArgs e)
        {
            this.OnCheckParts(Core.Base.Enums.CheckPartFilter.AllParts);
        }


        /// <summary>
        /// The default parameter fills in the default label during construction. The shown text
        /// gets two leading spaces, so CheckPartsText returns the value without them.
        /// </summary>
        private void SetCheckPartText(string text = CheckPartsDefaultText)
        {
            this.btnCheckPartsText = text;
            this.btnCheckParts.Text = "  " + Core.Base.Traduction.TradWord(this.btnCheckPartsText) + "";
        }
        private void SetAllCheckPartText(string text = CheckAllPartsDefaultText)
        {
            this.btnAllCheckPartsText = text;
            this.btnCheckAllParts.Text = Core.Base.Traduction.TradWord(this.btnAllCheckPartsText);
        }
        #endregion


        #region Raise
        /// <summary>
        /// The default filter is the same one the main button uses, so a call with no argument acts
        /// like a click on that button.
        /// </summary>
        public void RaiseCheckPart(ValvoNia.Base.Enums.CheckPartFilter filter = ValvoNia.Base.Enums.CheckPartFilter.UncheckedParts)
        {
            this.OnCheckParts(filter);
        }
        #endregion


        ///<summary>
        ///Raise event CheckPart
        ///</summary>
        protected virtual void OnCheckParts(Core.Base.Enums.CheckPartFilter filter)
        {
            // With no subscribers the request is dropped and nothing is raised.
            if (this.CheckParts != null)
            {
                this.CheckParts(this, new CheckPartsEventArgs(filter));
            }
        }

        #region ICustomTradItem
        /// <summary>
        /// DoTrad does nothing here. The labels go through TradWord in the setters, and
        /// TradSubItems returns false for the sub-items.
        /// </summary>
        void ElnoRa.ICustomTradItem.DoTrad()
        {
        }

        bool ElnoRa.ICustomTradItem.TradSubItems
        {
            get
            {
                return false;
            }
        }
        #endregion
    }

    /// <summary>
    /// The filter is set only in the constructor and has no setter, so every handler of one raise
    /// reads the same value.
    /// </summary>
    public class CheckPartsEventArgs : EventArgs
    {
        private Core.Base.Enums.CheckPartFilter mFilter;
        public Core.Base.Enums.CheckPartFilter Filter
        {
            get
            {
                return this.mFilter;
            }
        }

        public CheckPartsEventArgs(ValvoNia.Base.Enums.CheckPartFilter filter)
            : base()
        {
            this.mFilter = filter;
        }

    }
}
