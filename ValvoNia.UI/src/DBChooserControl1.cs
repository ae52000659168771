using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace ValvoNia.UI
{
	[DebuggerDisplay("{ServerName}, Local = {IsLocal}, VerOK = {IsVersionAllowed}")]
	internal class ServerInstance : IComparable<ServerInstance>
	{
		private string serverName;

		private bool isLocal;

		private bool isVersionAllowed;

		internal string ServerName
		{
			get
			{
				return this.serverName;
			}
			set
			{
				this.serverName = value;
			}
		}

		internal bool IsLocal
		{
			get
			{
				return this.isLocal;
			}
			set
			{
				this.isLocal = value;
			}
		}

		internal bool IsVersionAllowed
		{
			get
			{
				return this.isVersionAllowed;
			}
			set
			{
				this.isVersionAllowed = value;
			}
		}

		public int CompareTo(ServerInstance other)
		{
			return string.Compare(this.ServerName, other.ServerName, StringComparison.CurrentCultureIgnoreCase);
		}
	}

	internal class ServerList : KeyedCollection<string, ServerInstance>
	{
		protected override string GetKeyForItem(ServerInstance item)
		{
			return item.ServerName;
		}

		internal void Sort()
		{
			List<ServerInstance> items = base.Items as List<ServerInstance>;
			if (items != null)
			{
				items.Sort();
			}
		}
	}

	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[DebuggerNonUserCode]
	internal class DBChooserControl1
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal DBChooserControl1()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager(t.ja(6942), typeof(DBChooserControl).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static Point bgWorker_TrayLocation
		{
			get
			{
				object @object = ResourceManager.GetObject(t.ja(7031), resourceCulture);
				return (Point)@object;
			}
		}
	}
}
