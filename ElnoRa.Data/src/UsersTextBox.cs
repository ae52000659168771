/*
 * Read-only text box that shows one user, picked by integer id and bound through UserId. Setting
 * UserId to a new positive id reads that user's row through Users_Factory and caches its fields.
 * It then shows the login and id as Text and rebuilds a tooltip with translated id, first-name and
 * name lines. The tooltip is enabled only after a row was found, and PropertyChanged fires on each
 * change of UserId so bindings see the new value.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.Data.Properties;
using ValvoNia.Base;
using NormeLin.Base.Users;
using Jalvavel.Processes;

namespace ElnoRa.Data
{


    /// <summary>
    /// Designer data binding attaches to UserId unless another property is chosen.
    /// </summary>
    [DefaultBindingProperty("UserId")]


    public class UsersTextBox : SPTextBox, INotifyPropertyChanged

    {

        #region Variables locales

        private String mUserId;
        private String mLogin;
        private String mFullName;
        private String mFirstName;
        private bool mUserAct;
        private bool mUserVis;
        private bool mUserMultiCpy;
        /// <summary>
        /// Holds login and id joined by a space, e.g. login "jdoe" with id "12" gives "jdoe 12"; it
        /// becomes the control's Text.
        /// </summary>
        private String mFromAndFirstName;

        private SuperTooltip tooltip;
        private SuperTooltipInfo tooltipInfo;

        /// <summary>
        /// Starting at -1 makes the first positive id always differ and trigger a lookup, while
        /// setting -1 does nothing.
        /// </summary>
        private int _userId = -1;
        private Image _userPict = Resources.User.ToBitmap();


        #endregion

        #region Ctor

        public UsersTextBox()
        {
            // Users cannot type here; the text comes only from UserId.
            ReadOnly = true;
            tooltipInfo = new SuperTooltipInfo();
            tooltipInfo.HeaderText = "";
            tooltipInfo.BodyText = "";
            tooltipInfo.BodyImage = _userPict;
            tooltipInfo.Color = eTooltipColor.Lemon;
            tooltipInfo.HeaderVisible = true;
            tooltipInfo.FooterVisible = false;
            tooltipInfo.CustomSize = new Size(0, 0);
            tooltip = new SuperTooltip();
            tooltip.LicenseKey = "DOTNETBAR-LICENSE-KEY-PLACEHOLDER";
            tooltip.SetSuperTooltip(this, tooltipInfo);
            // Stays disabled until RefreshControl finds a loaded user.
            tooltip.Enabled = false;
        }

        #endregion
        #region Proprietes

        [Category("Northwind")]
        [Description("Permet d'obtenir ou de modifier le user.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        public Int32 UserId
        {
            get => _userId;
            set
            {
                // An equal value returns at once, so no query, refresh or change event happens.
                if (_userId != value)
                {
                    // For a zero or negative id no lookup runs, and the cached fields are left as
                    // they are before Text and the tooltip are refreshed.
                    if (value > 0)
                    {
                        // Fields are reset before the read, so a missing row leaves mUserId null,
                        // Text empty and the tooltip disabled.
                        mUserId = null;
                        mLogin = null;
                        mFullName = null;
                        mFirstName = null;
                        mUserAct = false;
                        mUserVis = false;
                        mUserMultiCpy = false;
                        mFromAndFirstName = "";
                        DbDataReader userReader = null;
                        try
                        {
                            userReader = Users_Factory.GetReaderById(value);
                            if (userReader.Read())
                            {
                                mUserId = userReader["UserID"].ToString().Trim();
                                mLogin = userReader["UsrLogin"].ToString().Trim();
                                mFullName = userReader["UsrFullName"].ToString().Trim();
                                mFirstName = userReader["UsrFirstName"].ToString().Trim();
                                // A flag is true only when the trimmed value is exactly "Y"; any
                                // other value, including empty, leaves it false.
                                if (userReader["UsrAct"].ToString().Trim() == "Y") mUserAct = true;
                                if (userReader["UsrVis"].ToString().Trim() == "Y") mUserVis = true;
                                if (userReader["UsrMultiCpy"].ToString().Trim() == "Y") mUserMultiCpy = true;
                                mFromAndFirstName = mLogin + " " + mUserId;
                            }
                        }
                        finally
                        {
                            // The reader is closed and disposed here even if the query or a column
                            // read throws.
                            if (userReader != null)
                            {
                                userReader.Close();
                                userReader.Dispose();
                                userReader = null;
                            }
                        }
                    }
                    // The id is stored even when no row was found.
                    _userId = value;
                    Text = mFromAndFirstName;
                    RefreshControl();
                    OnPropertyChanged("UserId");
                }
            }
        }

        [Category("Northwind")]
        [Description("Indique si l'utilisateur est activ.")]
        public bool UserAct => mUserAct;

        [Category("Northwind")]
        [Description("Indique si l'utilisateur est visible.")]
        public bool UserVis => mUserVis;

        [Category("Northwind")]
        [Description("Indique si l'utilisateur est multi-société.")]
        public bool UserMultiCpy => mUserMultiCpy;

        #endregion

        #region Evenements

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Privates

        /// <summary>
        /// A non-null mUserId is taken as the sign that a row was loaded. The header repeats Text,
        /// and the body has one "label : value" line per field, with each label passed through
        /// Traduction.TradWord.
        /// </summary>
        private void RefreshControl()
        {
            if (mUserId != null)
            {
                tooltipInfo.HeaderText = mFromAndFirstName;
                string BodyText = "";
                BodyText = BodyText
                    + Traduction.TradWord("Identifiant") + " : " + mUserId.Trim() + System.Environment.NewLine;
                // The first-name line is skipped when empty; the id and name lines always appear.
                if (!string.IsNullOrEmpty(mFirstName))
                    BodyText = BodyText
                        + Traduction.TradWord("Prénom") + " : " + mFirstName.Trim() + System.Environment.NewLine;
                BodyText = BodyText
                    + Traduction.TradWord("Nom") + " : " + mFullName.Trim() + System.Environment.NewLine;
                tooltipInfo.BodyText = BodyText;
                tooltip.Enabled = true;
            }
            else
            {
                tooltip.Enabled = false;
            }
        }
        #endregion
    }
}
