/*
 * Revision pairs a revision number with an optional description and builds a display label from
 * both. CbRevisionPicker is a drop-down button that turns each added revision into a checkable
 * sub-button, keeps the current choice and raises SelectedIndexChanged when the choice changes.
 * RevisionPicker puts that button after a label with the project name and re-raises the button's
 * event as its own. The first added revision is selected automatically, and SelectLast picks the
 * newest one through the same path as a click. PartStandardForNode is a read-only holder for an
 * id, a quantity and a name.
 */
using System;
using System.Collections.Generic;

namespace ElnoRa.Data.Alridex
{
    class Revision
    {
        public int RevNum
        {
            get
            {
                return revNum;
            }

           
        }
        public string RevDes
        {
            get
            {
                return revDes;
            }
        }

        
        public string Comment
        {
            get
            {
                return comment;
            }           
        }
        private string comment;

        private string revDes;
        private int revNum = -1;
        public Revision( int revNum,string RevDes)
        {
            this.revNum = revNum;
            this.revDes = RevDes;
            // The label always starts with the number, and the description follows in brackets
            // only when it is non-empty, e.g. 3 and " A " give "3 (A )"; only the description is
            // trimmed.
            comment = revNum.ToString();
            if (!string.IsNullOrEmpty(this.revDes))
            {
                comment += " (" + RevDes.ToString().Trim() + " )";
            }
        }
    }

    class RevisionPicker : DevComponents.DotNetBar.ItemContainer
    {
        public Revision SelectedItem
        {
            get { return pickerRevItem.SelectedItem; }
        }

        public  event EventHandler SelectedIndexChanged;
        private string projectName;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private CbRevisionPicker pickerRevItem;
        public RevisionPicker(string projectName)
        {
            // Only null is rejected; an empty project name is accepted and shown as an empty
            // label.
            if (projectName==null)
            {
                throw new ArgumentNullException("Kann nicht Null sein");
            }
            this.projectName = projectName;
            this.Name = "projectRevName";
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.pickerRevItem = new CbRevisionPicker();
            // The label is added before the picker, so it comes first among the container's
            // sub-items.
            this.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.labelItem1,  pickerRevItem});

            this.ItemSpacing = 10;
            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelItem1.Text = projectName;
            // Selection changes inside the inner picker reach this container's subscribers only
            // through this handler.
            this.pickerRevItem.SelectedIndexChanged += new System.EventHandler(this.pickerRev_SelectedIndexChanged);
        }


       
        public void AddRev(int rev,string comment)
        {
            pickerRevItem.AddRev(rev, comment);
        }

        public  void SelectLast()
        {
            pickerRevItem.SelectLast();
        }

        private void pickerRev_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            OnSelectedIndexChanged();
        }

        protected virtual void OnSelectedIndexChanged()
        {
            // The check avoids invoking the event when no handler is attached.
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new EventArgs());
        }
    }

    class CbRevisionPicker : DevComponents.DotNetBar.ButtonItem

    {

       

        public Revision SelectedItem
        {
            get { return revision; }
        }

        public event EventHandler SelectedIndexChanged;         
        List<Revision> revisionList;
        Revision revision;

        /// <summary>
        /// -1 means no revision has been selected yet; it stays so until the first AddRev.
        /// </summary>
        int selectedIndex = -1;
        DevComponents.DotNetBar.ButtonItem previousSelection;
        public CbRevisionPicker()
        {

            

            this.AutoCollapseOnClick = true;
            AutoExpandOnClick = true;
            revisionList = new List<Revision>();      
        }

        public void AddRev(int rev,string comment)
        {
            DevComponents.DotNetBar.ButtonItem btnItem;int revNumber;
         
            Revision item = new Revision(rev, comment);
            revNumber = item.RevNum;
            // The sub-button's name is the revision number and its text is the full label, so two
            // revisions with the same number get the same name.
            btnItem = new DevComponents.DotNetBar.ButtonItem(revNumber.ToString(), item.Comment);
            // The Revision travels in Tag so the click handler can recover it without a separate
            // lookup.
            btnItem.Tag = item;
            btnItem.Click += new System.EventHandler(this.btnPicker_Click);
            this.SubItems.Add(btnItem);
            revisionList.Add(item);


            // Only the first added revision becomes selected and raises the event; later additions
            // leave the current choice untouched.
            if (revisionList.Count == 1)
            {
                previousSelection = btnItem;
                previousSelection.Checked = true;
                selectedIndex = 0;
                revision = item;
                SetText(item.RevNum);
                this.Tooltip = revision.Comment;
                OnSelectedIndexChanged();
            }
        }
        private void btnPicker_Click(object sender, EventArgs e)
        {

            DevComponents.DotNetBar.ButtonItem btnRev = sender as DevComponents.DotNetBar.ButtonItem;
            if(btnRev!=null)
            {
                Revision rev = btnRev.Tag as Revision;
                if(rev!=null)
                {
                    // Revision does not override Equals, so IndexOf finds the exact instance
                    // stored in AddRev.
                    int position = revisionList.IndexOf(rev);
                    revision = rev;
                    // Clicking the already chosen entry changes no check mark, text or tooltip and
                    // raises no event.
                    if (position != selectedIndex)
                    {
                        selectedIndex = position;
                        if (previousSelection != null)
                        {
                            previousSelection.Checked = false;
                        }
                        previousSelection = btnRev;
                        SetText(rev.RevNum);
                        this.Tooltip = revision.Comment;
                        previousSelection.Checked = true;
                        OnSelectedIndexChanged();
                    }
                }               
            }
        }

        private void SetText(int rev)
        {
            // For example revision 3 shows as "Rev. 3" on the closed button.
            this.Text = string.Format("Rev. {0}", rev);
        }

        protected virtual void OnSelectedIndexChanged()
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, new EventArgs());
        }
        public  void SelectLast()
        {
            if (this.SubItems.Count > 0)
            {
                // The newest entry goes through the click handler, so nothing is raised when it is
                // already selected, and an empty list does nothing.
                btnPicker_Click(this.SubItems[this.SubItems.Count - 1], new EventArgs());
            }
        }
    }

    /// <summary>
    /// All three values are fixed in the constructor and exposed only through getters.
    /// </summary>
    class PartStandardForNode
    {
        public int ID
        {
            get
            {
                return id;
            }
        }
        public int Qty
        {
            get
            {
                return qty;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        int id;
        string name;
        int qty;
        public PartStandardForNode(int id, int qty, string name)
        {
            this.id = id;
            this.qty = qty;
            this.name = name;
        }
    }
}
