using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Base.Properties;
using Jalvavel.Forms.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Base
{
    [DesignTimeVisible(false)]
    public sealed class FormUsersManagement : FormStandard
    {
        private IContainer components;
        private ImageList imageListTree;
        private Node nodeUsers;
        private Node nodeGroups;
        private NodeConnector nodeConnectorUser;
        private ElementStyle elementStyleUser;
        internal UsersManagementModeSelector usersManagementModeSelector;
        private Node nodeTechnical;
        private NodeConnector nodeConnectorGroup;
        private ElementStyle elementStyleGroup;
        private SpDockingExtender dockingExtender;
        private Node nodeHumanResources;
        private Node nodeUnassigned;
        private ImageList imageListPanels;
        private Node nodeEditGroupCompany;
        private NodeConnector nodeConnectorEditGroup;
        private ElementStyle elementStyleEditGroup;
        internal SpTreeView tvUser;
        internal SpTreeView tvGroup;
        private Node nodeGroupCompany;
        private PanelEx pnlEdit;
        private NodeConnector nodeConnectorEditUser;
        private ElementStyle elementStyleEditUser;
        private Node nodeGroupGroups;
        private Node nodeGroupSinglePerson;
        private Node nodeGroupsTemplate;
        private Node nodeEditGroupPresentUsers;
        private Node nodeEditGroupUser;
        private Node nodeEditGroupSinglePerson;
        private Node nodeEditGroupCompanyItem;
        private Node nodeEditUserUser;
        private Node nodeEditUserCompany;
        private Node nodeEditUserCompanyGroup;
        private Node nodeEditUserOtherCompany;
        private Node nodeEditUserOtherCompanyGroup;
        private Node nodeEditUserGroups;
        private Node nodeEditUserGroupsCompany;
        private Node nodeEditUserGroupsCompanyGroup;
        internal DevComponents.DotNetBar.TabStrip tsEdit;
        internal TabItem tiEditUser;
        internal TabItem tiEditGroup;
        internal SpTreeView tvEditGroup;
        internal SpTreeView tvEditUser;
        private DevComponents.AdvTree.ColumnHeader colEditGroupLastName;
        private DevComponents.AdvTree.ColumnHeader colEditGroupFirstName;
        private DevComponents.AdvTree.ColumnHeader colEditGroupService;
        private DevComponents.AdvTree.ColumnHeader colEditUserLastName;
        private DevComponents.AdvTree.ColumnHeader colEditUserFirstName;
        private DevComponents.AdvTree.ColumnHeader colEditUserService;
        private Cell cellEditUserFirstName;
        private Cell cellEditUserService;
        private Cell cellEditGroupFirstName;
        private Cell cellEditGroupService;
        private Cell cellEditGroupCompany1;
        private Cell cellEditGroupCompany2;
        private Cell cellEditUserGroups1;
        private Cell cellEditUserGroups2;
        internal ButtonItem cmGroupListCompanyNode;
        internal ButtonItem cmGroupListGroupNode;
        internal ButtonItem btnGroupListOpenGroup;
        internal ButtonItem btnGroupListAddGroup;
        internal ContextMenuBar cmbGroupList;
        internal Node SpNode;
        internal ButtonItem btnEmployeeListAddEmployee;
        internal ButtonItem btnUserListOpenUser;
        internal ContextMenuBar cmbUserList;
        internal ButtonItem cmEmployeeListSpNode;
        internal ButtonItem cmUserListUserNode;
        private PanelEx pnlGroups;
        private PanelEx pnlUsers;
        private ButtonItem btnShowUsers;
        private ButtonItem btnShowGroups;
        private Bar barEdit;
        internal ButtonItem btnExpand;
        internal ButtonItem btnCollapse;
        internal ButtonItem cmEditUserListUserNode;
        internal ButtonItem btnEditUserListOpenUser;
        internal ButtonItem cmEditUserListCompanyNode;
        internal ButtonItem btnEditUserListDeleteCompany;
        internal ButtonItem cmEditUserListGroupNode;
        internal ButtonItem btnEditUserListOpenGroup;
        internal ButtonItem btnEditUserListDeleteGroup;
        internal ButtonItem cmEditGroupListGroupNode;
        internal ButtonItem btnEditGroupListOpenGroup;
        internal ButtonItem cmEditGroupListUserNode;
        internal ButtonItem btnEditGroupListOpenUser;
        internal ButtonItem btnEditGroupListDeleteUser;
        internal ContextMenuBar cmbEditUserList;
        internal ContextMenuBar cmbEditGroupList;
        internal ButtonItem btnImport;

        public FormUsersManagement()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUsersManagement));
            this.SpNode = new Node();
            this.tvUser = new SpTreeView();
            this.cmbUserList = new ContextMenuBar();
            this.cmEmployeeListSpNode = new ButtonItem();
            this.btnEmployeeListAddEmployee = new ButtonItem();
            this.cmUserListUserNode = new ButtonItem();
            this.btnUserListOpenUser = new ButtonItem();
            this.imageListTree = new ImageList(this.components);
            this.nodeUsers = new Node();
            this.nodeGroups = new Node();
            this.nodeConnectorUser = new NodeConnector();
            this.elementStyleUser = new ElementStyle();
            this.tvGroup = new SpTreeView();
            this.cmbGroupList = new ContextMenuBar();
            this.cmGroupListCompanyNode = new ButtonItem();
            this.btnGroupListAddGroup = new ButtonItem();
            this.cmGroupListGroupNode = new ButtonItem();
            this.btnGroupListOpenGroup = new ButtonItem();
            this.nodeGroupCompany = new Node();
            this.nodeGroupGroups = new Node();
            this.nodeGroupSinglePerson = new Node();
            this.nodeConnectorGroup = new NodeConnector();
            this.elementStyleGroup = new ElementStyle();
            this.nodeTechnical = new Node();
            this.nodeHumanResources = new Node();
            this.nodeUnassigned = new Node();
            this.dockingExtender = new SpDockingExtender();
            this.tvEditGroup = new SpTreeView();
            this.colEditGroupLastName = new DevComponents.AdvTree.ColumnHeader();
            this.colEditGroupFirstName = new DevComponents.AdvTree.ColumnHeader();
            this.colEditGroupService = new DevComponents.AdvTree.ColumnHeader();
            this.nodeEditGroupCompany = new Node();
            this.nodeEditGroupPresentUsers = new Node();
            this.nodeEditGroupUser = new Node();
            this.cellEditGroupFirstName = new Cell();
            this.cellEditGroupService = new Cell();
            this.nodeEditGroupSinglePerson = new Node();
            this.nodeEditGroupCompanyItem = new Node();
            this.cellEditGroupCompany1 = new Cell();
            this.cellEditGroupCompany2 = new Cell();
            this.nodeConnectorEditGroup = new NodeConnector();
            this.elementStyleEditGroup = new ElementStyle();
            this.tsEdit = new DevComponents.DotNetBar.TabStrip();
            this.tiEditGroup = new TabItem(this.components);
            this.tiEditUser = new TabItem(this.components);
            this.tvEditUser = new SpTreeView();
            this.colEditUserLastName = new DevComponents.AdvTree.ColumnHeader();
            this.colEditUserFirstName = new DevComponents.AdvTree.ColumnHeader();
            this.colEditUserService = new DevComponents.AdvTree.ColumnHeader();
            this.nodeEditUserUser = new Node();
            this.cellEditUserFirstName = new Cell();
            this.cellEditUserService = new Cell();
            this.nodeEditUserCompany = new Node();
            this.nodeEditUserCompanyGroup = new Node();
            this.nodeEditUserOtherCompany = new Node();
            this.nodeEditUserOtherCompanyGroup = new Node();
            this.nodeEditUserGroups = new Node();
            this.cellEditUserGroups1 = new Cell();
            this.cellEditUserGroups2 = new Cell();
            this.nodeEditUserGroupsCompany = new Node();
            this.nodeEditUserGroupsCompanyGroup = new Node();
            this.nodeConnectorEditUser = new NodeConnector();
            this.elementStyleEditUser = new ElementStyle();
            this.pnlEdit = new PanelEx();
            this.barEdit = new Bar();
            this.btnExpand = new ButtonItem();
            this.btnCollapse = new ButtonItem();
            this.pnlUsers = new PanelEx();
            this.btnShowUsers = new ButtonItem();
            this.pnlGroups = new PanelEx();
            this.btnShowGroups = new ButtonItem();
            this.cmbEditGroupList = new ContextMenuBar();
            this.cmEditGroupListGroupNode = new ButtonItem();
            this.btnEditGroupListOpenGroup = new ButtonItem();
            this.cmEditGroupListUserNode = new ButtonItem();
            this.btnEditGroupListOpenUser = new ButtonItem();
            this.btnEditGroupListDeleteUser = new ButtonItem();
            this.cmbEditUserList = new ContextMenuBar();
            this.cmEditUserListUserNode = new ButtonItem();
            this.btnEditUserListOpenUser = new ButtonItem();
            this.cmEditUserListCompanyNode = new ButtonItem();
            this.btnEditUserListDeleteCompany = new ButtonItem();
            this.cmEditUserListGroupNode = new ButtonItem();
            this.btnEditUserListOpenGroup = new ButtonItem();
            this.btnEditUserListDeleteGroup = new ButtonItem();
            this.imageListPanels = new ImageList(this.components);
            this.nodeGroupsTemplate = new Node();
            this.usersManagementModeSelector = new UsersManagementModeSelector();
            this.btnImport = new ButtonItem();
            ((ISupportInitialize)(this.tsButtonBar)).BeginInit();
            this.pnlRecherche.SuspendLayout();
            this.pnlPrincipal.SuspendLayout();
            ((ISupportInitialize)(this.errorProviderForm)).BeginInit();
            ((ISupportInitialize)(this.tvUser)).BeginInit();
            ((ISupportInitialize)(this.cmbUserList)).BeginInit();
            ((ISupportInitialize)(this.tvGroup)).BeginInit();
            ((ISupportInitialize)(this.cmbGroupList)).BeginInit();
            ((ISupportInitialize)(this.tvEditGroup)).BeginInit();
            ((ISupportInitialize)(this.tvEditUser)).BeginInit();
            this.pnlEdit.SuspendLayout();
            ((ISupportInitialize)(this.barEdit)).BeginInit();
            this.pnlUsers.SuspendLayout();
            this.pnlGroups.SuspendLayout();
            ((ISupportInitialize)(this.cmbEditGroupList)).BeginInit();
            ((ISupportInitialize)(this.cmbEditUserList)).BeginInit();
            this.SuspendLayout();
            // 
            // tsButtonBar
            // 
            this.tsButtonBar.Size = new Size(881, 43);
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tsButtonBar).StateButton = null;
            // 
            // pnlRecherche
            // 
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlRecherche).StateButton = null;
            this.pnlRecherche.Style.Alignment = StringAlignment.Center;
            this.pnlRecherche.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlRecherche.Style.Border = eBorderType.SingleLine;
            this.pnlRecherche.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlRecherche.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlRecherche.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlRecherche.Style.GradientAngle = 90;
            // 
            // pnlPrincipal
            // 
            this.pnlPrincipal.Controls.Add(this.cmbEditUserList);
            this.pnlPrincipal.Controls.Add(this.cmbEditGroupList);
            this.pnlPrincipal.Controls.Add(this.pnlGroups);
            this.pnlPrincipal.Controls.Add(this.pnlUsers);
            this.pnlPrincipal.Controls.Add(this.cmbUserList);
            this.pnlPrincipal.Controls.Add(this.pnlEdit);
            this.pnlPrincipal.Controls.Add(this.cmbGroupList);
            this.pnlPrincipal.Location = new Point(0, 43);
            this.pnlPrincipal.Size = new Size(881, 295);
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlPrincipal).StateButton = null;
            this.pnlPrincipal.Style.Alignment = StringAlignment.Center;
            this.pnlPrincipal.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlPrincipal.Style.Border = eBorderType.SingleLine;
            this.pnlPrincipal.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlPrincipal.Style.BorderSide = eBorderSide.Left | eBorderSide.Right | eBorderSide.Bottom;
            this.pnlPrincipal.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlPrincipal.Style.GradientAngle = 90;
            // 
            // lblCle0
            // 
            this.lblCle0.BackgroundStyle.CornerType = eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle0).StateButton = null;
            this.lblCle0.Text = "Entreprise";
            // 
            // tsBtnTools
            // 
            this.tsBtnTools.SubItems.AddRange(new BaseItem[] { this.btnShowUsers, this.btnShowGroups, this.usersManagementModeSelector, this.btnImport });
            // 
            // lblCle1
            // 
            this.lblCle1.BackgroundStyle.CornerType = eCornerType.Square;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.lblCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.lblCle1).StateButton = null;
            // 
            // ecCle1
            // 
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle1).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle1).StateButton = null;
            // 
            // dockSiteTop
            // 
            this.dockSiteTop.Size = new Size(881, 0);
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteTop).StateButton = null;
            // 
            // dockSiteBottom
            // 
            this.dockSiteBottom.Location = new Point(0, 338);
            this.dockSiteBottom.Size = new Size(881, 0);
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteBottom).StateButton = null;
            // 
            // dockSiteLeft
            // 
            this.dockSiteLeft.Size = new Size(0, 338);
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteLeft).StateButton = null;
            // 
            // dockSiteRight
            // 
            this.dockSiteRight.Location = new Point(881, 0);
            this.dockSiteRight.Size = new Size(0, 338);
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.dockSiteRight).StateButton = null;
            // 
            // barManager
            // 
            this.barManager.Images = this.imageListPanels;
            // 
            // toolBarDockSiteLeft
            // 
            this.toolBarDockSiteLeft.Size = new Size(0, 338);
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteLeft).StateButton = null;
            // 
            // toolBarDockSiteRight
            // 
            this.toolBarDockSiteRight.Location = new Point(881, 0);
            this.toolBarDockSiteRight.Size = new Size(0, 338);
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteRight).StateButton = null;
            // 
            // toolBarDockSiteTop
            // 
            this.toolBarDockSiteTop.Size = new Size(881, 0);
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteTop).StateButton = null;
            // 
            // toolBarDockSiteBottom
            // 
            this.toolBarDockSiteBottom.Location = new Point(0, 338);
            this.toolBarDockSiteBottom.Size = new Size(881, 0);
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.toolBarDockSiteBottom).StateButton = null;
            // 
            // ecCle0
            // 
            this.ecCle0.Champ = "Nom";
            this.ecCle0.ChampCle = "Id";
            this.ecCle0.ModeRequete = true;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.ecCle0).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.ecCle0).StateButton = null;
            this.ecCle0.Table = "Entreprises";
            //
            // tvUser
            //
            this.tvUser.AccessibleRole = AccessibleRole.Outline;
            this.tvUser.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvUser.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvUser.BackgroundStyle.Class = "TreeBorderKey";
            this.tvUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvUser.ContextMenuBar = this.cmbUserList;
            this.tvUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvUser.DragDropNodeCopyEnabled = false;
            this.tvUser.EnableMassageOverlay = false;
            this.tvUser.EnableWaitAnim = false;
            this.tvUser.ExpandLineColor = Color.Black;
            this.tvUser.ExpandNodeOnDoubleClick = true;
            this.tvUser.ImageList = this.imageListTree;
            this.tvUser.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvUser.Location = new Point(1, 1);
            this.tvUser.Menu = null;
            this.tvUser.MessageOverlay = "";
            this.tvUser.MultiSelect = true;
            this.tvUser.Name = "tvUser";
            this.tvUser.Nodes.AddRange(new Node[] { this.SpNode });
            this.tvUser.NodesConnector = this.nodeConnectorUser;
            this.tvUser.NodeStyle = this.elementStyleUser;
            this.tvUser.PathSeparator = ";";
            this.tvUser.Size = new Size(233, 91);
            this.dockingExtender.GetSpDockProperties(this.tvUser).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tvUser).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tvUser).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tvUser).StateButton = null;
            this.tvUser.Styles.Add(this.elementStyleUser);
            this.tvUser.SuspendExpandChanging = false;
            this.tvUser.TabIndex = 0;
            this.tvUser.Text = "tvUser";
            this.tvUser.UnfocusedSelectedNodeTextcolor = null;
            // 
            // cmbUserList
            // 
            this.cmbUserList.AntiAlias = true;
            this.cmbUserList.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbUserList.Font = new System.Drawing.Font("Calibri", 9F);
            this.cmbUserList.IsMaximized = false;
            this.cmbUserList.Items.AddRange(new BaseItem[] { this.cmEmployeeListSpNode, this.cmUserListUserNode });
            this.cmbUserList.Location = new Point(11, 108);
            this.cmbUserList.Name = "cmbUserList";
            this.cmbUserList.Size = new Size(233, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbUserList).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbUserList).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbUserList).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbUserList).StateButton = null;
            this.cmbUserList.Stretch = true;
            this.cmbUserList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbUserList.TabIndex = 8;
            this.cmbUserList.TabStop = false;
            //
            // cmEmployeeListSpNode
            //
            this.cmEmployeeListSpNode.AutoExpandOnClick = true;
            this.cmEmployeeListSpNode.Name = "cmEmployeeListSpNode";
            this.cmEmployeeListSpNode.SubItems.AddRange(new BaseItem[] { this.btnEmployeeListAddEmployee });
            this.cmEmployeeListSpNode.Text = "ContextMenu de SP";
            //
            // btnEmployeeListAddEmployee
            //
            this.btnEmployeeListAddEmployee.Name = "btnEmployeeListAddEmployee";
            this.btnEmployeeListAddEmployee.Text = "Ajouter un nouvel employé";
            //
            // cmUserListUserNode
            //
            this.cmUserListUserNode.AutoExpandOnClick = true;
            this.cmUserListUserNode.Name = "cmUserListUserNode";
            this.cmUserListUserNode.SubItems.AddRange(new BaseItem[] { this.btnUserListOpenUser });
            this.cmUserListUserNode.Text = "Utilisateur";
            //
            // btnUserListOpenUser
            //
            this.btnUserListOpenUser.Name = "btnUserListOpenUser";
            this.btnUserListOpenUser.Text = "Ouvrir";
            //
            // imageListTree
            //
            this.imageListTree.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListTree.ImageStream")));
            this.imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTree.Images.SetKeyName(0, "folderOpened.png");
            this.imageListTree.Images.SetKeyName(1, "folderClosed.png");
            this.imageListTree.Images.SetKeyName(2, "user.png");
            this.imageListTree.Images.SetKeyName(3, "Company.png");
            //
            // SpNode
            //
            this.SpNode.ContextMenu = this.cmEmployeeListSpNode;
            this.SpNode.Expanded = true;
            this.SpNode.Image = ((Image)(resources.GetObject("SpNode.Image")));
            this.SpNode.Name = "SpNode";
            this.SpNode.Nodes.AddRange(new Node[] { this.nodeUsers, this.nodeGroups });
            //
            // nodeUsers
            //
            this.nodeUsers.ImageIndex = 2;
            this.nodeUsers.Name = "nodeUsers";
            this.nodeUsers.Text = "Utilisateurs";
            //
            // nodeGroups
            //
            this.nodeGroups.Expanded = true;
            this.nodeGroups.ImageIndex = 3;
            this.nodeGroups.Name = "nodeGroups";
            this.nodeGroups.Text = "Groupes";
            //
            // nodeConnectorUser
            //
            this.nodeConnectorUser.LineColor = SystemColors.ControlText;
            //
            // elementStyleUser
            //
            this.elementStyleUser.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleUser.Name = "elementStyleUser";
            this.elementStyleUser.TextColor = SystemColors.ControlText;
            // 
            // tvGroup
            // 
            this.tvGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvGroup.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvGroup.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvGroup.BackgroundStyle.Class = "TreeBorderKey";
            this.tvGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvGroup.ContextMenuBar = this.cmbGroupList;
            this.tvGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvGroup.DragDropNodeCopyEnabled = false;
            this.tvGroup.EnableMassageOverlay = false;
            this.tvGroup.EnableWaitAnim = false;
            this.tvGroup.ExpandLineColor = Color.Black;
            this.tvGroup.ExpandNodeOnDoubleClick = true;
            this.tvGroup.ImageList = this.imageListTree;
            this.tvGroup.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvGroup.Location = new Point(1, 1);
            this.tvGroup.Menu = null;
            this.tvGroup.MessageOverlay = "";
            this.tvGroup.MultiSelect = true;
            this.tvGroup.Name = "tvGroup";
            this.tvGroup.Nodes.AddRange(new Node[] { this.nodeGroupCompany });
            this.tvGroup.NodesConnector = this.nodeConnectorGroup;
            this.tvGroup.NodeStyle = this.elementStyleGroup;
            this.tvGroup.PathSeparator = ";";
            this.tvGroup.Size = new Size(232, 98);
            this.dockingExtender.GetSpDockProperties(this.tvGroup).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tvGroup).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tvGroup).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tvGroup).StateButton = null;
            this.tvGroup.Styles.Add(this.elementStyleGroup);
            this.tvGroup.SuspendExpandChanging = false;
            this.tvGroup.TabIndex = 0;
            this.tvGroup.UnfocusedSelectedNodeTextcolor = null;
            // 
            // cmbGroupList
            // 
            this.cmbGroupList.AntiAlias = true;
            this.cmbGroupList.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbGroupList.Font = new System.Drawing.Font("Calibri", 9F);
            this.cmbGroupList.IsMaximized = false;
            this.cmbGroupList.Items.AddRange(new BaseItem[] { this.cmGroupListCompanyNode, this.cmGroupListGroupNode });
            this.cmbGroupList.Location = new Point(12, 258);
            this.cmbGroupList.Name = "cmbGroupList";
            this.cmbGroupList.Size = new Size(233, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbGroupList).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbGroupList).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbGroupList).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbGroupList).StateButton = null;
            this.cmbGroupList.Stretch = true;
            this.cmbGroupList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbGroupList.TabIndex = 7;
            this.cmbGroupList.TabStop = false;
            // 
            // cmGroupListCompanyNode
            // 
            this.cmGroupListCompanyNode.AutoExpandOnClick = true;
            this.cmGroupListCompanyNode.Name = "cmGroupListCompanyNode";
            this.cmGroupListCompanyNode.SubItems.AddRange(new BaseItem[] { this.btnGroupListAddGroup });
            this.cmGroupListCompanyNode.Text = "Entreprise";
            // 
            // btnGroupListAddGroup
            // 
            this.btnGroupListAddGroup.Name = "btnGroupListAddGroup";
            this.btnGroupListAddGroup.Text = "Ajouter un nouveau groupe";
            // 
            // cmGroupListGroupNode
            // 
            this.cmGroupListGroupNode.AutoExpandOnClick = true;
            this.cmGroupListGroupNode.Name = "cmGroupListGroupNode";
            this.cmGroupListGroupNode.SubItems.AddRange(new BaseItem[] { this.btnGroupListOpenGroup });
            this.cmGroupListGroupNode.Text = "Groupe";
            // 
            // btnGroupListOpenGroup
            // 
            this.btnGroupListOpenGroup.Name = "btnGroupListOpenGroup";
            this.btnGroupListOpenGroup.Text = "Ouvrir";
            // 
            // nodeGroupCompany
            // 
            this.nodeGroupCompany.ContextMenu = this.cmGroupListCompanyNode;
            this.nodeGroupCompany.Expanded = true;
            this.nodeGroupCompany.ImageIndex = 0;
            this.nodeGroupCompany.Name = "Entreprise";
            this.nodeGroupCompany.Nodes.AddRange(new Node[] { this.nodeGroupGroups, this.nodeGroupSinglePerson });
            this.nodeGroupCompany.Text = "Entreprise";
            // 
            // nodeGroupGroups
            // 
            this.nodeGroupGroups.Expanded = true;
            this.nodeGroupGroups.ImageIndex = 1;
            this.nodeGroupGroups.Name = "nodeGroupGroups";
            this.nodeGroupGroups.Text = "Groupes";
            // 
            // nodeGroupSinglePerson
            // 
            this.nodeGroupSinglePerson.Expanded = true;
            this.nodeGroupSinglePerson.ImageIndex = 1;
            this.nodeGroupSinglePerson.Name = "nodeGroupSinglePerson";
            this.nodeGroupSinglePerson.Text = "Personne seule";
            // 
            // nodeConnectorGroup
            // 
            this.nodeConnectorGroup.LineColor = SystemColors.ControlText;
            // 
            // elementStyleGroup
            // 
            this.elementStyleGroup.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleGroup.Name = "elementStyleGroup";
            this.elementStyleGroup.TextColor = SystemColors.ControlText;
            // 
            // nodeTechnical
            // 
            this.nodeTechnical.Expanded = true;
            this.nodeTechnical.ImageIndex = 1;
            this.nodeTechnical.Name = "nodeTechnical";
            this.nodeTechnical.Text = "Technique";
            // 
            // nodeHumanResources
            // 
            this.nodeHumanResources.Expanded = true;
            this.nodeHumanResources.ImageIndex = 1;
            this.nodeHumanResources.Name = "nodeHumanResources";
            this.nodeHumanResources.Text = "Ressources Humaines";
            // 
            // nodeUnassigned
            // 
            this.nodeUnassigned.Expanded = true;
            this.nodeUnassigned.ImageIndex = 1;
            this.nodeUnassigned.Name = "nodeUnassigned";
            this.nodeUnassigned.Text = "Non attribuées";
            // 
            // dockingExtender
            // 
            this.dockingExtender.FormDockingMode = ElnoRa.DockingMode.Standard;
            // 
            // tvEditGroup
            // 
            this.tvEditGroup.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvEditGroup.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvEditGroup.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvEditGroup.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvEditGroup.Columns.Add(this.colEditGroupLastName);
            this.tvEditGroup.Columns.Add(this.colEditGroupFirstName);
            this.tvEditGroup.Columns.Add(this.colEditGroupService);
            this.tvEditGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEditGroup.DoubleClickTogglesNode = false;
            this.tvEditGroup.DragDropEnabled = false;
            this.tvEditGroup.DragDropNodeCopyEnabled = false;
            this.tvEditGroup.EnableMassageOverlay = false;
            this.tvEditGroup.EnableWaitAnim = false;
            this.tvEditGroup.ExpandLineColor = Color.Black;
            this.tvEditGroup.ExpandNodeOnDoubleClick = true;
            this.tvEditGroup.ImageList = this.imageListTree;
            this.tvEditGroup.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvEditGroup.Location = new Point(1, 28);
            this.tvEditGroup.Margin = new System.Windows.Forms.Padding(0);
            this.tvEditGroup.Menu = null;
            this.tvEditGroup.MessageOverlay = "";
            this.tvEditGroup.Name = "tvEditGroup";
            this.tvEditGroup.Nodes.AddRange(new Node[] { this.nodeEditGroupCompany });
            this.tvEditGroup.NodesConnector = this.nodeConnectorEditGroup;
            this.tvEditGroup.NodeStyle = this.elementStyleEditGroup;
            this.tvEditGroup.PathSeparator = ";";
            this.tvEditGroup.Size = new Size(614, 193);
            this.dockingExtender.GetSpDockProperties(this.tvEditGroup).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tvEditGroup).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tvEditGroup).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tvEditGroup).StateButton = null;
            this.tvEditGroup.Styles.Add(this.elementStyleEditGroup);
            this.tvEditGroup.SuspendExpandChanging = false;
            this.tvEditGroup.TabIndex = 4;
            this.tvEditGroup.UnfocusedSelectedNodeTextcolor = null;
            // 
            // colEditGroupLastName
            // 
            this.colEditGroupLastName.Name = "colEditGroupLastName";
            this.colEditGroupLastName.Text = "Nom";
            this.colEditGroupLastName.Width.Absolute = 200;
            // 
            // colEditGroupFirstName
            // 
            this.colEditGroupFirstName.Name = "colEditGroupFirstName";
            this.colEditGroupFirstName.Text = "Prenom";
            this.colEditGroupFirstName.Width.Absolute = 150;
            // 
            // colEditGroupService
            // 
            this.colEditGroupService.Name = "colEditGroupService";
            this.colEditGroupService.Text = "Service";
            this.colEditGroupService.Width.Absolute = 150;
            // 
            // nodeEditGroupCompany
            // 
            this.nodeEditGroupCompany.Expanded = true;
            this.nodeEditGroupCompany.ImageIndex = 0;
            this.nodeEditGroupCompany.Name = "nodeEditGroupCompany";
            this.nodeEditGroupCompany.Nodes.AddRange(new Node[] { this.nodeEditGroupPresentUsers, this.nodeEditGroupSinglePerson });
            this.nodeEditGroupCompany.Text = "Entreprise";
            // 
            // nodeEditGroupPresentUsers
            // 
            this.nodeEditGroupPresentUsers.Expanded = true;
            this.nodeEditGroupPresentUsers.ImageIndex = 1;
            this.nodeEditGroupPresentUsers.Name = "nodeEditGroupPresentUsers";
            this.nodeEditGroupPresentUsers.Nodes.AddRange(new Node[] { this.nodeEditGroupUser });
            this.nodeEditGroupPresentUsers.Text = "Utilisateurs présents";
            // 
            // nodeEditGroupUser
            // 
            this.nodeEditGroupUser.Cells.Add(this.cellEditGroupFirstName);
            this.nodeEditGroupUser.Cells.Add(this.cellEditGroupService);
            this.nodeEditGroupUser.Expanded = true;
            this.nodeEditGroupUser.ImageIndex = 2;
            this.nodeEditGroupUser.Name = "nodeEditGroupUser";
            this.nodeEditGroupUser.Text = "Utilisateurs";
            // 
            // cellEditGroupFirstName
            // 
            this.cellEditGroupFirstName.Name = "cellEditGroupFirstName";
            this.cellEditGroupFirstName.StyleMouseOver = null;
            this.cellEditGroupFirstName.Text = "Prénom";
            // 
            // cellEditGroupService
            // 
            this.cellEditGroupService.Name = "cellEditGroupService";
            this.cellEditGroupService.StyleMouseOver = null;
            this.cellEditGroupService.Text = "Service";
            // 
            // nodeEditGroupSinglePerson
            // 
            this.nodeEditGroupSinglePerson.Expanded = true;
            this.nodeEditGroupSinglePerson.ImageIndex = 1;
            this.nodeEditGroupSinglePerson.Name = "nodeEditGroupSinglePerson";
            this.nodeEditGroupSinglePerson.Nodes.AddRange(new Node[] { this.nodeEditGroupCompanyItem });
            this.nodeEditGroupSinglePerson.Text = "Personne seule";
            // 
            // nodeEditGroupCompanyItem
            // 
            this.nodeEditGroupCompanyItem.Cells.Add(this.cellEditGroupCompany1);
            this.nodeEditGroupCompanyItem.Cells.Add(this.cellEditGroupCompany2);
            this.nodeEditGroupCompanyItem.Expanded = true;
            this.nodeEditGroupCompanyItem.ImageIndex = 3;
            this.nodeEditGroupCompanyItem.Name = "nodeEditGroupCompanyItem";
            this.nodeEditGroupCompanyItem.Text = "Groupes";
            // 
            // cellEditGroupCompany1
            // 
            this.cellEditGroupCompany1.Name = "cellEditGroupCompany1";
            this.cellEditGroupCompany1.StyleMouseOver = null;
            this.cellEditGroupCompany1.Text = "Info 1";
            // 
            // cellEditGroupCompany2
            // 
            this.cellEditGroupCompany2.Name = "cellEditGroupCompany2";
            this.cellEditGroupCompany2.StyleMouseOver = null;
            this.cellEditGroupCompany2.Text = "Info 2";
            // 
            // nodeConnectorEditGroup
            // 
            this.nodeConnectorEditGroup.LineColor = SystemColors.ControlText;
            // 
            // elementStyleEditGroup
            // 
            this.elementStyleEditGroup.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleEditGroup.Name = "elementStyleEditGroup";
            this.elementStyleEditGroup.TextColor = SystemColors.ControlText;
            // 
            // tsEdit
            // 
            this.tsEdit.AutoSelectAttachedControl = true;
            this.tsEdit.CanReorderTabs = true;
            this.tsEdit.CloseButtonVisible = true;
            this.tsEdit.Cursor = Cursors.Default;
            this.tsEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsEdit.ForeColor = Color.Black;
            this.tsEdit.Location = new Point(1, 221);
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.SelectedTab = this.tiEditGroup;
            this.tsEdit.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold);
            this.tsEdit.Size = new Size(614, 23);
            this.dockingExtender.GetSpDockProperties(this.tsEdit).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tsEdit).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tsEdit).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tsEdit).StateButton = null;
            this.tsEdit.Style = DevComponents.DotNetBar.eTabStripStyle.StyleManagerControlled;
            this.tsEdit.TabIndex = 5;
            this.tsEdit.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsEdit.Tabs.Add(this.tiEditGroup);
            this.tsEdit.Tabs.Add(this.tiEditUser);
            this.tsEdit.Text = "tabStrip1";
            this.tsEdit.Visible = false;
            // 
            // tiEditGroup
            // 
            this.tiEditGroup.AttachedControl = this.tvEditGroup;
            this.tiEditGroup.Name = "tiEditGroup";
            this.tiEditGroup.Text = "Groupe";
            // 
            // tiEditUser
            // 
            this.tiEditUser.AttachedControl = this.tvEditUser;
            this.tiEditUser.Name = "tiEditUser";
            this.tiEditUser.Text = "Utilisateur";
            // 
            // tvEditUser
            // 
            this.tvEditUser.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.tvEditUser.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.tvEditUser.BackgroundStyle.BackColor2 = System.Drawing.SystemColors.Window;
            this.tvEditUser.BackgroundStyle.Class = "TreeBorderKey";
            this.tvEditUser.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tvEditUser.Columns.Add(this.colEditUserLastName);
            this.tvEditUser.Columns.Add(this.colEditUserFirstName);
            this.tvEditUser.Columns.Add(this.colEditUserService);
            this.tvEditUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvEditUser.DoubleClickTogglesNode = false;
            this.tvEditUser.DragDropEnabled = false;
            this.tvEditUser.DragDropNodeCopyEnabled = false;
            this.tvEditUser.EnableMassageOverlay = false;
            this.tvEditUser.EnableWaitAnim = false;
            this.tvEditUser.ExpandLineColor = Color.Black;
            this.tvEditUser.ExpandNodeOnDoubleClick = true;
            this.tvEditUser.ImageList = this.imageListTree;
            this.tvEditUser.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.tvEditUser.Location = new Point(1, 28);
            this.tvEditUser.Margin = new System.Windows.Forms.Padding(0);
            this.tvEditUser.Menu = null;
            this.tvEditUser.MessageOverlay = "";
            this.tvEditUser.Name = "tvEditUser";
            this.tvEditUser.Nodes.AddRange(new Node[] { this.nodeEditUserUser, this.nodeEditUserGroups });
            this.tvEditUser.NodesConnector = this.nodeConnectorEditUser;
            this.tvEditUser.NodeStyle = this.elementStyleEditUser;
            this.tvEditUser.PathSeparator = ";";
            this.tvEditUser.Size = new Size(614, 193);
            this.dockingExtender.GetSpDockProperties(this.tvEditUser).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.tvEditUser).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.tvEditUser).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.tvEditUser).StateButton = null;
            this.tvEditUser.Styles.Add(this.elementStyleEditUser);
            this.tvEditUser.SuspendExpandChanging = false;
            this.tvEditUser.TabIndex = 6;
            this.tvEditUser.UnfocusedSelectedNodeTextcolor = null;
            // 
            // colEditUserLastName
            // 
            this.colEditUserLastName.Name = "colEditUserLastName";
            this.colEditUserLastName.Text = "Nom";
            this.colEditUserLastName.Width.Absolute = 200;
            // 
            // colEditUserFirstName
            // 
            this.colEditUserFirstName.Name = "colEditUserFirstName";
            this.colEditUserFirstName.Text = "Prenom";
            this.colEditUserFirstName.Width.Absolute = 150;
            // 
            // colEditUserService
            // 
            this.colEditUserService.Name = "colEditUserService";
            this.colEditUserService.Text = "Service";
            this.colEditUserService.Width.Absolute = 150;
            // 
            // nodeEditUserUser
            // 
            this.nodeEditUserUser.Cells.Add(this.cellEditUserFirstName);
            this.nodeEditUserUser.Cells.Add(this.cellEditUserService);
            this.nodeEditUserUser.Expanded = true;
            this.nodeEditUserUser.ImageIndex = 2;
            this.nodeEditUserUser.Name = "nodeEditUserUser";
            this.nodeEditUserUser.Nodes.AddRange(new Node[] { this.nodeEditUserCompany, this.nodeEditUserOtherCompany });
            this.nodeEditUserUser.Text = "Utilisateurs";
            // 
            // cellEditUserFirstName
            // 
            this.cellEditUserFirstName.Name = "cellEditUserFirstName";
            this.cellEditUserFirstName.StyleMouseOver = null;
            this.cellEditUserFirstName.Text = "Prénom";
            // 
            // cellEditUserService
            // 
            this.cellEditUserService.Name = "cellEditUserService";
            this.cellEditUserService.StyleMouseOver = null;
            this.cellEditUserService.Text = "Service";
            // 
            // nodeEditUserCompany
            // 
            this.nodeEditUserCompany.Expanded = true;
            this.nodeEditUserCompany.ImageIndex = 0;
            this.nodeEditUserCompany.Name = "nodeEditUserCompany";
            this.nodeEditUserCompany.Nodes.AddRange(new Node[] { this.nodeEditUserCompanyGroup });
            this.nodeEditUserCompany.Text = "Entreprise";
            // 
            // nodeEditUserCompanyGroup
            // 
            this.nodeEditUserCompanyGroup.Expanded = true;
            this.nodeEditUserCompanyGroup.Name = "Groupe 1";
            this.nodeEditUserCompanyGroup.Text = "Groupe 1";
            // 
            // nodeEditUserOtherCompany
            // 
            this.nodeEditUserOtherCompany.Expanded = true;
            this.nodeEditUserOtherCompany.ImageIndex = 0;
            this.nodeEditUserOtherCompany.Name = "nodeEditUserOtherCompany";
            this.nodeEditUserOtherCompany.Nodes.AddRange(new Node[] { this.nodeEditUserOtherCompanyGroup });
            this.nodeEditUserOtherCompany.Text = "Autre entreprise";
            // 
            // nodeEditUserOtherCompanyGroup
            // 
            this.nodeEditUserOtherCompanyGroup.Expanded = true;
            this.nodeEditUserOtherCompanyGroup.Name = "Groupe 2";
            this.nodeEditUserOtherCompanyGroup.Text = "Groupe 2";
            // 
            // nodeEditUserGroups
            // 
            this.nodeEditUserGroups.Cells.Add(this.cellEditUserGroups1);
            this.nodeEditUserGroups.Cells.Add(this.cellEditUserGroups2);
            this.nodeEditUserGroups.ImageIndex = 3;
            this.nodeEditUserGroups.Name = "nodeEditUserGroups";
            this.nodeEditUserGroups.Nodes.AddRange(new Node[] { this.nodeEditUserGroupsCompany });
            this.nodeEditUserGroups.Text = "Groupes";
            // 
            // cellEditUserGroups1
            // 
            this.cellEditUserGroups1.Name = "cellEditUserGroups1";
            this.cellEditUserGroups1.StyleMouseOver = null;
            this.cellEditUserGroups1.Text = "Info 3";
            // 
            // cellEditUserGroups2
            // 
            this.cellEditUserGroups2.Name = "cellEditUserGroups2";
            this.cellEditUserGroups2.StyleMouseOver = null;
            this.cellEditUserGroups2.Text = "Info 2";
            // 
            // nodeEditUserGroupsCompany
            // 
            this.nodeEditUserGroupsCompany.Expanded = true;
            this.nodeEditUserGroupsCompany.ImageIndex = 0;
            this.nodeEditUserGroupsCompany.Name = "nodeEditUserGroupsCompany";
            this.nodeEditUserGroupsCompany.Nodes.AddRange(new Node[] { this.nodeEditUserGroupsCompanyGroup });
            this.nodeEditUserGroupsCompany.Text = "Entreprise";
            // 
            // nodeEditUserGroupsCompanyGroup
            // 
            this.nodeEditUserGroupsCompanyGroup.Expanded = true;
            this.nodeEditUserGroupsCompanyGroup.Name = "Groupe 3";
            this.nodeEditUserGroupsCompanyGroup.Text = "Groupe 3";
            // 
            // nodeConnectorEditUser
            // 
            this.nodeConnectorEditUser.LineColor = SystemColors.ControlText;
            // 
            // elementStyleEditUser
            // 
            this.elementStyleEditUser.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleEditUser.Name = "elementStyleEditUser";
            this.elementStyleEditUser.TextColor = SystemColors.ControlText;
            // 
            // pnlEdit
            // 
            this.pnlEdit.CanvasColor = SystemColors.Control;
            this.pnlEdit.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlEdit.Controls.Add(this.tvEditGroup);
            this.pnlEdit.Controls.Add(this.tvEditUser);
            this.pnlEdit.Controls.Add(this.tsEdit);
            this.pnlEdit.Controls.Add(this.barEdit);
            this.pnlEdit.DisabledBackColor = Color.Empty;
            this.pnlEdit.Location = new Point(251, 10);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Padding = new System.Windows.Forms.Padding(1);
            this.pnlEdit.Size = new Size(616, 245);
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).DockSite = System.Windows.Forms.DockStyle.Fill;
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).ShareMode = AutoDocShareMode.Exclusive;
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).StateButton = null;
            this.dockingExtender.GetSpDockProperties(this.pnlEdit).Title = "Édition";
            this.pnlEdit.Style.Alignment = StringAlignment.Center;
            this.pnlEdit.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlEdit.Style.Border = eBorderType.SingleLine;
            this.pnlEdit.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlEdit.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlEdit.Style.GradientAngle = 90;
            this.pnlEdit.TabIndex = 6;
            // 
            // barEdit
            // 
            this.barEdit.AntiAlias = true;
            this.barEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.barEdit.Font = new System.Drawing.Font("Calibri", 9F);
            this.barEdit.IsMaximized = false;
            this.barEdit.Items.AddRange(new BaseItem[] { this.btnExpand, this.btnCollapse });
            this.barEdit.Location = new Point(1, 1);
            this.barEdit.Name = "barEdit";
            this.barEdit.RoundCorners = false;
            this.barEdit.Size = new Size(614, 27);
            this.dockingExtender.GetSpDockProperties(this.barEdit).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.barEdit).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.barEdit).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.barEdit).StateButton = null;
            this.barEdit.Stretch = true;
            this.barEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barEdit.TabIndex = 7;
            this.barEdit.TabStop = false;
            this.barEdit.Text = "Barre d'outils";
            // 
            // btnExpand
            // 
            this.btnExpand.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnExpand.Icon = ((Icon)(resources.GetObject("btnExpand.Icon")));
            this.btnExpand.Name = "btnExpand";
            this.btnExpand.Text = "Développer";
            this.btnExpand.Tooltip = "Développer";
            // 
            // btnCollapse
            // 
            this.btnCollapse.ButtonStyle = eButtonStyle.ImageAndText;
            this.btnCollapse.Icon = ((Icon)(resources.GetObject("btnCollapse.Icon")));
            this.btnCollapse.Name = "btnCollapse";
            this.btnCollapse.Text = "Réduire";
            this.btnCollapse.Tooltip = "Réduire";
            // 
            // pnlUsers
            // 
            this.pnlUsers.CanvasColor = SystemColors.Control;
            this.pnlUsers.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlUsers.Controls.Add(this.tvUser);
            this.pnlUsers.DisabledBackColor = Color.Empty;
            this.pnlUsers.Location = new Point(10, 10);
            this.pnlUsers.Name = "pnlUsers";
            this.pnlUsers.Padding = new System.Windows.Forms.Padding(1);
            this.pnlUsers.Size = new Size(235, 93);
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).ImageIndex = 1;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).Orientation = eOrientation.Vertical;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).ShareMode = AutoDocShareMode.Shared;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).StateButton = this.btnShowUsers;
            this.dockingExtender.GetSpDockProperties(this.pnlUsers).Title = "Utilisateur";
            this.pnlUsers.Style.Alignment = StringAlignment.Center;
            this.pnlUsers.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlUsers.Style.Border = eBorderType.SingleLine;
            this.pnlUsers.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlUsers.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlUsers.Style.GradientAngle = 90;
            this.pnlUsers.TabIndex = 9;
            this.pnlUsers.Text = "Liste des utilisateurs";
            // 
            // btnShowUsers
            // 
            this.btnShowUsers.Category = "Affichage";
            this.btnShowUsers.Checked = true;
            this.btnShowUsers.Icon = ((Icon)(resources.GetObject("btnShowUsers.Icon")));
            this.btnShowUsers.Name = "btnShowUsers";
            this.btnShowUsers.Text = "Afficher";
            // 
            // pnlGroups
            // 
            this.pnlGroups.CanvasColor = SystemColors.Control;
            this.pnlGroups.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.pnlGroups.Controls.Add(this.tvGroup);
            this.pnlGroups.DisabledBackColor = Color.Empty;
            this.pnlGroups.Location = new Point(11, 155);
            this.pnlGroups.Name = "pnlGroups";
            this.pnlGroups.Padding = new System.Windows.Forms.Padding(1);
            this.pnlGroups.Size = new Size(234, 100);
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).DockSite = System.Windows.Forms.DockStyle.Left;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).ImageIndex = 0;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).Order = 1;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).Orientation = eOrientation.Vertical;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).ShareMode = AutoDocShareMode.Shared;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).StateButton = this.btnShowGroups;
            this.dockingExtender.GetSpDockProperties(this.pnlGroups).Title = "Groupe";
            this.pnlGroups.Style.Alignment = StringAlignment.Center;
            this.pnlGroups.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
            this.pnlGroups.Style.Border = eBorderType.SingleLine;
            this.pnlGroups.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
            this.pnlGroups.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
            this.pnlGroups.Style.GradientAngle = 90;
            this.pnlGroups.TabIndex = 10;
            // 
            // btnShowGroups
            // 
            this.btnShowGroups.Category = "Affichage";
            this.btnShowGroups.Checked = true;
            this.btnShowGroups.Icon = ((Icon)(resources.GetObject("btnShowGroups.Icon")));
            this.btnShowGroups.Name = "btnShowGroups";
            this.btnShowGroups.Text = "Afficher";
            // 
            // cmbEditGroupList
            // 
            this.cmbEditGroupList.AntiAlias = true;
            this.cmbEditGroupList.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbEditGroupList.Font = new System.Drawing.Font("Calibri", 9F);
            this.cmbEditGroupList.IsMaximized = false;
            this.cmbEditGroupList.Items.AddRange(new BaseItem[] { this.cmEditGroupListGroupNode, this.cmEditGroupListUserNode });
            this.cmbEditGroupList.Location = new Point(256, 258);
            this.cmbEditGroupList.Name = "cmbEditGroupList";
            this.cmbEditGroupList.Size = new Size(301, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbEditGroupList).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbEditGroupList).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbEditGroupList).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbEditGroupList).StateButton = null;
            this.cmbEditGroupList.Stretch = true;
            this.cmbEditGroupList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbEditGroupList.TabIndex = 11;
            this.cmbEditGroupList.TabStop = false;
            // 
            // cmEditGroupListGroupNode
            // 
            this.cmEditGroupListGroupNode.AutoExpandOnClick = true;
            this.cmEditGroupListGroupNode.Name = "cmEditGroupListGroupNode";
            this.cmEditGroupListGroupNode.SubItems.AddRange(new BaseItem[] { this.btnEditGroupListOpenGroup });
            this.cmEditGroupListGroupNode.Text = "Groupe";
            // 
            // btnEditGroupListOpenGroup
            // 
            this.btnEditGroupListOpenGroup.Name = "btnEditGroupListOpenGroup";
            this.btnEditGroupListOpenGroup.Text = "Ouvrir";
            // 
            // cmEditGroupListUserNode
            // 
            this.cmEditGroupListUserNode.AutoExpandOnClick = true;
            this.cmEditGroupListUserNode.Name = "cmEditGroupListUserNode";
            this.cmEditGroupListUserNode.SubItems.AddRange(new BaseItem[] { this.btnEditGroupListOpenUser, this.btnEditGroupListDeleteUser });
            this.cmEditGroupListUserNode.Text = "Utilisateur";
            // 
            // btnEditGroupListOpenUser
            // 
            this.btnEditGroupListOpenUser.Name = "btnEditGroupListOpenUser";
            this.btnEditGroupListOpenUser.Text = "Ouvrir";
            // 
            // btnEditGroupListDeleteUser
            // 
            this.btnEditGroupListDeleteUser.Name = "btnEditGroupListDeleteUser";
            this.btnEditGroupListDeleteUser.Text = "Supprimer";
            // 
            // cmbEditUserList
            // 
            this.cmbEditUserList.AntiAlias = true;
            this.cmbEditUserList.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.cmbEditUserList.Font = new System.Drawing.Font("Calibri", 9F);
            this.cmbEditUserList.IsMaximized = false;
            this.cmbEditUserList.Items.AddRange(new BaseItem[] { this.cmEditUserListUserNode, this.cmEditUserListCompanyNode, this.cmEditUserListGroupNode });
            this.cmbEditUserList.Location = new Point(564, 258);
            this.cmbEditUserList.Name = "cmbEditUserList";
            this.cmbEditUserList.Size = new Size(303, 27);
            this.dockingExtender.GetSpDockProperties(this.cmbEditUserList).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this.cmbEditUserList).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this.cmbEditUserList).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this.cmbEditUserList).StateButton = null;
            this.cmbEditUserList.Stretch = true;
            this.cmbEditUserList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbEditUserList.TabIndex = 12;
            this.cmbEditUserList.TabStop = false;
            // 
            // cmEditUserListUserNode
            // 
            this.cmEditUserListUserNode.AutoExpandOnClick = true;
            this.cmEditUserListUserNode.Name = "cmEditUserListUserNode";
            this.cmEditUserListUserNode.SubItems.AddRange(new BaseItem[] { this.btnEditUserListOpenUser });
            this.cmEditUserListUserNode.Text = "Utilisateur";
            // 
            // btnEditUserListOpenUser
            // 
            this.btnEditUserListOpenUser.Name = "btnEditUserListOpenUser";
            this.btnEditUserListOpenUser.Text = "Ouvrir";
            // 
            // cmEditUserListCompanyNode
            // 
            this.cmEditUserListCompanyNode.AutoExpandOnClick = true;
            this.cmEditUserListCompanyNode.Name = "cmEditUserListCompanyNode";
            this.cmEditUserListCompanyNode.SubItems.AddRange(new BaseItem[] { this.btnEditUserListDeleteCompany });
            this.cmEditUserListCompanyNode.Text = "Entreprise";
            // 
            // btnEditUserListDeleteCompany
            // 
            this.btnEditUserListDeleteCompany.Name = "btnEditUserListDeleteCompany";
            this.btnEditUserListDeleteCompany.Text = "Supprimer";
            // 
            // cmEditUserListGroupNode
            // 
            this.cmEditUserListGroupNode.AutoExpandOnClick = true;
            this.cmEditUserListGroupNode.Name = "cmEditUserListGroupNode";
            this.cmEditUserListGroupNode.SubItems.AddRange(new BaseItem[] { this.btnEditUserListOpenGroup, this.btnEditUserListDeleteGroup });
            this.cmEditUserListGroupNode.Text = "Groupe";
            // 
            // btnEditUserListOpenGroup
            // 
            this.btnEditUserListOpenGroup.Name = "btnEditUserListOpenGroup";
            this.btnEditUserListOpenGroup.Text = "Ouvrir";
            // 
            // btnEditUserListDeleteGroup
            // 
            this.btnEditUserListDeleteGroup.Name = "btnEditUserListDeleteGroup";
            this.btnEditUserListDeleteGroup.Text = "Supprimer";
            // 
            // imageListPanels
            // 
            this.imageListPanels.ImageStream = ((ImageListStreamer)(resources.GetObject("imageListPanels.ImageStream")));
            this.imageListPanels.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPanels.Images.SetKeyName(0, "groups.png");
            this.imageListPanels.Images.SetKeyName(1, "users.png");
            // 
            // nodeGroupsTemplate
            // 
            this.nodeGroupsTemplate.Expanded = true;
            this.nodeGroupsTemplate.ImageIndex = 1;
            this.nodeGroupsTemplate.Name = "nodeGroupsTemplate";
            this.nodeGroupsTemplate.Text = "Groupes";
            // 
            // usersManagementModeSelector
            // 
            this.usersManagementModeSelector.GlobalItem = false;
            this.usersManagementModeSelector.MultiSelection = false;
            this.usersManagementModeSelector.Name = "usersManagementModeSelector";
            this.usersManagementModeSelector.ReadOnly = false;
            this.usersManagementModeSelector.Text = "usersManagementModeSelector";
            this.usersManagementModeSelector.TitleMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.usersManagementModeSelector.Value = UsersManagementMode.Users;
            // 
            // btnImport
            // 
            this.btnImport.Icon = ((Icon)(resources.GetObject("btnImport.Icon")));
            this.btnImport.Name = "btnImport";
            this.btnImport.Text = "Importer";
            // 
            // FormUsersManagement
            // 
            this.ActiveKey2 = false;
            this.DockingExtender = this.dockingExtender;
            this.HelpId = 144;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.LabelKey1 = "Entreprise";
            this.Name = "FormUsersManagement";
            this.PnlRechercheVisible = PnlRechercheStatus.Visible;
            this.Size = new Size(881, 338);
            this.dockingExtender.GetSpDockProperties(this).ConfigSerializationName = "";
            this.dockingExtender.GetSpDockProperties(this).DockPanel = null;
            this.dockingExtender.GetSpDockProperties(this).ImageIndex = -1;
            this.dockingExtender.GetSpDockProperties(this).StateButton = null;
            this.Titre = "Gestion des utilisateurs";
            this.Controls.SetChildIndex(this.toolBarDockSiteBottom, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteTop, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteRight, 0);
            this.Controls.SetChildIndex(this.toolBarDockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteRight, 0);
            this.Controls.SetChildIndex(this.dockSiteLeft, 0);
            this.Controls.SetChildIndex(this.dockSiteBottom, 0);
            this.Controls.SetChildIndex(this.dockSiteTop, 0);
            this.Controls.SetChildIndex(this.tsButtonBar, 0);
            this.Controls.SetChildIndex(this.pnlRecherche, 0);
            this.Controls.SetChildIndex(this.pnlPrincipal, 0);
            ((ISupportInitialize)(this.tsButtonBar)).EndInit();
            this.pnlRecherche.ResumeLayout(false);
            this.pnlPrincipal.ResumeLayout(false);
            ((ISupportInitialize)(this.errorProviderForm)).EndInit();
            ((ISupportInitialize)(this.tvUser)).EndInit();
            ((ISupportInitialize)(this.cmbUserList)).EndInit();
            ((ISupportInitialize)(this.tvGroup)).EndInit();
            ((ISupportInitialize)(this.cmbGroupList)).EndInit();
            ((ISupportInitialize)(this.tvEditGroup)).EndInit();
            ((ISupportInitialize)(this.tvEditUser)).EndInit();
            this.pnlEdit.ResumeLayout(false);
            ((ISupportInitialize)(this.barEdit)).EndInit();
            this.pnlUsers.ResumeLayout(false);
            this.pnlGroups.ResumeLayout(false);
            ((ISupportInitialize)(this.cmbEditGroupList)).EndInit();
            ((ISupportInitialize)(this.cmbEditUserList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
