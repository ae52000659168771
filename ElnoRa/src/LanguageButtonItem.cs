/*
 * Drop-down ribbon button for picking the application language, kept in step with the shared
 * Variables.Langue setting both ways. Every sub-item is built by GetMenu and shares one Command,
 * whose Executed handler parses the clicked item's CommandParameter back to a Langue and assigns
 * the Langue property. That setter checks the matching item, writes Variables.Langue and raises
 * PropertyChanged. Changes made elsewhere come back through Variables.LangueChanged, and a
 * debug-mode change rebuilds the list. Dispose removes both static event handlers.
 */
using Core = ValvoNia;
using DevComponents.DotNetBar;
using ElnoRa.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;

namespace ElnoRa
{
    public class LanguageButtonItem : ButtonItem, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Membres
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region Properties
        /// <summary>
        /// The setter throws the value away, so the icon can only change through DisplayIcon;
        /// hiding it from the designer keeps designer code from writing an icon.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Icon Icon { get => base.Icon; set { } }

        private Langue m_eLangue = Langue.FRANCAIS;
        [Category("SelbeRel"), Description("Langue sélectionné."), Browsable(true), DefaultValue(Langue.FRANCAIS)]
        public Langue Langue
        { 
            get { return m_eLangue; }
            set
            {
                // The equality check stops redundant events. If writing Variables.Langue raises
                // LangueChanged, the handler's assignment lands here with the same value and
                // returns, so the two cannot loop.
                if (m_eLangue == value) return;
                m_eLangue = value;
                // During construction this runs before InitLangueLink has built m_dicMenu; no
                // item is checked then, and InitLangueLink checks the matching one.
                _checkMenuItemForLangue(m_eLangue);
                Variables.Langue = m_eLangue;
                this.OnPropertyChanged("Langue");
            }
        }

        private bool m_bShowIcon = true;
        [Category("SelbeRel"), Description("Permet d'afficher ou masquer l'icone."), Browsable(true), DefaultValue(true)]
        public bool DisplayIcon 
        { 
            get => m_bShowIcon;
            set
            {
                if (m_bShowIcon == value) return;
                m_bShowIcon = value;
                // The icon is either the Translator resource or null; Refresh redraws the item
                // after the change.
                base.Icon = value ? Resources.Translator : null;
                this.Refresh();
            }
        }

        private Command m_cmd;
        #endregion Properties
        #region Constructor Destructor
        public LanguageButtonItem() : base()
        {
            this.ButtonStyle = eButtonStyle.ImageAndText;
            this.FixedSize = new Size(0, 0);
            this.CanCustomize = false;
            if(m_bShowIcon) base.Icon = Resources.Translator;
            else base.Icon = null;

            this.Name = "LanguageButtonItem";
            // This single command is shared by every language sub-item, so one handler serves them
            // all.
            m_cmd = new Command();
            m_cmd.Name = "cmdLanguage";
            m_cmd.Executed += Cmd_Executed;
            this.Text = "LanguageButtonItem";
            this.Langue = Variables.Langue;
            // This runs after Langue is set, so the sub-items are built and the current language
            // is checked.
            InitLangueLink();
            // These are static events, so this item stays subscribed until Dispose removes the
            // handlers.
            Variables.LangueChanged += Variables_LangueChanged;
            Variables.ModeDebugChanged += Variables_ModeDebugChanged;
        }

        /// <summary>
        /// Création d'un menu pour la langue
        /// </summary>
        /// <param name="a_tl">Langue du menu</param>
        private ButtonItem GetMenu(Language a_tl)
        {
            #region variables
            Langue langue = (Langue)a_tl.Value;
            ButtonItem bp = new ButtonItem();
            bp.CanCustomize = false;
            bp.Icon = a_tl.Icons[Core.Base.IconSize.Size_16x16];
            bp.ImageFixedSize = new Size(20, 20);
            bp.Name = "btnLangue" + langue.ToString();
            bp.Text = a_tl.Text;
            bp.Command = m_cmd;
            // The enum name is stored as a string, and Cmd_Executed parses it back. For example,
            // Langue.FRANCAIS becomes "FRANCAIS", which Enum.Parse turns back into FRANCAIS; the
            // item Name becomes "btnLangueFRANCAIS".
            bp.CommandParameter = langue.ToString();
            bp.Tag = langue.ToString();            
            bp.Visible = true;
            #endregion
            return bp;
        }

        private void ShowLangue(Langue a_eLangue, bool a_bVisible)
        {
            // The indexer throws KeyNotFoundException for a language left out of the current list,
            // for example one that is not visible outside debug mode.
            m_dicMenu[a_eLangue].Visible = a_bVisible;
        }

        Dictionary<Langue, ButtonItem> m_dicMenu;

        private void Cmd_Executed(object sender, EventArgs e)
        {
            ICommandSource cmdSource = sender as ICommandSource;
            // Only a string parameter is handled. Enum.Parse throws ArgumentException for a name
            // that is not a Langue member.
            if ((cmdSource.CommandParameter is string))
            {
                Langue eLangue = (Langue)Enum.Parse(typeof(Langue), cmdSource.CommandParameter.ToString());
                this.Langue = eLangue;
            }
        }

        private void _checkMenuItemForLangue(Langue a_eLangue)
        {
            if (m_dicMenu == null) return;
            // Every item is unchecked first. If no key matches, for example a language missing
            // from the current list, the menu ends with nothing checked.
            foreach (KeyValuePair<Langue, ButtonItem> kvp in m_dicMenu)
            {
                kvp.Value.Checked = false;
            }
            foreach (KeyValuePair<Langue, ButtonItem> bi1 in m_dicMenu)
            {
                if (bi1.Key == a_eLangue) bi1.Value.Checked = true;
            }
        }

        private void InitLangueLink()
        {
            m_dicMenu = new Dictionary<Langue, ButtonItem>();
            foreach (Language a_tl in _getAllLangues())
            {
                ButtonItem bp = GetMenu(a_tl);
                // Add throws ArgumentException if two languages in the collection have the same
                // Value.
                m_dicMenu.Add((Langue)a_tl.Value, bp);
            }

            // Clearing first makes a rebuild after a debug-mode change replace the sub-items
            // rather than append to them.
            this.SubItems.Clear();
            this.SubItems.AddRange(m_dicMenu.Values.ToArray());
            // The new items start unchecked, so the current language has to be checked again.
            _checkMenuItemForLangue(m_eLangue);
        }

        private void Variables_LangueChanged(object sender, EventArgs e)
        {
            this.Langue = Variables.Langue;

            // The WinForms and DotNetBar Schedule cultures are set on every notification, even
            // when the Langue assignment above returned early.
            System.Windows.Forms.Application.CurrentCulture = Variables.Culture;
            DevComponents.DotNetBar.Schedule.ScheduleSettings.CurrentCulture = Variables.Culture;

        }
        private void Variables_ModeDebugChanged(object sender, EventArgs e)
        {
            InitLangueLink();
        }
        #endregion
        #region Methods
        protected override void Dispose(bool disposing)
        {
            Variables.LangueChanged -= Variables_LangueChanged;
            Variables.ModeDebugChanged -= Variables_ModeDebugChanged;
            base.Dispose(disposing);
        }
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying to a local means an unsubscribe between the null check and the call cannot
            // leave a null delegate to invoke.
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }
        static LanguageCollection _getAllLangues()
        {
            LanguageCollection tlc = null;
            // Debug mode lists every language; otherwise only the visible ones are offered.
            if (Variables.IsModeDebug) tlc = LanguageCollection.GetAll();
            else tlc = LanguageCollection.GetAllVisible();
            return tlc;
        }
        #endregion Methods
    }
}
