/*
 * Fills the submenu of a DotNetBar button with one item per link row read for a company and link
 * type, and turns clicks on those items into events. Callers set CompanyId and BtnExport,
 * subscribe to the events, then call Refresh. The button's Tag decides each item's Tag at load
 * time, and that Tag later decides which event a click raises: Function_Form tags go out through
 * SubItemsClick, RunLinkEventArgs tags through RunLink.
 */
using System;
using DevComponents.DotNetBar;
using NormeLin;
using NormeLin.Base.Link;
using ValvoNia.Base.Enums;
using System.Data.Common;

namespace ElnoRa.Data
{
    public sealed class ButtonExport
    {
        private int companyId;
        private ButtonItem btnExport;
        private RunLinkEventHandler runLink;
        private EventHandler subItemsClick;

        public int CompanyId
        {
            get { return companyId; }
            set { companyId = value; }
        }

        public ButtonItem BtnExport
        {
            get { return btnExport; }
            set { btnExport = value; }
        }
        public event RunLinkEventHandler RunLink
        {
            // Lock-free subscribe: combine with the delegate last read and swap it in only if the
            // field still holds that delegate; if another thread changed it meanwhile,
            // CompareExchange returns the newer value and the loop retries with it.
            add
            {
                RunLinkEventHandler current, previous;
                previous = runLink;
                do
                {
                    current = previous;
                    previous = System.Threading.Interlocked.CompareExchange(ref runLink, current + value, current);
                }
                while (!ReferenceEquals(previous, current));
            }
            // Same retry loop as add; removing a handler that is not subscribed leaves the list as
            // it was.
            remove
            {
                RunLinkEventHandler current, previous;
                previous = runLink;
                do
                {
                    current = previous;
                    previous = System.Threading.Interlocked.CompareExchange(ref runLink, current - value, current);
                }
                while (!ReferenceEquals(previous, current));
            }
        }
        public event EventHandler SubItemsClick
        {
            add
            {
                EventHandler current, previous;
                previous = subItemsClick;
                do
                {
                    current = previous;
                    previous = System.Threading.Interlocked.CompareExchange(ref subItemsClick, current + value, current);
                }
                while (!ReferenceEquals(previous, current));
            }
            remove
            {
                EventHandler current, previous;
                previous = subItemsClick;
                do
                {
                    current = previous;
                    previous = System.Threading.Interlocked.CompareExchange(ref subItemsClick, current - value, current);
                }
                while (!ReferenceEquals(previous, current));
            }
        }

        #region private Methods

        private void LoadLinks(LinkType type)
        {
            string linkName;
            ButtonItem item;
            Function_Form function;
            // Clearing first means a repeated Refresh replaces the menu rather than appending
            // duplicates.
            btnExport.SubItems.Clear();
            DbDataReader reader;
            reader = Link_Factory.drLinkForCompany(companyId, type);
            // The finally closes the reader even if a row fails to convert, before the exception
            // leaves the method.
            using (reader)
            {
                try
                {
                    while (reader.Read())
                    {
                        // Convert.ToInt32 throws on a null-valued or non-numeric id column, ending
                        // the load with only the items built so far.
                        int linkId = Convert.ToInt32(reader[global::ai.cfe(4624)]);
                        linkName = reader[global::ai.cfe(4655)].ToString().Trim();
                        item = new ButtonItem();
                        item.CanCustomize = false;
                        function = btnExport.Tag as Function_Form;
                        if (function != null)
                        {
                            // Each item gets its own Function_Form, built from the button's one
                            // and given this row's link id as its single parameter.
                            Function_Form itemFunction = new Function_Form(function);
                            itemFunction.SetParameterFunction(new object[] { linkId });
                            item.Tag = itemFunction;
                        }
                        else
                        {
                            // Without a Function_Form on the button, the item carries the id and
                            // name for the RunLink event instead.
                            RunLinkEventArgs args = new RunLinkEventArgs(linkId, linkName);
                            item.Tag = args;
                        }
                        item.Text = linkName;
                        btnExport.SubItems.AddRange(new BaseItem[] { item });
                        item.Click += SubItem_Click;
                    }
                }
                finally
                {
                    reader?.Close();
                }
            }
        }

        /// <summary>
        /// A ButtonItem tagged with a Function_Form or an int raises SubItemsClick; one tagged with
        /// RunLinkEventArgs raises RunLink; any other sender or tag is ignored.
        /// </summary>
        private void SubItem_Click(object sender, EventArgs e)
        {
            ButtonItem item = sender as ButtonItem;
            if (item != null)
            {
                if ((item.Tag is Function_Form) || (item.Tag is int))
                {
                    OnSubItemsClick(sender);
                    return;
                }
                if (item.Tag is RunLinkEventArgs)
                {
                    RunLinkEventArgs args;
                    args = item.Tag as RunLinkEventArgs;
                    OnRunLink(args);
                }
            }
        }
        private void OnRunLink(RunLinkEventArgs args) 
        {
            if (runLink != null) 
                runLink(this, args);
        }
        /// <summary>
        /// Here the sender is the clicked item, whereas RunLink sends this ButtonExport.
        /// </summary>
        private void OnSubItemsClick(object sender)
        {
            if (subItemsClick != null)
                subItemsClick(sender, new EventArgs());
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Example: if the button's Tag is a Function_Form whose Function.bCreation is false, the
        /// method returns at once and the old submenu stays, even for a type that would otherwise
        /// throw. Only Connection_Profil and Facade_Panel reload; any other type throws
        /// ArgumentOutOfRangeException before the menu is cleared.
        /// </summary>
        public void Refresh(LinkType type)
        {
            Function_Form f;
            f = btnExport.Tag as Function_Form;
            if (f != null)
            {
                if (f.Function.bCreation == false)
                    return;
            }
            switch (type)
            {
                case LinkType.Connection_Profil:
                case LinkType.Facade_Panel:
                    LoadLinks(type);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

    }
}
