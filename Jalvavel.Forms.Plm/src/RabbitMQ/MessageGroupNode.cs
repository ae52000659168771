/*
 * Tree node wrapping a message-group row. The constructor reads the row's type to pick an icon,
 * or, for other types, an uneditable text label with an extra cell. AncestorsTypes and
 * ChildrenTypes collect the distinct types up the Parent chain and down the subtree, and
 * AreCompatible tests two such sets. A node built with a source item is marked pending, and
 * GetMessageGroupRow2Add hands its row out once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ElnoRa;
using NormeLin.Base.Messagerie;

namespace Jalvavel.Forms.Plm.RabbitMQ
{
	[System.ComponentModel.DesignTimeVisible(false)]
	internal class MessageGroupNode : SpNode
	{
		/// <summary>
		/// Loaded once for the type and shared by every node to look up workstation icons.
		/// </summary>
		private static WorkstationTypeCollection workstationTypes = WorkstationTypeCollection.GetAll();

		/// <summary>
		/// Set only for nodes built with a source item, and cleared by GetMessageGroupRow2Add so
		/// the row is handed out a single time.
		/// </summary>
		private bool isPendingAdd;

		private BaseItem originItem;

		private MessageGroupNode parentGroupNode;

		private readonly MessageGroup_Row underlyingMessageGroup;

		/// <summary>
		/// Gives -1 when the node has no row.
		/// </summary>
		public int MessageGroupId => (UnderlyingMessageGroup != null) ? UnderlyingMessageGroup.MGP_ID.ToInt32(-1) : (-1);

		public MessageGroup_Row UnderlyingMessageGroup => underlyingMessageGroup;

		public MessageTypeEx TypeEx
		{
			get
			{
				MessageGroup_Row messageGroupRow = UnderlyingMessageGroup;
				if (messageGroupRow == null)
				{
					// A node without a row counts as a plain message group.
					return MessageTypeEx.MessageGroupe;
				}
				return (MessageTypeEx)messageGroupRow.MGP_TYP.ToInt32(0);
			}
		}

		public HashSet<MessageTypeEx> AncestorsTypes
		{
			get
			{
				// Walks the Parent chain, not parentGroupNode, and stops at the first parent that
				// is not a MessageGroupNode.
				MessageGroupNode messageGroupNode = this;
				HashSet<MessageTypeEx> hashSet = new HashSet<MessageTypeEx>();
				while (messageGroupNode != null)
				{
					MessageTypeEx typeEx = messageGroupNode.TypeEx;
					if (!hashSet.Contains(typeEx))
					{
						hashSet.Add(typeEx);
					}
					messageGroupNode = messageGroupNode.Parent as MessageGroupNode;
				}
				return hashSet;
			}
		}

		public HashSet<MessageTypeEx> ChildrenTypes
		{
			get
			{
				// Recursive: this node's type plus every type in its subtree of MessageGroupNode
				// children, while other child node kinds are skipped along with their subtrees.
				HashSet<MessageTypeEx> hashSet = new HashSet<MessageTypeEx>();
				hashSet.Add(TypeEx);
				IEnumerator enumerator = base.Nodes.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						if (enumerator.Current is MessageGroupNode messageGroupNode)
						{
							hashSet.UnionWith(messageGroupNode.ChildrenTypes);
						}
					}
				}
				finally
				{
					if (enumerator is IDisposable disposable)
					{
						disposable.Dispose();
					}
				}
				if (!hashSet.Contains(TypeEx))
				{
					hashSet.Add(TypeEx);
				}
				return hashSet;
			}
		}

		public MessageGroupNode(MessageGroup_Row messageGroupRow, BaseItem sourceItem = null, MessageGroupNode parentNode = null)
		{
			underlyingMessageGroup = messageGroupRow;
			// A null row yields MessageGroupe through TypeEx, so the default branch, which reads
			// MGP_NAM, is only reached with a row.
			switch (TypeEx)
			{
			case MessageTypeEx.MessageGroupe:
				base.Image = Jalvavel.Forms.Plm.Properties.Resources.Groupe_Ressources.ToBitmap();
				break;
			case MessageTypeEx.Workstation:
			{
				// The workstation kind comes from MGP_SUB_TYP, and when no matching type is found
				// the node keeps no image.
				WorkstationType byWsType = workstationTypes.GetByWsType((WsType)messageGroupRow.MGP_SUB_TYP.ToEnumType(typeof(WsType), WsType.None));
				if (byWsType != null)
				{
					base.Image = byWsType.Icon32.ToBitmap();
				}
				break;
			}
			case MessageTypeEx.User:
				base.Image = ElnoRa.Data.Properties.Resources.User.ToBitmap();
				break;
			case MessageTypeEx.UserGroup:
				base.Image = Jalvavel.Forms.Plm.Properties.Resources.Employee.ToBitmap();
				break;
			default:
				base.Editable = false;
				base.Text = ((object)UnderlyingMessageGroup.MGP_NAM).ToString();
				base.Cells.Add(new DevComponents.AdvTree.Cell());
				break;
			// Equipment and Machine nodes get neither image nor text here.
			case MessageTypeEx.Equipment:
				break;
			case MessageTypeEx.Machine:
				break;
			}
			parentGroupNode = parentNode;
			originItem = sourceItem;
			if (sourceItem != null)
			{
				isPendingAdd = true;
			}
		}

		/// <summary>
		/// Null or empty ancestry accepts anything. Otherwise both sets must hold exactly one type,
		/// and the ancestry's must be MessageGroupe. Example: {MessageGroupe} with {User} is true,
		/// {MessageGroupe} with {MessageGroupe, User} is false, and any ancestry with empty
		/// descendants is false.
		/// </summary>
		public static bool AreCompatible(HashSet<MessageTypeEx> ancestry, HashSet<MessageTypeEx> descendants)
		{
			if (ancestry != null && ancestry.Count > 0)
			{
				if (descendants != null && descendants.Count > 0)
				{
					if (ancestry.Count == 1 && descendants.Count == 1)
					{
						return ancestry.Contains(MessageTypeEx.MessageGroupe);
					}
					return false;
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the row only on the first call for a node built with a source item, and later
		/// calls and nodes without one get null.
		/// </summary>
		internal MessageGroup_Row GetMessageGroupRow2Add()
		{
			if (originItem != null && isPendingAdd)
			{
				isPendingAdd = false;
				return UnderlyingMessageGroup;
			}
			return null;
		}
	}
}
