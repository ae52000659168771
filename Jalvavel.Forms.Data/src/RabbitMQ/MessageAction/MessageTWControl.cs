/*
 * Shows a list of chat-style messages and lets the user copy selected ones. SetExchanges clears
 * the tree and adds one node per message, with an image cell and a text cell. The image cell gets
 * an issuer icon for other people's messages and, when Args is set, a type badge drawn in its
 * bottom-right corner. Own and other messages get two shared static styles whose opposite 70-pixel
 * side padding pushes them to opposite sides. Pressing Ctrl+C gathers the text of the selected
 * nodes onto the clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;
using Jalvavel.Forms.Data.Properties;
using Jalvavel.RabbitMQ.Helper;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace Jalvavel.Forms.Data.RabbitMQ.MessageAction
{
    public class MessageTWControl : SpUserControl
    {
        private IContainer components;
        private NodeConnector nodeConnector;
        private ColumnHeader columnImage;
        private ColumnHeader columnMessage;
        private ImageList imageList;
        internal AdvTree tvMessage;
        private ElementStyle elementStyleSelected;

        public MessageTWControl()
        {
            InitializeComponent();
            // Removed again in Dispose, so the handler never outlives the control.
            tvMessage.KeyDown += new KeyEventHandler(TvMessage_KeyDown);
        }

        /// <summary>
        /// Rebuilds the whole list on each call; a null list just leaves it empty.
        /// </summary>
        internal void SetExchanges(MessageActionControl.CurrentUserItem currentUser, List<MessageContent> messageContents)
        {
            tvMessage.Nodes.Clear();
            if (messageContents != null) {
                foreach (MessageContent message in messageContents) {
                    // A message counts as the user's own only when id, type and name all match;
                    // the name comparison is case-sensitive.
                    bool isOwnMessage = currentUser.Id == message.IssuerId && currentUser.Type == message.IssuerType && currentUser.Name.Equals(message.Issuer);
                    Node node = new Node {
                        Editable = false,
                        ImageAlignment = eCellPartAlignment.NearTop
                    };
                    tvMessage.Nodes.Add(node);
                    // Cleared so the image cell is added first and the text cell second, matching
                    // the image and message columns.
                    node.Cells.Clear();
                    Cell imageCell = new Cell {
                        Editable = false,
                        ImageAlignment = eCellPartAlignment.NearTop
                    };
                    // Own messages get no issuer icon, so SetMessageType may have to create a
                    // blank canvas for their badge.
                    if (!isOwnMessage) {
                        SetIssuerImage(message, imageCell);
                    }
                    if (!string.IsNullOrEmpty(message.Args)) {
                        // Args holds the numeric value of the message type; text that is not an
                        // integer makes int.Parse throw and ends the loop early, leaving the nodes
                        // added so far.
                        MessageType messageType = (MessageType)int.Parse(message.Args);
                        SetMessageType(imageCell, messageType);
                    }
                    node.Cells.Add(imageCell);
                    Cell textCell = new Cell(FormatMessage(message, isOwnMessage));
                    if (isOwnMessage) {
                        textCell.StyleNormal = ownMessageStyle;
                    } else {
                        textCell.StyleNormal = otherMessageStyle;
                    }
                    textCell.Editable = false;
                    node.Cells.Add(textCell);
                }
            }
            NodeCollection nodes = tvMessage.Nodes;
            // Scrolls to the newest message only once there are more than three nodes.
            if (nodes != null && nodes.Count > 3) {
                tvMessage.Nodes[tvMessage.Nodes.Count - 1].EnsureVisible(eEnsureVisibleOption.Bottom);
            }
        }

        private void TvMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (!base.DesignMode) {
                // Only the exact Ctrl+C combination is handled; other modifiers change KeyData and
                // are ignored.
                if (sender is AdvTree && e.KeyData == (Keys.C | Keys.Control)) {
                    NodeCollection selectedNodes = tvMessage.SelectedNodes;
                    if (selectedNodes != null && selectedNodes.Count > 0) {
                        StringBuilder text = new StringBuilder();
                        // Walks all nodes rather than SelectedNodes, so the copied text follows
                        // list order, not selection order.
                        foreach (Node node in tvMessage.Nodes) {
                            if (node.IsSelected) {
                                CellCollection cells = node.Cells;
                                if (cells != null && cells.Count > 0) {
                                    bool isFirst = true;
                                    foreach (Cell cell in node.Cells) {
                                        if (!string.IsNullOrWhiteSpace(cell.Text)) {
                                            text.Append(cell.Text);
                                            // The separator goes after each non-blank cell except
                                            // the first; with texts "a" and "b" the result is "a"
                                            // then "b" and the separator. The image cell normally
                                            // has no text and is skipped.
                                            if (!isFirst) {
                                                text.Append(global::ck.bhx(53783));
                                            }
                                            isFirst = false;
                                        }
                                    }
                                    text.AppendLine().AppendLine();
                                }
                            }
                        }
                        // Trim drops the blank lines left after the last message.
                        Clipboard.SetText(text.ToString().Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Application and User issuers get their own icons, and every other issuer type falls back
        /// to the default icon.
        /// </summary>
        private static void SetIssuerImage(MessageContent message, Cell cell)
        {
            MessageTypeEx issuerType = message.IssuerType;
            if (issuerType == MessageTypeEx.Application) {
                cell.Images.Image = Properties.Resources.Function_Icon_24.ToBitmap();
            } else if (issuerType == MessageTypeEx.User) {
                cell.Images.Image = Properties.Resources.Function_Icon_77.ToBitmap();
            } else {
                cell.Images.Image = Properties.Resources.spIcon.ToBitmap();
            }
        }

        /// <summary>
        /// Commentary and any unlisted value share the last badge and tooltip.
        /// </summary>
        public virtual void SetMessageType(Cell cellImage, MessageType messageType)
        {
            Bitmap badge;
            switch (messageType) {
            case MessageType.Debug:
                badge = ResourceMessagerie.Alarms.ToBitmap();
                cellImage.Tooltip = Traduction.TradWord(global::ck.bhx(57236));
                break;
            case MessageType.Information:
                badge = ResourceMessagerie.Messages.ToBitmap();
                cellImage.Tooltip = Traduction.TradWord(global::ck.bhx(55834));
                break;
            case MessageType.Commentary:
            default:
                badge = ResourceMessagerie.Informations.ToBitmap();
                cellImage.Tooltip = Traduction.TradWord(global::ck.bhx(55842));
                break;
            }
            // The pixel at (1,1) is taken as the background colour and made transparent.
            Color transparentColor = badge.GetPixel(1, 1);
            badge.MakeTransparent(transparentColor);
            // With no issuer icon there is nothing to draw on, so a blank bitmap the size of the
            // default icon is used.
            if (cellImage.Images.Image == null) {
                cellImage.Images.Image = new Bitmap(Properties.Resources.spIcon.Width, Properties.Resources.spIcon.Height);
            }
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(cellImage.Images.Image);
            // Badge side is half the larger image dimension, rounded up, plus one: a 24×24 image
            // gives (24+2)/2 = 13, drawn at (11,11).
            int size = Math.Max((cellImage.Images.Image.Width + 2) / 2, (cellImage.Images.Image.Height + 2) / 2);
            // Draws onto the cell's bitmap in place; that bitmap comes from Icon.ToBitmap or new
            // Bitmap, so the shared icon is left untouched.
            graphics.DrawImage(badge, new RectangleF(cellImage.Images.Image.Width - size, cellImage.Images.Image.Height - size, size, size));
            graphics.Dispose();
            badge.Dispose();
        }

        /// <summary>
        /// Both branches produce the same text: the issuer and stamp line, an empty line, then the
        /// message body.
        /// </summary>
        private string FormatMessage(MessageContent message, bool isOwnMessage)
        {
            StringBuilder text = new StringBuilder();
            if (isOwnMessage) {
                text.AppendFormat(global::ck.bhx(55873), message.Issuer, message.Stamp).AppendLine().AppendLine().AppendFormat(global::ck.bhx(55933), message.Message);
            } else {
                text.AppendFormat(global::ck.bhx(55873), message.Issuer, message.Stamp).AppendLine().AppendLine().AppendFormat(global::ck.bhx(55933), message.Message);
            }
            return text.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true. C# removes the handler added in the
            // constructor because delegates with the same target and method compare equal.
            tvMessage.KeyDown -= new KeyEventHandler(TvMessage_KeyDown);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Two columns with hidden headers: a fixed 35-pixel image column and a message column that
        /// stretches to fill. MultiSelect lets Ctrl+C copy several messages.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MessageTWControl));
            tvMessage = new AdvTree();
            columnImage = new ColumnHeader();
            columnMessage = new ColumnHeader();
            nodeConnector = new NodeConnector();
            elementStyleSelected = new ElementStyle();
            imageList = new ImageList(components);
            ((ISupportInitialize)tvMessage).BeginInit();
            base.SuspendLayout();
            tvMessage.AccessibleRole = AccessibleRole.Outline;
            tvMessage.AllowDrop = false;
            tvMessage.AllowExternalDrop = false;
            tvMessage.BackColor = SystemColors.Window;
            tvMessage.BackgroundStyle.Class = global::ck.bhx(55951);
            tvMessage.BackgroundStyle.CornerType = eCornerType.Square;
            tvMessage.CellEdit = true;
            tvMessage.Columns.Add(columnImage);
            tvMessage.Columns.Add(columnMessage);
            tvMessage.ColumnsVisible = false;
            tvMessage.Dock = DockStyle.Fill;
            tvMessage.DoubleClickTogglesNode = false;
            tvMessage.DragDropEnabled = false;
            tvMessage.DragDropNodeCopyEnabled = false;
            tvMessage.DropAsChildOffset = 0;
            tvMessage.ExpandWidth = 0;
            tvMessage.GridColumnLines = false;
            tvMessage.LicenseKey = global::ck.bhx(55998);
            tvMessage.Location = new Point(0, 0);
            tvMessage.MultiSelect = true;
            tvMessage.Name = global::ck.bhx(55721);
            tvMessage.NodesConnector = nodeConnector;
            tvMessage.NodeSpacing = 7;
            tvMessage.NodeStyleSelected = elementStyleSelected;
            tvMessage.PathSeparator = global::ck.bhx(55746);
            tvMessage.SelectionBoxStyle = eSelectionStyle.HighlightCells;
            tvMessage.Size = new Size(342, 247);
            tvMessage.Styles.Add(elementStyleSelected);
            tvMessage.TabIndex = 0;
            columnImage.Editable = false;
            columnImage.MinimumWidth = 30;
            columnImage.Name = global::ck.bhx(55956);
            columnImage.Width.Absolute = 35;
            columnMessage.MinimumWidth = 30;
            columnMessage.Name = global::ck.bhx(55979);
            columnMessage.StretchToFill = true;
            columnMessage.Width.Absolute = 150;
            nodeConnector.LineColor = SystemColors.ControlText;
            elementStyleSelected.BackColor = Color.FromArgb(255, 255, 255);
            elementStyleSelected.BackColor2 = Color.FromArgb(210, 224, 252);
            elementStyleSelected.BackColorGradientAngle = 90;
            elementStyleSelected.BorderBottom = eStyleBorderType.Solid;
            elementStyleSelected.BorderBottomWidth = 1;
            elementStyleSelected.BorderColor = Color.DarkGray;
            elementStyleSelected.BorderLeft = eStyleBorderType.Solid;
            elementStyleSelected.BorderLeftWidth = 1;
            elementStyleSelected.BorderRight = eStyleBorderType.Solid;
            elementStyleSelected.BorderRightWidth = 1;
            elementStyleSelected.BorderTop = eStyleBorderType.Solid;
            elementStyleSelected.BorderTopWidth = 1;
            elementStyleSelected.CornerDiameter = 4;
            elementStyleSelected.CornerType = eCornerType.Square;
            elementStyleSelected.Description = global::ck.bhx(55744);
            elementStyleSelected.Name = global::ck.bhx(55514);
            elementStyleSelected.PaddingBottom = 1;
            elementStyleSelected.PaddingLeft = 1;
            elementStyleSelected.PaddingRight = 1;
            elementStyleSelected.PaddingTop = 1;
            elementStyleSelected.TextColor = Color.FromArgb(69, 84, 115);
            imageList.ImageStream = (ImageListStreamer)resources.GetObject(global::ck.bhx(56043));
            imageList.TransparentColor = Color.Transparent;
            imageList.Images.SetKeyName(0, global::ck.bhx(55611));
            imageList.Images.SetKeyName(1, global::ck.bhx(55600));
            imageList.Images.SetKeyName(2, global::ck.bhx(55639));
            base.Controls.Add(tvMessage);
            base.Name = global::ck.bhx(55672);
            base.Size = new Size(342, 247);
            ((ISupportInitialize)tvMessage).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Static, so every instance shares it. The 70-pixel right padding keeps other people's
        /// messages to the left, and the square top-left corner marks the sender side.
        /// </summary>
        private static ElementStyle otherMessageStyle = new ElementStyle {
            BackColor = Color.FromArgb(221, 230, 247),
            BackColor2 = Color.FromArgb(138, 168, 228),
            BackColorGradientAngle = 90,
            Border = eStyleBorderType.Solid,
            BorderColor = Color.DarkGray,
            BorderWidth = 1,
            CornerDiameter = 5,
            CornerType = eCornerType.Rounded,
            CornerTypeTopLeft = eCornerType.Square,
            Name = global::ck.bhx(58896),
            Padding = 2,
            PaddingRight = 70,
            TextColor = Color.Black,
            WordWrap = true
        };

        /// <summary>
        /// Mirrors otherMessageStyle: the 70-pixel left padding pushes the user's own messages to
        /// the right, with a square bottom-right corner.
        /// </summary>
        private static ElementStyle ownMessageStyle = new ElementStyle {
            Border = eStyleBorderType.Solid,
            BorderColor = Color.Black,
            BorderWidth = 1,
            CornerDiameter = 5,
            CornerType = eCornerType.Rounded,
            CornerTypeBottomRight = eCornerType.Square,
            Name = global::ck.bhx(58938),
            Padding = 2,
            PaddingLeft = 70,
            WordWrap = true,
            TextColor = Color.Black
        };
    }
}
