/*
 * Lets the user pick one machining value, an int from the Usinage enum held in iVal, and exposes
 * it as the bindable SP_Val. The picker is a panel of radio-style CheckBoxX controls plus grouped
 * SpComboBoxes. Setting SP_Val (with iIDCompany set first) runs FillForm and then SetCheckedItem.
 * FillForm drops or disables every value already returned by Tooling_Factory.GetReaderAllTolCor
 * for that company, except the current one. SetCheckedItem then selects the control carrying the
 * value. User clicks go through cbx_SelectedIndexChanged or Item_CheckedChangedEx, which clear the
 * other combos, pick the matching radio or first combo item and hand its Tag to SetProperty; the
 * shared bLoaded flag stops the changes they make from re-entering them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;
using NormeLin.Base.Tooling;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;
using Traduction = ValvoNia.Base.Traduction;
using System.Data.Common;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace ElnoRa.Data
{
    /// <summary>
    /// SP_Val is the default binding target; bindings see changes through PropertyChanged, raised
    /// from the setter and from SetProperty.
    /// </summary>
    [DefaultBindingProperty("SP_Val")]
    public class UsinageCorrespondancePicker : SpUserControl, INotifyPropertyChanged
    {

        #region Champs
        /// <summary>
        /// Re-entrancy guard: set true while a handler changes other controls, so the
        /// SelectedIndexChanged and CheckedChangedEx events those changes raise return at once.
        /// </summary>
        private bool bLoaded = false;
        /// <summary>
        /// Currently selected Usinage value as an int; -1 means none, and is what the iIDCompany
        /// setter resets it to.
        /// </summary>
        private int iVal = -1;
        /// <summary>
        /// Company passed to Tooling_Factory.GetReaderAllTolCor when FillForm works out which
        /// values are already taken.
        /// </summary>
        private int _iIDCompany = -1;

        private System.ComponentModel.IContainer components = null;
        private RadioButtonPanel radioButtonPanel;
        private CheckBoxX checkBoxX9;
        private CheckBoxX checkBoxX8;
        private CheckBoxX checkBox7;
        private CheckBoxX checkBoxX6;
        private CheckBoxX checkBoxX5;
        private CheckBoxX checkBox6;
        private CheckBoxX checkBox12;
        private CheckBoxX checkBox10;
        private CheckBoxX checkBox11;
        private CheckBoxX checkBoxX1;
        private SpComboBox cbxMarquage;
        private SpComboBox cbxFacette;
        private SpComboBox cbxAutreFinition;
        private SpComboBox cbxFinition;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel7;
        private CheckBoxX checkBoxX12;
        private CheckBoxX checkBoxX11;
        private CheckBoxX checkBox3;
        private SpComboBox cbxLaveSechage;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel9;
        private SpComboBox cbxSigle;
        private CheckBoxX checkBox13;
        private CheckBoxX checkBoxX13;
        private System.Windows.Forms.Panel panel6;
        private SpComboBox cbxTraitementThermique;
        private CheckBoxX checkBoxX15;
        private CheckBoxX checkBoxX16;
        private System.Windows.Forms.Panel panel4;
        private SpComboBox cbxBombage;
        private CheckBoxX checkBox8;

        #endregion

        #region Evenements

        /// <summary>
        /// Raised with "SP_Val" whenever iVal changes, from the setter or from a user pick via
        /// SetProperty.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Propriétés

        /// <summary>
        /// Assigning a new value rebuilds the availability of every option for that value and then
        /// selects it; assigning the current value does nothing, so there is no refill and no
        /// event.
        /// </summary>
        public int SP_Val
        {
            get { return iVal; }
            set
            {
                if (iVal != value)
                {
                    iVal = value;
                    // FillForm must run before SetCheckedItem: it clears and refills the combos,
                    // and SetCheckedItem searches their fresh items for iVal.
                    FillForm();
                    SetCheckedItem();
                    NotifyPropertyChanged("SP_Val");
                }
            }
        }

        /// <summary>
        /// Changing the company resets iVal to -1 without refilling or notifying. The next SP_Val
        /// assignment of any value other than -1 is therefore seen as a change and runs FillForm
        /// for the new company, so set this before SP_Val.
        /// </summary>
        public int iIDCompany
        {
            get { return _iIDCompany; }
            set
            {
                _iIDCompany = value;
                iVal = -1;
            }
        }

        #endregion

        #region Constructeur

        public UsinageCorrespondancePicker()
        {
            InitializeComponent();


            // Each plain radio carries its Usinage value in Tag, read back by SetProperty and
            // matched by SetCheckedItem; the group radios other than checkBox8 have no Tag and
            // take their value from their combo's items.
            checkBoxX1.Tag = Usinage.PLAN;
            checkBoxX5.Tag = Usinage.TAP_M5;
            checkBoxX6.Tag = Usinage.TAP_M6;
            checkBoxX8.Tag = Usinage.TAP_M8;
            checkBoxX9.Tag = Usinage.TAP_M4;
            checkBoxX11.Tag = Usinage.FORM;
            checkBoxX12.Tag = Usinage.BURIED_NUTS;
            checkBoxX13.Tag = Usinage.SPLIT;
            checkBoxX15.Tag = Usinage.MATRIX;
            checkBoxX16.Tag = Usinage.Percage;
            checkBox8.Tag = Usinage.BOMBING;
        }

        #endregion

        #region Méthodes


        /// <summary>
        /// Builds the list of still-available values: every Usinage value, less each ID the reader
        /// returns for iIDCompany, except iVal itself so the current choice stays selectable.
        /// Example: the reader returns TAP_M5 and TAP_M6 and iVal is TAP_M6, so only TAP_M5 is
        /// dropped and checkBoxX5 ends up disabled.
        /// </summary>
        private void FillForm()
        {
            List<int> bradavanUsinageTol = new List<int>();

            foreach (Usinage myTool in Enum.GetValues(typeof(Usinage)))
                bradavanUsinageTol.Add((int)myTool);

            // In design mode no database reader is opened and every value stays available.
            if (!this.DesignMode)
            {
                using (DbDataReader obReader = Tooling_Factory.GetReaderAllTolCor(iIDCompany))
                {
                    while (obReader.Read())
                        if ((int)obReader["ID"] != iVal)
                            bradavanUsinageTol.Remove((int)obReader["ID"]);
                }
            }

            // Plain radios are enabled only if their value is still in the list; the PLAN, FORM
            // and BURIED_NUTS radios are not touched here and keep their current Enabled state.
            checkBoxX5.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.TAP_M5; }) >= 0;
            checkBoxX6.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.TAP_M6; }) >= 0;
            checkBoxX8.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.TAP_M8; }) >= 0;
            checkBoxX9.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.TAP_M4; }) >= 0;
            checkBox3.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.WASH_AND_DRY; }) >= 0;
            checkBoxX13.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.SPLIT; }) >= 0;
            checkBoxX15.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.MATRIX; }) >= 0;
            checkBoxX16.Enabled = bradavanUsinageTol.FindIndex(delegate (int myID) { return myID == (int)Usinage.Percage; }) >= 0;


            #region Ajout Combo
            // Each group combo is cleared and refilled; AddToCombo skips taken values, so a combo
            // holds only available entries and its group radio is enabled only while at least one
            // is left. The "---Aucune---" entry carries the group's base value (here
            // Usinage.Finition), so choosing it still sets a real value.
            cbxFinition.Items.Clear();
            AddToCombo(cbxFinition, Usinage.Finition, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxFinition, Usinage.ZINC_PLATED, Traduction.TradWord("Zingué"), bradavanUsinageTol);
            AddToCombo(cbxFinition, Usinage.ZINC_PLATED_YELLOW, Traduction.TradWord("Zingué jaune"), bradavanUsinageTol);
            AddToCombo(cbxFinition, Usinage.ZINC_PLATED_BLUE, Traduction.TradWord("Zingué bleu"), bradavanUsinageTol);
            AddToCombo(cbxFinition, Usinage.DONE_TYPE_B, Traduction.TradWord("Type B"), bradavanUsinageTol);

            checkBox11.Enabled = cbxFinition.Items.Count > 0;

            cbxAutreFinition.Items.Clear();
            AddToCombo(cbxAutreFinition, Usinage.OTHER_FINISH, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.CRYSTAL_BEAD, Traduction.TradWord("Grenaillage au verre"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.ANODISATION_NOIRE, Traduction.TradWord("Anodisation noir"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.ANODISATION_ROUGE, Traduction.TradWord("Anodisation rouge"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.ANODISATION_BLEUE, Traduction.TradWord("Anodisation bleue"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.ANODISATION_VERTE, Traduction.TradWord("Anodisation verte"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.ANODISATION_OR, Traduction.TradWord("Anodisation or"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.OTHER_FINISH_TYPE_E, Traduction.TradWord("Type E"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.Painting, Traduction.TradWord("Peinture"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.POWDER_COATING, Traduction.TradWord("Peinture poudre"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.OTHER_FINISH_TYPE_C, Traduction.TradWord("Type C"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.Polishing, Traduction.TradWord("Polissage"), bradavanUsinageTol);
            AddToCombo(cbxAutreFinition, Usinage.BRUSHING, Traduction.TradWord("Brossage"), bradavanUsinageTol);

            checkBox10.Enabled = cbxAutreFinition.Items.Count > 0;

            cbxFacette.Items.Clear();
            AddToCombo(cbxFacette, Usinage.FACETTING, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxFacette, Usinage.FACETTING_TYPE_A, Traduction.TradWord("Type A"), bradavanUsinageTol);
            AddToCombo(cbxFacette, Usinage.FACETTING_TYPE_B, Traduction.TradWord("Type B"), bradavanUsinageTol);
            AddToCombo(cbxFacette, Usinage.FACETTING_TYPE_C, Traduction.TradWord("Type C"), bradavanUsinageTol);
            AddToCombo(cbxFacette, Usinage.FACETTING_TYPE_D, Traduction.TradWord("Type D"), bradavanUsinageTol);
            AddToCombo(cbxFacette, Usinage.DONE_TYPE_E, Traduction.TradWord("Type E"), bradavanUsinageTol);

            checkBox12.Enabled = cbxFacette.Items.Count > 0;

            cbxMarquage.Items.Clear();
            AddToCombo(cbxMarquage, Usinage.Marquage, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxMarquage, Usinage.Indentification_LASER, Traduction.TradWord("Marquage Laser"), bradavanUsinageTol);
            AddToCombo(cbxMarquage, Usinage.Indentification_GRAVAGE, Traduction.TradWord("Gravage"), bradavanUsinageTol);
            AddToCombo(cbxMarquage, Usinage.Indentification_INCRUSTATION, Traduction.TradWord("Incrustation"), bradavanUsinageTol);
            AddToCombo(cbxMarquage, Usinage.Indentification_TAMPON, Traduction.TradWord("Tampographie"), bradavanUsinageTol);

            checkBox7.Enabled = cbxMarquage.Items.Count > 0;

            cbxLaveSechage.Items.Clear();
            AddToCombo(cbxLaveSechage, Usinage.WASH_AND_DRY, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxLaveSechage, Usinage.QUENCH_AND_DRY, Traduction.TradWord("Trempé et sec"), bradavanUsinageTol);
            AddToCombo(cbxLaveSechage, Usinage.WASH_ONLY, Traduction.TradWord("Lavage"), bradavanUsinageTol);

            // checkBox3 was already set from WASH_AND_DRY alone; this later assignment is the one
            // that stands, so the radio stays enabled while any wash/dry entry is available.
            checkBox3.Enabled = cbxLaveSechage.Items.Count > 0;

            cbxSigle.Items.Clear();
            AddToCombo(cbxSigle, Usinage.SIGLE1, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxSigle, Usinage.SIGLE2, Traduction.TradWord("Ep matière "), bradavanUsinageTol);
            AddToCombo(cbxSigle, Usinage.SIGLE3, Traduction.TradWord("LoopTool "), bradavanUsinageTol);
            AddToCombo(cbxSigle, Usinage.SIGLE4, Traduction.TradWord("Autre"), bradavanUsinageTol);

            cbxTraitementThermique.Items.Clear();
            AddToCombo(cbxTraitementThermique, Usinage.HEAT_TREATMENT, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxTraitementThermique, Usinage.ANNEALING, Traduction.TradWord("Recuit"), bradavanUsinageTol);
            AddToCombo(cbxTraitementThermique, Usinage.NITRIDED, Traduction.TradWord("Nitruration"), bradavanUsinageTol);
            AddToCombo(cbxTraitementThermique, Usinage.HEAT_TREATMENT_TYPE_D, Traduction.TradWord("Type D"), bradavanUsinageTol);

            checkBox6.Enabled = cbxTraitementThermique.Items.Count > 0;

            cbxBombage.Items.Clear();
            AddToCombo(cbxBombage, Usinage.BOMBING, "---Aucune---", bradavanUsinageTol);
            AddToCombo(cbxBombage, Usinage.BOMBING_OTHER, Traduction.TradWord("Autre"), bradavanUsinageTol);
            AddToCombo(cbxBombage, Usinage.BOMBING_GLASS_BEAD, Traduction.TradWord("Grenaillage au verre"), bradavanUsinageTol);
            AddToCombo(cbxBombage, Usinage.BOMBING_TYPE_A, Traduction.TradWord("Type A"), bradavanUsinageTol);
            AddToCombo(cbxBombage, Usinage.BOMBING_TYPE_F, Traduction.TradWord("Type F"), bradavanUsinageTol);
            AddToCombo(cbxBombage, Usinage.BOMBING_TYPE_G, Traduction.TradWord("Type G"), bradavanUsinageTol);

            checkBox8.Enabled = cbxBombage.Items.Count > 0;

            checkBox13.Enabled = cbxSigle.Items.Count > 0;
            #endregion


        }

        /// <summary>
        /// Appends an item only when id is still in the available list; both the item's value text
        /// and its Tag hold the int id, and SetProperty and SetCheckedItem read the Tag back.
        /// </summary>
        private void AddToCombo(DevComponents.DotNetBar.Controls.ComboBoxEx parent, Usinage id, string label, List<int> bradavanOpened)
        {
            if (bradavanOpened.FindIndex(delegate(int myID) { return myID == (int)id; }) >= 0)
            {
                int temp = (int)id;
                ComboBoxItem myItem = new ComboBoxItem(temp.ToString(), label);
                myItem.Tag = (int)id;
                parent.Items.Add(myItem);
            }
        }

        #region Cochage Checkbox

        /// <summary>
        /// Handles a combo pick: clears every other combo, checks the group's radio and stores the
        /// chosen item's Tag. The guard is set first because each SelectedIndex = -1 and each
        /// Checked = true below raises these handlers again.
        /// </summary>
        private void cbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bLoaded)
            {
                bLoaded = true;

                if (((ComboBoxEx)sender).Name != "cbxFinition")
                    cbxFinition.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxAutreFinition")
                    cbxAutreFinition.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxFacette")
                    cbxFacette.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxMarquage")
                    cbxMarquage.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxTraitementThermique")
                    cbxTraitementThermique.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxLaveSechage")
                    cbxLaveSechage.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxSigle")
                    cbxSigle.SelectedIndex = -1;
                if (((ComboBoxEx)sender).Name != "cbxBombage")
                    cbxBombage.SelectedIndex = -1;

                switch (((ComboBoxEx)sender).Name)
                {
                    case "cbxFinition":
                        checkBox11.Checked = true;
                        break;
                    case "cbxAutreFinition":
                        checkBox10.Checked = true;
                        break;
                    case "cbxFacette":
                        checkBox12.Checked = true;
                        break;
                    case "cbxMarquage":
                        checkBox7.Checked = true;
                        break;
                    case "cbxLaveSechage":
                        checkBox3.Checked = true;
                        break;
                    case "cbxSigle":
                        checkBox13.Checked = true;
                        break;
                    case "cbxTraitementThermique":
                        checkBox6.Checked = true;
                        break;
                    case "cbxBombage":
                        checkBox8.Checked = true;
                        break;
                }

                // A cleared combo (SelectedIndex -1) leaves iVal unchanged.
                if (((ComboBoxEx)sender).SelectedIndex >= 0)
                    SetProperty(((ComboBoxEx)sender).Items[((ComboBoxEx)sender).SelectedIndex]);

                bLoaded = false;
            }
        }

        /// <summary>
        /// Runs for any radio changing state, both the one being checked and the one being
        /// unchecked. All combos are cleared, then a group radio is mapped to its combo. When the
        /// radio is checked and the combo has items, the first item is selected, the combo is
        /// enabled and that item becomes the value; when it is unchecked, the combo is disabled. A
        /// radio outside the switch stays as sender, so its Tag becomes the value whether it was
        /// checked or unchecked.
        /// </summary>
        private void Item_CheckedChangedEx(object sender, CheckBoxXChangeEventArgs e)
        {
            if (!bLoaded)
            {
                bLoaded = true;

                object myComboBoxEx = sender;

                cbxFinition.SelectedIndex = -1;
                cbxAutreFinition.SelectedIndex = -1;
                cbxFacette.SelectedIndex = -1;
                cbxMarquage.SelectedIndex = -1;
                cbxLaveSechage.SelectedIndex = -1;
                cbxSigle.SelectedIndex = -1;
                cbxTraitementThermique.SelectedIndex = -1;
                cbxBombage.SelectedIndex = -1;

                switch (((CheckBoxX)sender).Name)
                {
                    case "checkBox11":
                        myComboBoxEx = cbxFinition;
                        break;
                    case "checkBox10":
                        myComboBoxEx = cbxAutreFinition;
                        break;
                    case "checkBox12":
                        myComboBoxEx = cbxFacette;
                        break;
                    case "checkBox7":
                        myComboBoxEx = cbxMarquage;
                        break;
                    case "checkBox3":
                        myComboBoxEx = cbxLaveSechage;
                        break;
                    case "checkBox13":
                        myComboBoxEx = cbxSigle;
                        break;
                    case "checkBox6":
                        myComboBoxEx = cbxTraitementThermique;
                        break;
                    case "checkBox8":
                        myComboBoxEx = cbxBombage;
                        break;
                }

                // An empty combo (all its values taken) leaves myComboBoxEx as the ComboBoxEx
                // itself, which SetProperty ignores, so the value does not change.
                if (myComboBoxEx is ComboBoxEx && ((ComboBoxEx)myComboBoxEx).Items.Count > 0)
                {
                    if (((CheckBoxX)sender).Checked)
                    {
                        ((ComboBoxEx)myComboBoxEx).SelectedIndex = 0;
                        ((ComboBoxEx)myComboBoxEx).Enabled = true;
                        myComboBoxEx = ((ComboBoxEx)myComboBoxEx).Items[((ComboBoxEx)myComboBoxEx).SelectedIndex];
                    }
                    else
                    {
                        ((ComboBoxEx)myComboBoxEx).Enabled = false;
                    }
                }

                SetProperty(myComboBoxEx);

                bLoaded = false;
            }
        }

        /// <summary>
        /// Accepts a CheckBoxX or a ComboBoxItem and copies its int Tag into iVal; any other
        /// object, or a null Tag, leaves iVal unchanged. PropertyChanged is raised only when the
        /// value actually differs.
        /// </summary>
        private void SetProperty(object myComboBoxEx)
        {
            int iOld = iVal;
            if (myComboBoxEx is CheckBoxX && ((CheckBoxX)myComboBoxEx).Tag != null)
                iVal = (int)((CheckBoxX)myComboBoxEx).Tag;
            else if (myComboBoxEx is ComboBoxItem && ((ComboBoxItem)myComboBoxEx).Tag != null)
                iVal = (int)((ComboBoxItem)myComboBoxEx).Tag;
            if (iOld != iVal)
                NotifyPropertyChanged("SP_Val");
        }
        #endregion



        /// <summary>
        /// Selects the control matching iVal by walking radioButtonPanel.Controls in the order
        /// InitializeComponent added them, stopping at the first match: either a radio with that
        /// Tag or an item with that Tag in a panel's combo. If nothing matches (for example iVal is
        /// -1), the previous selection stays. These assignments raise the handlers with the guard
        /// off, so radios, combos and value are updated as for a user pick.
        /// </summary>
        private void SetCheckedItem()
        {
            foreach (Control myCtrl in radioButtonPanel.Controls)
            {
                if (myCtrl is CheckBoxX)
                {
                    if (((CheckBoxX)myCtrl).Tag != null && (int)((CheckBoxX)myCtrl).Tag == iVal)
                    {
                        ((CheckBoxX)myCtrl).Checked = true;
                        // Only the first radio with this Tag is checked; checkBox8 also carries
                        // BOMBING, but panel4 holding cbxBombage was added earlier and is searched
                        // first.
                        break;
                    }
                }
                else if (myCtrl is Panel && ((Panel)myCtrl).Controls[0] is ComboBoxEx)
                {
                    int myIndex = -1;
                    foreach (ComboBoxItem myItem in ((ComboBoxEx)((Panel)myCtrl).Controls[0]).Items)
                    {
                        myIndex++;
                        if (myItem.Tag != null && (int)myItem.Tag == iVal)
                        {
                            ((ComboBoxEx)((Panel)myCtrl).Controls[0]).SelectedIndex = myIndex;
                            // 9999 is a sentinel telling the outer loop that a match was found so
                            // it stops too.
                            myIndex = 9999;
                            break;
                        }
                    }
                    if (myIndex == 9999)
                        break;
                }
            }
        }

        /// <summary>
        /// Group radios forward PageUp/PageDown to their combo, so the user can step through the
        /// group's entries without opening the list.
        /// </summary>
        private void checkBox11_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxFinition, e.KeyData);
        }

        private void checkBox10_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxAutreFinition, e.KeyData);
        }

        private void checkBox12_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxFacette, e.KeyData);
        }

        private void checkBox7_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxMarquage, e.KeyData);
        }

        private void checkBox3_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxLaveSechage, e.KeyData);
        }

        private void checkBox13_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxSigle, e.KeyData);
        }

        private void checkBox6_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxTraitementThermique, e.KeyData);
        }

        private void checkBox8_KeyDown(object sender, KeyEventArgs e)
        {
            GoToPrevNextItem(cbxBombage, e.KeyData);
        }
        private void NotifyPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Steps the selection on Keys.Next (PageDown) or Keys.Prior (PageUp), wrapping at both
        /// ends. Other keys do nothing, and so do these keys with a modifier held, since KeyData
        /// includes modifiers. Example with 4 items: index 3 with Next becomes 0, and an unselected
        /// combo (-1) with Prior becomes 3. The new SelectedIndex raises cbx_SelectedIndexChanged,
        /// which checks the group radio and stores the item's value.
        /// </summary>
        private void GoToPrevNextItem(DevComponents.DotNetBar.Controls.ComboBoxEx myDropDownList, Keys myKey)
        {
            if ((myKey == Keys.Next || myKey == Keys.Prior) && myDropDownList.Items.Count > 0)
            {
                int index = myDropDownList.SelectedIndex;
                if (myKey == Keys.Next)
                {
                    index++;
                    if (index >= myDropDownList.Items.Count)
                        index = 0;
                }
                if (myKey == Keys.Prior)
                {
                    index--;
                    if (index < 0)
                        index = myDropDownList.Items.Count - 1;
                }
                myDropDownList.SelectedIndex = index;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: every radio is a RadioButton-style CheckBoxX inside radioButtonPanel,
        /// and each combo is docked alone in a small Panel, a shape SetCheckedItem relies on. Every
        /// combo is wired to cbx_SelectedIndexChanged, every radio to Item_CheckedChangedEx, and
        /// only the group radios get a KeyDown handler. checkBoxX1 (PLAN) starts checked, and the
        /// order of Controls.Add sets the search order of SetCheckedItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonPanel = new RadioButtonPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cbxBombage = new SpComboBox();
            this.checkBox8 = new CheckBoxX();
            this.checkBoxX16 = new CheckBoxX();
            this.checkBoxX15 = new CheckBoxX();
            this.panel6 = new System.Windows.Forms.Panel();
            this.cbxTraitementThermique = new SpComboBox();
            this.checkBoxX13 = new CheckBoxX();
            this.panel9 = new System.Windows.Forms.Panel();
            this.cbxSigle = new SpComboBox();
            this.checkBox13 = new CheckBoxX();
            this.panel8 = new System.Windows.Forms.Panel();
            this.cbxLaveSechage = new SpComboBox();
            this.checkBoxX12 = new CheckBoxX();
            this.checkBoxX11 = new CheckBoxX();
            this.checkBox3 = new CheckBoxX();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cbxMarquage = new SpComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbxFacette = new SpComboBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbxAutreFinition = new SpComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbxFinition = new SpComboBox();
            this.checkBoxX9 = new CheckBoxX();
            this.checkBoxX8 = new CheckBoxX();
            this.checkBox7 = new CheckBoxX();
            this.checkBoxX6 = new CheckBoxX();
            this.checkBoxX5 = new CheckBoxX();
            this.checkBox6 = new CheckBoxX();
            this.checkBox12 = new CheckBoxX();
            this.checkBox10 = new CheckBoxX();
            this.checkBox11 = new CheckBoxX();
            this.checkBoxX1 = new CheckBoxX();
            this.radioButtonPanel.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonPanel
            // 
            this.radioButtonPanel.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.radioButtonPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            this.radioButtonPanel.Controls.Add(this.panel4);
            this.radioButtonPanel.Controls.Add(this.checkBox8);
            this.radioButtonPanel.Controls.Add(this.checkBoxX16);
            this.radioButtonPanel.Controls.Add(this.checkBoxX15);
            this.radioButtonPanel.Controls.Add(this.panel6);
            this.radioButtonPanel.Controls.Add(this.checkBoxX13);
            this.radioButtonPanel.Controls.Add(this.panel9);
            this.radioButtonPanel.Controls.Add(this.checkBox13);
            this.radioButtonPanel.Controls.Add(this.panel8);
            this.radioButtonPanel.Controls.Add(this.checkBoxX12);
            this.radioButtonPanel.Controls.Add(this.checkBoxX11);
            this.radioButtonPanel.Controls.Add(this.checkBox3);
            this.radioButtonPanel.Controls.Add(this.panel7);
            this.radioButtonPanel.Controls.Add(this.panel3);
            this.radioButtonPanel.Controls.Add(this.panel5);
            this.radioButtonPanel.Controls.Add(this.panel2);
            this.radioButtonPanel.Controls.Add(this.checkBoxX9);
            this.radioButtonPanel.Controls.Add(this.checkBoxX8);
            this.radioButtonPanel.Controls.Add(this.checkBox7);
            this.radioButtonPanel.Controls.Add(this.checkBoxX6);
            this.radioButtonPanel.Controls.Add(this.checkBoxX5);
            this.radioButtonPanel.Controls.Add(this.checkBox6);
            this.radioButtonPanel.Controls.Add(this.checkBox12);
            this.radioButtonPanel.Controls.Add(this.checkBox10);
            this.radioButtonPanel.Controls.Add(this.checkBox11);
            this.radioButtonPanel.Controls.Add(this.checkBoxX1);
            this.radioButtonPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.radioButtonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radioButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.radioButtonPanel.MaximumSize = new System.Drawing.Size(520, 380);
            this.radioButtonPanel.MinimumSize = new System.Drawing.Size(520, 325);
            this.radioButtonPanel.Name = "radioButtonPanel";
            this.radioButtonPanel.Size = new System.Drawing.Size(520, 367);
            this.radioButtonPanel.Style.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
            this.radioButtonPanel.Style.BackColorGradientAngle = 90;
            this.radioButtonPanel.Style.BackColorSchemePart = eColorSchemePart.PanelBackground;
            this.radioButtonPanel.Style.BorderBottom = eStyleBorderType.Solid;
            this.radioButtonPanel.Style.BorderBottomWidth = 1;
            this.radioButtonPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
            this.radioButtonPanel.Style.BorderLeft = eStyleBorderType.Solid;
            this.radioButtonPanel.Style.BorderLeftWidth = 1;
            this.radioButtonPanel.Style.BorderRight = eStyleBorderType.Solid;
            this.radioButtonPanel.Style.BorderRightWidth = 1;
            this.radioButtonPanel.Style.BorderTop = eStyleBorderType.Solid;
            this.radioButtonPanel.Style.BorderTopWidth = 1;
            this.radioButtonPanel.Style.CornerDiameter = 4;
            this.radioButtonPanel.Style.CornerType = eCornerType.Rounded;
            this.radioButtonPanel.Style.TextAlignment = eStyleTextAlignment.Center;
            this.radioButtonPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            this.radioButtonPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
            this.radioButtonPanel.StyleMouseDown.CornerType = eCornerType.Square;
            this.radioButtonPanel.StyleMouseOver.CornerType = eCornerType.Square;
            this.radioButtonPanel.TabIndex = 0;
            this.radioButtonPanel.Text = "Usinage";
            this.radioButtonPanel.Value = 0;
            this.radioButtonPanel.ValueObject = 0;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cbxBombage);
            this.panel4.Location = new System.Drawing.Point(322, 316);
            this.panel4.MaximumSize = new System.Drawing.Size(1000, 22);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(1);
            this.panel4.Size = new System.Drawing.Size(139, 22);
            this.panel4.TabIndex = 24;
            // 
            // cbxBombage
            // 
            this.cbxBombage.DisplayMember = "Text";
            this.cbxBombage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxBombage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxBombage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBombage.ForeColor = System.Drawing.Color.Black;
            this.cbxBombage.FormattingEnabled = true;
            this.cbxBombage.ItemHeight = 14;
            this.cbxBombage.Location = new System.Drawing.Point(1, 1);
            this.cbxBombage.Margin = new System.Windows.Forms.Padding(0);
            this.cbxBombage.Name = "cbxBombage";
            this.cbxBombage.Size = new System.Drawing.Size(137, 20);
            this.cbxBombage.TabIndex = 26;
            this.cbxBombage.TabStop = false;
            this.cbxBombage.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // checkBox8
            // 
            this.checkBox8.BackColor = System.Drawing.Color.Transparent;
            this.checkBox8.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox8.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox8.Location = new System.Drawing.Point(305, 291);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(158, 23);
            this.checkBox8.TabIndex = 25;
            this.checkBox8.TabStop = false;
            this.checkBox8.Text = "Bombage";
            this.checkBox8.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox8_KeyDown);
            // 
            // checkBoxX16
            // 
            this.checkBoxX16.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX16.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX16.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX16.Location = new System.Drawing.Point(12, 284);
            this.checkBoxX16.Name = "checkBoxX16";
            this.checkBoxX16.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX16.TabIndex = 12;
            this.checkBoxX16.TabStop = false;
            this.checkBoxX16.Text = "Perçage";
            this.checkBoxX16.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBoxX15
            // 
            this.checkBoxX15.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX15.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX15.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX15.Location = new System.Drawing.Point(305, 270);
            this.checkBoxX15.Name = "checkBoxX15";
            this.checkBoxX15.Size = new System.Drawing.Size(158, 20);
            this.checkBoxX15.TabIndex = 24;
            this.checkBoxX15.TabStop = false;
            this.checkBoxX15.Text = "Matriçage";
            this.checkBoxX15.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.cbxTraitementThermique);
            this.panel6.Location = new System.Drawing.Point(324, 34);
            this.panel6.MaximumSize = new System.Drawing.Size(4000, 22);
            this.panel6.Name = "panel6";
            this.panel6.Padding = new System.Windows.Forms.Padding(1);
            this.panel6.Size = new System.Drawing.Size(139, 22);
            this.panel6.TabIndex = 21;
            // 
            // cbxTraitementThermique
            // 
            this.cbxTraitementThermique.DisplayMember = "Text";
            this.cbxTraitementThermique.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTraitementThermique.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxTraitementThermique.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTraitementThermique.ForeColor = System.Drawing.Color.Black;
            this.cbxTraitementThermique.FormattingEnabled = true;
            this.cbxTraitementThermique.ItemHeight = 14;
            this.cbxTraitementThermique.Location = new System.Drawing.Point(1, 1);
            this.cbxTraitementThermique.Margin = new System.Windows.Forms.Padding(0);
            this.cbxTraitementThermique.Name = "cbxTraitementThermique";
            this.cbxTraitementThermique.Size = new System.Drawing.Size(137, 20);
            this.cbxTraitementThermique.TabIndex = 14;
            this.cbxTraitementThermique.TabStop = false;
            this.cbxTraitementThermique.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // checkBoxX13
            // 
            this.checkBoxX13.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX13.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX13.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX13.Location = new System.Drawing.Point(12, 187);
            this.checkBoxX13.Name = "checkBoxX13";
            this.checkBoxX13.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX13.TabIndex = 8;
            this.checkBoxX13.TabStop = false;
            this.checkBoxX13.Text = "Refente";
            this.checkBoxX13.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.cbxSigle);
            this.panel9.Location = new System.Drawing.Point(31, 236);
            this.panel9.Name = "panel9";
            this.panel9.Padding = new System.Windows.Forms.Padding(1);
            this.panel9.Size = new System.Drawing.Size(138, 22);
            this.panel9.TabIndex = 6;
            // 
            // cbxSigle
            // 
            this.cbxSigle.DisplayMember = "Text";
            this.cbxSigle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxSigle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxSigle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSigle.ForeColor = System.Drawing.Color.Black;
            this.cbxSigle.FormattingEnabled = true;
            this.cbxSigle.ItemHeight = 14;
            this.cbxSigle.Location = new System.Drawing.Point(1, 1);
            this.cbxSigle.Name = "cbxSigle";
            this.cbxSigle.Size = new System.Drawing.Size(136, 20);
            this.cbxSigle.TabIndex = 10;
            this.cbxSigle.TabStop = false;
            this.cbxSigle.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // checkBox13
            // 
            this.checkBox13.BackColor = System.Drawing.Color.Transparent;
            this.checkBox13.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox13.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox13.Location = new System.Drawing.Point(12, 209);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(158, 23);
            this.checkBox13.TabIndex = 9;
            this.checkBox13.TabStop = false;
            this.checkBox13.Text = "Sigle";
            this.checkBox13.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox13_KeyDown);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.cbxLaveSechage);
            this.panel8.Location = new System.Drawing.Point(324, 224);
            this.panel8.Name = "panel8";
            this.panel8.Padding = new System.Windows.Forms.Padding(1);
            this.panel8.Size = new System.Drawing.Size(138, 22);
            this.panel8.TabIndex = 18;
            // 
            // cbxLaveSechage
            // 
            this.cbxLaveSechage.DisplayMember = "Text";
            this.cbxLaveSechage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxLaveSechage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxLaveSechage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLaveSechage.ForeColor = System.Drawing.Color.Black;
            this.cbxLaveSechage.FormattingEnabled = true;
            this.cbxLaveSechage.ItemHeight = 14;
            this.cbxLaveSechage.Location = new System.Drawing.Point(1, 1);
            this.cbxLaveSechage.Name = "cbxLaveSechage";
            this.cbxLaveSechage.Size = new System.Drawing.Size(136, 20);
            this.cbxLaveSechage.TabIndex = 22;
            this.cbxLaveSechage.TabStop = false;
            this.cbxLaveSechage.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // checkBoxX12
            // 
            this.checkBoxX12.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX12.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX12.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX12.Location = new System.Drawing.Point(305, 249);
            this.checkBoxX12.Name = "checkBoxX12";
            this.checkBoxX12.Size = new System.Drawing.Size(158, 20);
            this.checkBoxX12.TabIndex = 23;
            this.checkBoxX12.TabStop = false;
            this.checkBoxX12.Text = "Ecrous noyés";
            this.checkBoxX12.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBoxX11
            // 
            this.checkBoxX11.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX11.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX11.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX11.Location = new System.Drawing.Point(12, 261);
            this.checkBoxX11.Name = "checkBoxX11";
            this.checkBoxX11.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX11.TabIndex = 11;
            this.checkBoxX11.TabStop = false;
            this.checkBoxX11.Text = "Formage";
            this.checkBoxX11.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBox3
            // 
            this.checkBox3.BackColor = System.Drawing.Color.Transparent;
            this.checkBox3.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox3.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox3.Location = new System.Drawing.Point(305, 197);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(158, 23);
            this.checkBox3.TabIndex = 21;
            this.checkBox3.TabStop = false;
            this.checkBox3.Text = "Lavage / séchage";
            this.checkBox3.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox3_KeyDown);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cbxMarquage);
            this.panel7.Location = new System.Drawing.Point(324, 128);
            this.panel7.MaximumSize = new System.Drawing.Size(4000, 22);
            this.panel7.Name = "panel7";
            this.panel7.Padding = new System.Windows.Forms.Padding(1);
            this.panel7.Size = new System.Drawing.Size(139, 22);
            this.panel7.TabIndex = 17;
            // 
            // cbxMarquage
            // 
            this.cbxMarquage.DisplayMember = "Text";
            this.cbxMarquage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxMarquage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxMarquage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMarquage.ForeColor = System.Drawing.Color.Black;
            this.cbxMarquage.FormattingEnabled = true;
            this.cbxMarquage.ItemHeight = 14;
            this.cbxMarquage.Location = new System.Drawing.Point(1, 1);
            this.cbxMarquage.Margin = new System.Windows.Forms.Padding(0);
            this.cbxMarquage.Name = "cbxMarquage";
            this.cbxMarquage.Size = new System.Drawing.Size(137, 20);
            this.cbxMarquage.TabIndex = 18;
            this.cbxMarquage.TabStop = false;
            this.cbxMarquage.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbxFacette);
            this.panel3.Location = new System.Drawing.Point(31, 162);
            this.panel3.MaximumSize = new System.Drawing.Size(4000, 22);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(1);
            this.panel3.Size = new System.Drawing.Size(139, 22);
            this.panel3.TabIndex = 6;
            // 
            // cbxFacette
            // 
            this.cbxFacette.DisplayMember = "Text";
            this.cbxFacette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxFacette.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFacette.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFacette.ForeColor = System.Drawing.Color.Black;
            this.cbxFacette.FormattingEnabled = true;
            this.cbxFacette.ItemHeight = 14;
            this.cbxFacette.Location = new System.Drawing.Point(1, 1);
            this.cbxFacette.Margin = new System.Windows.Forms.Padding(0);
            this.cbxFacette.Name = "cbxFacette";
            this.cbxFacette.Size = new System.Drawing.Size(137, 20);
            this.cbxFacette.TabIndex = 7;
            this.cbxFacette.TabStop = false;
            this.cbxFacette.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cbxAutreFinition);
            this.panel5.Location = new System.Drawing.Point(31, 110);
            this.panel5.MaximumSize = new System.Drawing.Size(4000, 22);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(1);
            this.panel5.Size = new System.Drawing.Size(139, 22);
            this.panel5.TabIndex = 4;
            // 
            // cbxAutreFinition
            // 
            this.cbxAutreFinition.DisplayMember = "Text";
            this.cbxAutreFinition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxAutreFinition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxAutreFinition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAutreFinition.ForeColor = System.Drawing.Color.Black;
            this.cbxAutreFinition.FormattingEnabled = true;
            this.cbxAutreFinition.ItemHeight = 14;
            this.cbxAutreFinition.Location = new System.Drawing.Point(1, 1);
            this.cbxAutreFinition.Margin = new System.Windows.Forms.Padding(0);
            this.cbxAutreFinition.Name = "cbxAutreFinition";
            this.cbxAutreFinition.Size = new System.Drawing.Size(137, 20);
            this.cbxAutreFinition.TabIndex = 5;
            this.cbxAutreFinition.TabStop = false;
            this.cbxAutreFinition.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbxFinition);
            this.panel2.Location = new System.Drawing.Point(31, 59);
            this.panel2.MaximumSize = new System.Drawing.Size(1000, 22);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(1);
            this.panel2.Size = new System.Drawing.Size(139, 22);
            this.panel2.TabIndex = 2;
            // 
            // cbxFinition
            // 
            this.cbxFinition.DisplayMember = "Text";
            this.cbxFinition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxFinition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbxFinition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFinition.ForeColor = System.Drawing.Color.Black;
            this.cbxFinition.FormattingEnabled = true;
            this.cbxFinition.ItemHeight = 14;
            this.cbxFinition.Location = new System.Drawing.Point(1, 1);
            this.cbxFinition.Margin = new System.Windows.Forms.Padding(0);
            this.cbxFinition.Name = "cbxFinition";
            this.cbxFinition.Size = new System.Drawing.Size(137, 20);
            this.cbxFinition.TabIndex = 3;
            this.cbxFinition.TabStop = false;
            this.cbxFinition.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectedIndexChanged);
            // 
            // checkBoxX9
            // 
            this.checkBoxX9.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX9.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX9.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX9.Location = new System.Drawing.Point(305, 174);
            this.checkBoxX9.Name = "checkBoxX9";
            this.checkBoxX9.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX9.TabIndex = 20;
            this.checkBoxX9.TabStop = false;
            this.checkBoxX9.Text = "Taraudage M4";
            this.checkBoxX9.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBoxX8
            // 
            this.checkBoxX8.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX8.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX8.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX8.Location = new System.Drawing.Point(305, 153);
            this.checkBoxX8.Name = "checkBoxX8";
            this.checkBoxX8.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX8.TabIndex = 19;
            this.checkBoxX8.TabStop = false;
            this.checkBoxX8.Text = "Taraudage M8";
            this.checkBoxX8.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBox7
            // 
            this.checkBox7.BackColor = System.Drawing.Color.Transparent;
            this.checkBox7.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox7.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox7.Location = new System.Drawing.Point(305, 101);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(158, 23);
            this.checkBox7.TabIndex = 17;
            this.checkBox7.TabStop = false;
            this.checkBox7.Text = "Marquage";
            this.checkBox7.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox7_KeyDown);
            // 
            // checkBoxX6
            // 
            this.checkBoxX6.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX6.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX6.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX6.Location = new System.Drawing.Point(305, 81);
            this.checkBoxX6.Name = "checkBoxX6";
            this.checkBoxX6.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX6.TabIndex = 16;
            this.checkBoxX6.TabStop = false;
            this.checkBoxX6.Text = "Taraudage M6";
            this.checkBoxX6.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBoxX5
            // 
            this.checkBoxX5.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX5.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX5.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX5.Location = new System.Drawing.Point(305, 59);
            this.checkBoxX5.Name = "checkBoxX5";
            this.checkBoxX5.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX5.TabIndex = 15;
            this.checkBoxX5.TabStop = false;
            this.checkBoxX5.Text = "Taraudage M5";
            this.checkBoxX5.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // checkBox6
            // 
            this.checkBox6.BackColor = System.Drawing.Color.Transparent;
            this.checkBox6.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox6.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox6.Location = new System.Drawing.Point(305, 8);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(158, 23);
            this.checkBox6.TabIndex = 13;
            this.checkBox6.TabStop = false;
            this.checkBox6.Text = "Traitement thermique";
            this.checkBox6.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox6_KeyDown);
            // 
            // checkBox12
            // 
            this.checkBox12.BackColor = System.Drawing.Color.Transparent;
            this.checkBox12.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox12.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox12.Location = new System.Drawing.Point(12, 135);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(158, 23);
            this.checkBox12.TabIndex = 6;
            this.checkBox12.TabStop = false;
            this.checkBox12.Text = "Facette";
            this.checkBox12.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox12_KeyDown);
            // 
            // checkBox10
            // 
            this.checkBox10.BackColor = System.Drawing.Color.Transparent;
            this.checkBox10.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox10.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox10.Location = new System.Drawing.Point(12, 84);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(158, 23);
            this.checkBox10.TabIndex = 4;
            this.checkBox10.TabStop = false;
            this.checkBox10.Text = "Autre finition";
            this.checkBox10.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox10_KeyDown);
            // 
            // checkBox11
            // 
            this.checkBox11.BackColor = System.Drawing.Color.Transparent;
            this.checkBox11.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBox11.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBox11.Location = new System.Drawing.Point(12, 33);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(158, 23);
            this.checkBox11.TabIndex = 1;
            this.checkBox11.TabStop = false;
            this.checkBox11.Text = "Finition";
            this.checkBox11.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            this.checkBox11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkBox11_KeyDown);
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.checkBoxX1.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            this.checkBoxX1.Location = new System.Drawing.Point(12, 8);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(158, 23);
            this.checkBoxX1.TabIndex = 0;
            this.checkBoxX1.Text = "Plan";
            this.checkBoxX1.CheckedChangedEx += new CheckBoxXChangeEventHandler(this.Item_CheckedChangedEx);
            // 
            // UsinageCorrespondancePicker
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.radioButtonPanel);
            this.Name = "UsinageCorrespondancePicker";
            this.Size = new System.Drawing.Size(520, 367);
            this.radioButtonPanel.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
