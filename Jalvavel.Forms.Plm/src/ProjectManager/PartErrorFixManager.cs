/*
 * Backs a dialog that lists the part errors found for a level and a set of ids, and lets the user
 * tick which ones to fix. Load builds the PartErrorTable and binds it to the form. When OK is
 * clicked and the form validates, the chosen fix actions are gathered from that table into
 * Options. Callers read Options only after the dialog closes with OK, because it stays null until
 * then.
 */
using System;
using ValvoNia.Base.Exceptions;
using Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction;
using ValvoNia.Cn;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Log = ValvoNia.UI.Log;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    /// <summary>
    /// The form's controls are reached through Form, and the event wiring is done by overriding the
    /// base manager's hooks.
    /// </summary>
    public sealed class PartErrorFixManager : FormBaseDialogManager<PartErrorFix>
    {
        private int[] ids;
        /// <summary>
        /// -1 marks that no level has been given; the constructor rejects that value.
        /// </summary>
        private Level level = (Level)(-1);
        private FixErrorPartActionOptions options;
        public FixErrorPartActionOptions Options { get { return options; } }
        
        private PartErrorTable partErrorTable;
        
        /// <summary>
        /// Throws until Load has run, since the table is only built there.
        /// </summary>
        public bool FixAvailable
        {
            get 
            {
                if (this.partErrorTable != null) return this.partErrorTable.FixAvailable;
                else throw new InvalidOperationException("PartErrorTable is null");
            }
        }

        public PartErrorFixManager(Level level, int[] ids)
            : base()
        {            
            // Level is a value type, so -1 stands in for a missing level and is rejected the same
            // way as a null ids array.
            if (level == (Level)(-1)) throw new ArgumentNullException("level");
            if (ids == null) throw new ArgumentNullException("ids");

            this.level = level;
            this.ids = ids;
        }
        
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOk.Click += new EventHandler(btnOk_Click);
            this.Form.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PartErrorFix_KeyDown);
            this.Form.btnCancel.Click += new EventHandler(btnCancel_Click);
            
        }
        
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing a freshly created delegate detaches the earlier handler because delegates
            // compare equal by target and method.
            this.Form.btnOk.Click -= new EventHandler(btnOk_Click);
            this.Form.btnCancel.Click -= new EventHandler(btnCancel_Click);
            this.Form.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.PartErrorFix_KeyDown);
        }
        
        public override void Load()
        {
            base.Load();

            // Each call to Load rebuilds the table, which drops any ticks made on an earlier one.
            this.partErrorTable = PartErrorTable.Load(this.level, this.ids);

            this.Form.bsPartErrorTable.DataSource = this.partErrorTable;
        }
        
        protected override void Trad()
        {
            base.Trad();

            this.Form.Text = Traduction.TradWord(this.Form.Text);
        }


        /// <summary>
        /// Escape goes through the Cancel button's click so that it gets the same logging and
        /// DialogResult as a real click.
        /// </summary>
        void PartErrorFix_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Form.btnCancel.RaiseClick();
            }
        }

        void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOk);

            // If validation fails, the dialog stays open and Options is left unchanged.
            if (this.Form.Validate())
            {
                if (this.partErrorTable != null)
                {
                    // A new options object is made on each OK, so earlier choices are not carried
                    // over.
                    this.options = new FixErrorPartActionOptions();

                    var actions = this.partErrorTable.GetFix();
                    for (int i = 0; i < actions.Length; i++)
                    {
                        var action = actions[i];
                        this.Options.Actions.Add(action);
                    }    
                }
                else throw new InvalidOperationException("PartErrorTable is null");
                
                // Setting DialogResult closes a modal WinForms dialog, so this runs only after
                // Options is filled.
                this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnCancel);

            this.Form.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
