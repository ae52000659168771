/*
 * Builds a drop-down of link entries under a toolbar button and sends clicks on them to one of two
 * events. Refresh fills the sub-items from Link_Factory for the current company and link type,
 * unless the button's Function_Form tag is not in creation mode. Each sub-item's tag is either a
 * new Function_Form built from the button's tag with the link id as its parameter, or a
 * RunLinkEventArgs. SubItem_Click picks SubItemsClick or RunLink from that tag. CompanyId and
 * BtnImport must be set before Refresh is called.
 */
using NormeLin.Base.Link;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;

namespace ElnoRa.Data
{
	public sealed class ButtonImport
	{
		private int companyId;

		private ButtonItem btnImport;

		public int CompanyId
		{
			get
			{
				return this.companyId;
			}
			set
			{
				this.companyId = value;
			}
		}

		public ButtonItem BtnImport
		{
			get
			{
				return this.btnImport;
			}
			set
			{
				this.btnImport = value;
			}
		}

		public ButtonImport()
		{
		}

		private void FillSubItems(LinkType type)
		{
			// Clearing first makes a repeated Refresh replace the entries instead of appending to
			// them.
			this.btnImport.SubItems.Clear();
			Tuple<int, string>[] linkForType = Link_Factory.GetLinkForType(this.companyId, type);
			for (int i = 0; i < linkForType.Length; i++)
			{
				Tuple<int, string> tuple = linkForType[i];
				int item = tuple.Item1;
				string str = tuple.Item2;
				ButtonItem buttonItem = new ButtonItem()
				{
					Text = str,
					CanCustomize = false
				};
				// The button's own tag decides, for each entry, which event a click on it will
				// raise.
				Function_Form tag = this.btnImport.Tag as Function_Form;
				if (tag == null)
				{
					buttonItem.Tag = new RunLinkEventArgs(item, str);
				}
				else
				{
					Function_Form function_Form = new Function_Form(tag);
					function_Form.SetParameterFunction(new object[] { item });
					buttonItem.Tag = function_Form;
				}
				this.btnImport.SubItems.AddRange(new BaseItem[] { buttonItem });
				buttonItem.Click += new EventHandler(this.SubItem_Click);
			}
		}

		private void SubItem_Click(object sender, EventArgs e)
		{
			ButtonItem buttonItem = sender as ButtonItem;
			if (buttonItem != null)
			{
				// The sender, not its tag, is passed on, so SubItemsClick handlers read the tag
				// from the clicked item themselves.
				if (buttonItem.Tag is Function_Form || buttonItem.Tag is int)
				{
					this.OnSubItemsClick(sender);
					return;
				}
				if (buttonItem.Tag is RunLinkEventArgs)
				{
					RunLinkEventArgs tag = buttonItem.Tag as RunLinkEventArgs;
					this.OnRunLink(tag);
				}
			}
		}

		private void OnRunLink(RunLinkEventArgs args)
		{
			if (this.RunLink != null)
			{
				this.RunLink(this, args);
			}
		}

		private void OnSubItemsClick(object sender)
		{
			if (this.SubItemsClick != null)
			{
				this.SubItemsClick(sender, new EventArgs());
			}
		}

		public void Refresh(LinkType type = LinkType.Any)
		{
			Function_Form function_Form = this.btnImport.Tag as Function_Form;
			// A button form that is not in creation mode keeps its current entries untouched.
			if (function_Form != null && !function_Form.Function.bCreation)
			{
				return;
			}
			// Each named LinkType is passed through; any other value, such as an integer cast to
			// the enum, throws.
			switch (type)
			{
				case LinkType.Any:
				case LinkType.Function:
				case LinkType.Document:
				case LinkType.Report:
				case LinkType.Template:
				case LinkType.Mail:
				case LinkType.Chart:
				case LinkType.Module:
				{
					this.FillSubItems(type);
					return;
				}
				default:
				{
					throw new ArgumentOutOfRangeException();
				}
			}
		}

		public event RunLinkEventHandler RunLink;

		public event EventHandler SubItemsClick;
	}
}
