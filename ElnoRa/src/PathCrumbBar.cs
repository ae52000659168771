/*
 * Provides a crumb-bar control for picking a folder path by walking a tree of items that load
 * their children mostly on first selection or popup opening. Under a hidden root sit a
 * local-computer node (Desktop, Downloads and each drive) and a network node, whose servers are
 * enumerated on a worker thread and whose shares come from the network share API. Setting
 * SelectedPath splits the text on backslashes and walks down that tree; reading it returns the
 * selected item's path. Clicking a plain part of the bar docks an editable text box over the
 * crumbs, and confirming or leaving that box writes its text back through SelectedPath. Nested
 * helper classes wrap Win32 calls for shell icons, display names, known folders, network resource
 * enumeration and share listing.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base.Extensions;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Makes SelectedPath the default binding property; OnSelectedItemChanged raises
    /// PropertyChanged for both SelectedItem and SelectedPath, so a binding on the path follows
    /// every selection change.
    /// </summary>
    [DefaultBindingProperty(nameof(SelectedPath))]
    public class PathCrumbBar : CrumbBar, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Styles a one-pixel solid square border, builds the hidden root and loads its two
        /// children at once, selects it, and prepares the edit text box without showing it. The
        /// root must be in Items before it can be selected, and SelectedItemChanging is hooked only
        /// after that first selection, so the initial assignment does not go through the handler.
        /// </summary>
        public PathCrumbBar()
        {
            //Bordure
            BackgroundStyle.BorderLeftWidth = 1;
            BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            BackgroundStyle.BorderBottomWidth = 1;
            BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            BackgroundStyle.BorderTopWidth = 1;
            BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            BackgroundStyle.BorderRightWidth = 1;
            BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            // Both border colours get the same value; OpenTextBox copies them to the editor so the
            // two look alike.
            BackgroundStyle.BorderColor = Color.FromArgb(169, 180, 191);
            BackgroundStyle.BorderColor2 = Color.FromArgb(169, 180, 191);
            BackgroundStyle.BackColor = Color.White;
            BackgroundStyle.CornerType = eCornerType.Square;


            Style = (eCrumbBarStyle)4;
            // The root has empty text and an empty Path; LoadItems(false) creates the computer and
            // network children right away, so SetPath can reach m_test.MyComputer and
            // m_test.Network without waiting for a popup.
            m_test = new MainRootItem();
            m_test.LoadItems(false);
            Items.Add(m_test);
            SelectedItem = m_test;
            // The handler loads the subitems of whichever item is about to become selected.
            SelectedItemChanging += PathCrumbBar_SelectedItemChanging;


            // The text box is created once and reused; it is in Controls only while editing, and
            // that membership is the flag every edit method tests.
            m_TextBox = new PathTextBox();
            m_TextBox.Dock = DockStyle.Fill;
            // Enter and focus loss both end editing and commit the typed text.
            m_TextBox.EnterPressed += TextBox_EnterPressed;
            m_TextBox.TextBoxLostFocus += TextBox_LostFocus;

            m_TextBox.TextChanged += TextBox_TextChanged;
            m_TextBox.MandatoryField = false;
            m_TextBox.ShowNewFolderButton = false;

            ContainerControlProcessDialogKey = true;

            // Opening any item's popup first loads that item's subitems, so lists are filled only
            // on demand.
            PopupOpen += PathCrumbBar_PopupOpen;
            // Backslash as separator, the same character SetPath splits on.
            PathSeparator = @"\";
        }

        #endregion

        #region Fields
        private PathTextBox m_TextBox;
        /// <summary>
        /// Hidden root of the tree, and the selection used for empty or unresolvable paths.
        /// </summary>
        private MainRootItem m_test;
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties

        /// <summary>
        /// Chemin sélectionné.
        /// </summary>
        [Browsable(true)]
        [Category("Fabrikam")]
        [Description("Chemin sélectionné.")]
        [DefaultValue("")]
        [Bindable(BindableSupport.Yes)]
        public string SelectedPath
        {
            get
            {
                // Only RootItem selections (folders, drives, servers, shares) carry a path; the
                // hidden root, the computer node and the network node all read as an empty string.
                return SelectedItem is RootItem ? ((RootItem)SelectedItem).Path : string.Empty;
            }
            set
            {
                // Setting goes through SetPath, which changes SelectedItem; PropertyChanged is
                // raised afterwards by OnSelectedItemChanged, not here.
                SetPath(value);
            }
        }

        /// <summary>
        /// The path list is stored on the edit text box; this property only forwards to it.
        /// </summary>
        public PathItemCollection PathList { get => m_TextBox.PathList; set => m_TextBox.PathList = value; }

        #endregion

        #region Methods

        /// <summary>
        /// With no argument, CallerMemberName fills in the name of the calling member.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The base class handles the change first; both properties are then announced, since
        /// SelectedPath is derived from SelectedItem.
        /// </summary>
        protected override void OnSelectedItemChanged(CrumbBarSelectionEventArgs e)
        {
            base.OnSelectedItemChanged(e);
            OnPropertyChanged(nameof(SelectedItem));
            OnPropertyChanged(nameof(SelectedPath));
        }


        protected override void OnItemClick(BaseItem item)
        {

            base.OnItemClick(item);

            // Clicks on tree items, the overflow button or the item view keep their normal crumb
            // behaviour; any other clicked item switches the bar to text editing.
            if (!(item is TestItem))
                if (!(item is CrumbBarOverflowButton))
                    if (!(item is CrumbBarItemView))
                    {
                        OpenTextBox();

                    }


        }




        /// <summary>
        /// Resolves a path string to the deepest item it can reach. Example: "C:\Users\Foo" splits
        /// into "C:", "Users", "Foo"; MyComputer.GetItem("C:") returns the drive item named "C:\",
        /// then each later segment is combined with the current item's Path and, if that folder
        /// exists, the walk moves to its child item. A segment that is missing or fails is skipped
        /// and the walk continues from the same item, so the selection ends at the last folder that
        /// resolved.
        /// </summary>
        private void SetPath(string value)
        {


            // Null, empty and whitespace-only input all reset the selection to the hidden root.
            if (!string.IsNullOrEmpty(value) && !string.IsNullOrWhiteSpace(value))
            {
                value = value.Trim();
                bool isNetwork = false;
                // A UNC path such as \\server\share loses its two leading backslashes, so the
                // first segment becomes the server name and the lookup goes to the network node
                // instead of the drives.
                if (IsUNCPath(value))
                {
                    value = value.Substring(2, value.Length - 2);
                    isNetwork = true;
                }

                // After trimming, the length can only be zero here when stripping a UNC prefix
                // left nothing.
                if (value.Length > 0)
                {
                    string[] @splitted = value.Split('\\');
                    RootItem root = null;
                    // For a network path the server is looked up by name and, if not yet listed,
                    // pinged and added only when it answers; a local path must match one of the
                    // drive items.
                    if (isNetwork)
                        root = m_test.Network.GetItem(splitted[0]);
                    else
                        root = m_test.MyComputer.GetItem(splitted[0]);

                    if (root != null)
                    {
                        if (splitted.Length >= 2)
                            for (int i = 1; i < splitted.Length; i++)
                            {
                                // Empty segments, as from a doubled or trailing backslash, are
                                // ignored.
                                if (!string.IsNullOrWhiteSpace(splitted[i]))
                                {
                                    // An IO or access error on one segment is swallowed so it
                                    // doesn't abort the rest of the walk.
                                    try
                                    {
                                        // For a server item root.Path is "\\server", so combining
                                        // with "share" gives "\\server\share"; for a drive it is
                                        // the root such as "C:\".
                                        if (Directory.Exists(Path.Combine(root.Path, splitted[i])))
                                        {
                                            DirectoryInfo info = new DirectoryInfo(Path.Combine(root.Path, splitted[i]));
                                            if (info.Exists)
                                            {
                                                // GetItem returns the existing child with the same
                                                // upper-cased name, or creates, tags and adds a new
                                                // one.
                                                RootItem subroot = root.GetItem(info);
                                                if (subroot != null)
                                                    root = subroot;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        // Assigning fires SelectedItemChanging, which loads the chosen item's
                        // children, and then OnSelectedItemChanged, which notifies bindings.
                        this.SelectedItem = root;
                        return;
                    }
                    else
                    {
                        SetPathToDefaut();
                        return;
                    }
                }
                else

                {

                    SetPathToDefaut();
                    return;
                }
            }
            else
            {

                SetPathToDefaut();

            }

        }

        /// <summary>
        /// Returns the selection to the hidden root, whose SelectedPath reads as empty.
        /// </summary>
        private void SetPathToDefaut()
        {
            SelectedItem = m_test;
        }

        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            CloseTextbox();
        }

        /// <summary>
        /// Loads the incoming item's children before the selection completes; LoadItems does
        /// nothing once the item has loaded, unless forced.
        /// </summary>
        private void PathCrumbBar_SelectedItemChanging(object sender, CrumbBarSelectionEventArgs e)
        {
            (e.NewSelectedItem as TestItem).LoadItems();
        }

        /// <summary>
        /// After Enter has removed the box, a later focus loss finds it gone from Controls, so
        /// CloseTextbox then does nothing.
        /// </summary>
        private void TextBox_EnterPressed(object sender, EventArgs e)
        {
            CloseTextbox();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Text set while the box is hidden is applied to the selection at once; text typed
            // while it is shown waits for CloseTextbox.
            if (!Controls.Contains(m_TextBox))
                SelectedPath = m_TextBox.Text;
        }



        /// <summary>
        /// Does nothing when the editor is already shown. Otherwise it docks the box over the
        /// crumbs, copies the bar's border colours, fills it with the current path, makes it at
        /// least as tall as the bar and focuses it so typing and Enter go to it.
        /// </summary>
        private void OpenTextBox()
        {


            if (!Controls.Contains(m_TextBox))
            {
                // Adding to Controls before setting Text matters: the TextChanged fired by the
                // next assignments then sees the box as shown and does not reapply the selection.
                Controls.Add(m_TextBox);

                m_TextBox.BackgroundStyle.BorderColor = this.BackgroundStyle.BorderColor;
                m_TextBox.BackgroundStyle.BorderColor2 = this.BackgroundStyle.BorderColor2;
                m_TextBox.Text = SelectedPath;

                Padding = new Padding(0);
                m_TextBox.MinimumSize = new Size(0, Height);
                m_TextBox.Focus();
            }

        }

        /// <summary>
        /// Commits the edited text through SelectedPath before removing the box; text that resolves
        /// to nothing resets the bar to the hidden root instead of keeping the previous selection.
        /// </summary>
        private void CloseTextbox()
        {
            if (Controls.Contains(m_TextBox))
            {

                SelectedPath = m_TextBox.Text;
                Padding = new Padding(0);
                Controls.Remove(m_TextBox);
            }
        }

        #endregion

        #region Private Methods

        void PathCrumbBar_PopupOpen(object sender, EventArgs e)
        {
            // The sender is the item whose popup opens; any other sender is ignored.
            TestItem item = sender as TestItem;
            if (item != null)
                item.LoadItems();
        }

        #endregion

        /// <summary>
        /// Lets Uri classify the string; any string Uri cannot parse, such as a relative path,
        /// counts as not UNC.
        /// </summary>
        private static bool IsUNCPath(string path)
        {
            try
            {
                Uri uri = new Uri(path);
                return uri != null && uri.IsUnc;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shared image size used when LoadImage and the network node resize shell icons.
        /// </summary>
        private static readonly System.Drawing.Size iconSize = new System.Drawing.Size(20, 20);

        /// <summary>
        /// Shows the editor before opening its dialog, so the box is already in Controls and its
        /// text changes are held until CloseTextbox rather than applied immediately.
        /// </summary>
        public void OpenPathTextBoxDialog()
        {
            OpenTextBox();
            m_TextBox.OpenPathTextBoxDialog();
        }

        #region ServerEnum

        /// <summary>
        /// Provides methods for browsing network resources with the Mpr API.
        /// Can be used to obtain a collection of available servers or shares.
        /// </summary>
        public class ServerEnum : System.Collections.IEnumerable
        {
            #region windows API

            /// <summary>
            /// Only the two result codes the enumeration loop tells apart; any other code ends the
            /// loop for that level.
            /// </summary>
            internal enum ErrorNetwork : int
            {
                NO_ERROR = 0,
                ERROR_NO_MORE_ITEMS = 259
            }

            /// <summary>
            /// The ANSI entry points match NetResource, whose string fields marshal as ANSI by
            /// default.
            /// </summary>
            [DllImport("Mpr.dll", EntryPoint = "WNetOpenEnumA")]
            private static extern ServerEnum.ErrorNetwork WNetOpenEnum(
              ServerEnum.ResourceScope dwScope,
              ServerEnum.ResourceType dwType,
              ServerEnum.ResourceUsage dwUsage,
              ServerEnum.NetResource resource,
              out IntPtr hEnum);

            /// <summary>
            /// Called once per successful WNetOpenEnum, after that level's loop ends.
            /// </summary>
            [DllImport("Mpr.dll", EntryPoint = "WNetCloseEnum")]
            private static extern ServerEnum.ErrorNetwork WNetCloseEnum(IntPtr hEnum);

            /// <summary>
            /// Fills lpBuffer with up to lpcCount entries and may update the count and buffer size
            /// through the ref parameters.
            /// </summary>
            [DllImport("Mpr.dll", EntryPoint = "WNetEnumResourceA")]
            private static extern ServerEnum.ErrorNetwork WNetEnumResource(
              IntPtr hEnum,
              ref uint lpcCount,
              IntPtr lpBuffer,
              ref uint lpBufferSize);

            #endregion

            #region structures and enums

            /// <summary>
            /// Defines scope of enumeration for calls to WNetOpenEnum.
            ///=> Connected: currently connected resources,
            ///=> GlobalNet: all shared resources,
            ///=> Remembered: persistent connections,
            ///=> Recent: recently connected resources,
            ///=> Context: similar to Connected,
            /// </summary>
            public enum ResourceScope : int
            {
                /// <summary>
                /// The members after Connected count up by one from it.
                /// </summary>
                Connected = 0x00000001,
                GlobalNet,
                Remembered,
                Recent,
                Context
            }

            /// <summary>
            /// Defines which network resources should be browsed for calls to WNetOpenEnum
            /// </summary>
            public enum ResourceType : int
            {
                Any = 0x00000000,
                Disk = 0x00000001,
                Print = 0x00000002,
                Reserved = 0x00000003
            }

            /// <summary>
            /// Defines behavior for calls to WNetOpenEnum,
            /// used to differ between enumerable and non enumerable resources
            /// </summary>
            public enum ResourceUsage : int
            {
                Connectable = 1,
                Container = 2,
                NoLocalDevice = 4,
                Sibling = 8,
                Attached = 0x00000010,
                /// <summary>
                /// Combines Connectable, Container and Attached; NoLocalDevice and Sibling are left
                /// out.
                /// </summary>
                All = (Connectable | Container | Attached)
            }

            /// <summary>
            /// For calls to WNetOpenEnum, defines the semantic meaning of the unspecified API parameter
            /// </summary>
            public enum ResourceDisplayType : int
            {
                /// <summary>
                /// Numbered from zero in this order and compared with the dwDisplayType value read
                /// from native memory, so the order must stay as it is.
                /// </summary>
                Generic,
                Domain,
                Server,
                Share,
                File,
                Group,
                Network,
                Root,
                ShareAdmin,
                Directory,
                Tree,
                NdsContainer
            }

            /// <summary>
            /// Specifies a network resource that requires a network provider to enumerate the resource,
            /// for use within the NetResource structure.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal class NetResource
            {
                public ServerEnum.ResourceScope dwScope;
                public ServerEnum.ResourceType dwType;
                public ServerEnum.ResourceDisplayType dwDisplayType;
                public ServerEnum.ResourceUsage dwUsage;
                public string lpLocalName;
                public string lpRemoteName;
                public string lpComment;
                public string lpProvider;
            }

            #endregion

            #region properties

            public int Count
            {
                get
                {
                    return m_resources.Count;
                }
            }
            #endregion

            /// <summary>
            /// Remote names gathered by Enumerate in discovery order; a name reported twice is
            /// added twice.
            /// </summary>
            private List<String> m_resources = new List<string>();

            /// <summary>
            /// Initializes a new instance of the ServerEnum class.
            /// </summary>
            /// <remarks>
            /// Calls unmanaged API to obtain a collection of available resources
            /// of the requested display type.
            /// </remarks>
            public ServerEnum(ServerEnum.ResourceScope scope, ServerEnum.ResourceType type, ServerEnum.ResourceUsage usage, ResourceDisplayType displayType, string serverFilter = null)
            {
                // The whole enumeration runs inside the constructor, so construction blocks until
                // the walk ends; ServerItem builds it on a worker thread. The empty NetResource,
                // with no remote name, stands for the top level.
                NetResource resource = new NetResource();
                Enumerate(resource, scope, type, usage, displayType, serverFilter);
            }

            /// <summary>
            /// Depth-first walk: opens an enumeration under the given container, reads one entry
            /// per call, records the remote names whose display type matches, and recurses into
            /// each entry flagged as a container. In a Server search with a filter, only the
            /// container whose remote name equals the filter is descended into.
            /// </summary>
            private void Enumerate(NetResource container, ResourceScope scope, ResourceType type, ResourceUsage usage, ResourceDisplayType displayType, string serverFilter)
            {
                IntPtr hEnum = IntPtr.Zero;
                // Asks for one entry per call, so each successful call leaves a single entry at
                // the start of the buffer.
                uint lpcCount = 1;
                uint lpBufferSize = 16384;

                // Each recursion level allocates its own buffer, freed after the loop whether or
                // not the open succeeded.
                IntPtr pResourceIn = Marshal.AllocHGlobal((int)lpBufferSize);

                ServerEnum.ErrorNetwork result = WNetOpenEnum(scope, type, usage, container, out hEnum);

                if (result == ErrorNetwork.NO_ERROR)
                {
                    do
                    {

                        result = WNetEnumResource(hEnum, ref lpcCount, pResourceIn, ref lpBufferSize);

                        if (result == ErrorNetwork.NO_ERROR)
                        {
                            // PtrToStructure fills the existing container object and netResource
                            // is that same object, so from here the parent's fields describe the
                            // entry just read, and the recursive call receives it as its
                            // container.
                            Marshal.PtrToStructure(pResourceIn, container);
                            NetResource netResource = container;

                            if (netResource.dwDisplayType == displayType)
                                m_resources.Add(netResource.lpRemoteName);

                            if ((netResource.dwUsage & ResourceUsage.Container)
                                == ResourceUsage.Container)
                            {
                                // In a do-while, continue jumps to the condition, which still sees
                                // NO_ERROR, so the loop goes on with the next entry without
                                // descending.
                                if (displayType == ResourceDisplayType.Server && serverFilter != null && serverFilter != netResource.lpRemoteName)
                                    continue;
                                Enumerate(netResource, scope, type, usage, displayType, serverFilter);
                            }
                        }
                        else if (result != ErrorNetwork.ERROR_NO_MORE_ITEMS)
                        {

                            // Any other error leaves the loop; the handle is still closed below.
                            break;
                        }

                    } while (result != ErrorNetwork.ERROR_NO_MORE_ITEMS);

                    WNetCloseEnum(hEnum);
                }

                Marshal.FreeHGlobal(pResourceIn);
            }

            /// <summary>
            /// Yields the collected names as objects; a foreach over string casts each one.
            /// </summary>
            public IEnumerator GetEnumerator()
            {
                return m_resources.GetEnumerator();
            }
        }
        #endregion

        #region Shell

        /// <summary>
        /// This class delivers methods and constants needed to get 
        /// informations about the shell and the system. 
        /// </summary>
        public class Shell
        {
            #region DLLImports

            /// <summary>
            /// Returns a new icon handle drawn from the image list, which the caller must destroy.
            /// </summary>
            [DllImport("comctl32.dll", SetLastError = true)]
            internal static extern IntPtr ImageList_GetIcon(IntPtr html, int i, ILD flags);

            /// <summary>
            /// The string overload takes a file-system path; the IntPtr overload takes a PIDL and
            /// is used together with SHGFI.PIDL. With SYSICONINDEX the return value is the system
            /// image list handle.
            /// </summary>
            [DllImport("shell32.dll")]
            private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI flags);


            /// <summary>
            /// This method retrieves information about different system resources and is used in this case
            /// to fill the SHFILEINFO structure with information.
            /// </summary>
            [DllImport("Shell32.dll")]
            private static extern IntPtr SHGetFileInfo(IntPtr pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, SHGFI flags);

            /// <summary>
            /// The user32 method is used to delete a created icon.
            /// </summary>
            /// <returns>1 if icon was destroyed or 0 </returns>
            [DllImport("User32.dll")]
            public extern static int DestroyIcon(IntPtr hIcon);

            /// <summary>
            /// Used by GetDriveLabel on the PIDL that SHParseDisplayName returns; the name comes
            /// back as a Unicode string.
            /// </summary>
            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            public static extern uint SHGetNameFromIDList(IntPtr pidl, SIGDN sigdnName, out string ppszName);

            [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
            public static extern uint SHParseDisplayName(string pszName, IntPtr zero, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

            /// <summary>
            /// Returns a PIDL for a CSIDL folder that the caller frees with FreeCoTaskMem.
            /// </summary>
            [DllImport("shell32.dll", SetLastError = true)]
            private static extern int SHGetSpecialFolderLocation(uint hwnd, uint nFolder, out IntPtr pidl);

            [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
            private static extern int NetShareEnum(
              StringBuilder ServerName,
              int level,
              ref IntPtr bufPtr,
              uint prefmaxlen,
              ref int entriesread,
              ref int totalentries,
              ref int resumeHandle
            );

            /// <summary>
            /// The GUID is marshalled as a pointer to the GUID; the returned string is CoTaskMem
            /// memory, freed in GetKnownFolderPath.
            /// </summary>
            [DllImport("Shell32.dll")]
            private static extern int SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid rfid, uint dwFlags, IntPtr hToken, out IntPtr pszPath);

            #endregion

            #region Structures and enums

            /// <summary>
            /// Field order and the fixed 260- and 80-character buffers must match the native
            /// structure, because Marshal.SizeOf(fi) is passed as its size.
            /// </summary>
            internal struct SHFILEINFO
            {
                public IntPtr hIcon;
                public int iIcon;
                public uint dwAttributes;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
                public string szTypeName;
            }

            /// <summary>
            /// Values go to SHGetSpecialFolderLocation as the folder id; the items here pass DRIVES
            /// and NETWORK. MYDOCUMENTS has the same value as PERSONAL, so the two are aliases.
            /// </summary>
            public enum CSIDL : uint
            {
                DESKTOP = 0,
                INTERNET = 1,
                PROGRAMS = 2,
                CONTROLS = 3,
                PRINTERS = 4,
                PERSONAL = 5,
                FAVORITES = 6,
                STARTUP = 7,
                RECENT = 8,
                SENDTO = 9,
                BITBUCKET = 10,
                STARTMENU = 11,
                MYDOCUMENTS = 5,
                MYMUSIC = 13,
                MYVIDEO = 14,
                DESKTOPDIRECTORY = 16,
                DRIVES = 17,
                NETWORK = 18,
                NETHOOD = 19,
                FONTS = 20,
                TEMPLATES = 21,
                COMMON_STARTMENU = 22,
                COMMON_PROGRAMS = 23,
                COMMON_STARTUP = 24,
                COMMON_DESKTOPDIRECTORY = 25,
                APPDATA = 26,
                PRINTHOOD = 27,
                LOCAL_APPDATA = 28,
                ALTSTARTUP = 29,
                COMMON_ALTSTARTUP = 30,
                COMMON_FAVORITES = 31,
                INTERNET_CACHE = 32,
                COOKIES = 33,
                HISTORY = 34,
                COMMON_APPDATA = 35,
                WINDOWS = 36,
                SYSTEM = 37,
                PROGRAM_FILES = 38,
                MYPICTURES = 39,
                PROFILE = 40,
                SYSTEMX86 = 41,
                PROGRAM_FILESX86 = 42,
                PROGRAM_FILES_COMMON = 43,
                PROGRAM_FILES_COMMONX86 = 44,
                COMMON_TEMPLATES = 45,
                COMMON_DOCUMENTS = 46,
                COMMON_ADMINTOOLS = 47,
                ADMINTOOLS = 48,
                CONNECTIONS = 49,
                COMMON_MUSIC = 53,
                COMMON_PICTURES = 54,
                COMMON_VIDEO = 55,
                RESOURCES = 56,
                RESOURCES_LOCALIZED = 57,
                COMMON_OEM_LINKS = 58,
                CDBURN_AREA = 59,
                COMPUTERSNEARME = 61,
                FLAG_CREATE = 0x8000,
                FLAG_DONT_VERIFY = 0x4000,
                FLAG_NO_ALIAS = 0x1000,
                FLAG_PER_USER_INIT = 0x0800,
                FOLDER_MASK = 0x00ff,
                PROFILES = 62,
            }

            public enum ILD : uint
            {
                TRANSPARENT = 0x00000001,
            }

            /// <summary>
            /// The Flags value for the Flags member can be a combination of the following values.
            /// </summary>
            [Flags]
            public enum SHGFI : uint
            {
                ///<summary>get icon</summary>
                ICON = 0x000000100,
                ///<summary>get large icon</summary>
                LARGEICON = 0x000000000,
                ///<summary>get small icon</summary>
                SMALLICON = 0x000000001,
                /// <summary>
                /// Required with the IntPtr overload so its first argument is read as a PIDL, as
                /// Extract does. LARGEICON is zero, so it is what applies when SMALLICON is absent.
                /// </summary>
                PIDL = 0x000000008,       // pszPath is a pidl
                ///<summary>get display name</summary>
                DISPLAYNAME = 0x000000200,
                ///<summary>get the index of the icon</summary>
                SYSICONINDEX = 0x000004000,
            }

            /// <summary>
            /// Specifies the desired formatting of the returned name.
            /// </summary>
            public enum SIGDN : uint
            {
                /// <summary>
                /// GetDriveLabel asks for this form, the plain name shown to users rather than a
                /// parsing path.
                /// </summary>
                NORMALDISPLAY = 0,
                PARENTRELATIVEPARSING = 0x80018001,
                DESKTOPABSOLUTEPARSING = 0x80028000,
                PARENTRELATIVEEDITING = 0x80031001,
                DESKTOPABSOLUTEEDITING = 0x8004c000,
                FILESYSPATH = 0x80058000,
                URL = 0x80068000,
                PARENTRELATIVEFORADDRESSBAR = 0x8007c001,
                PARENTRELATIVE = 0x80080001
            }

            /// <summary>
            /// Only Desktop and Downloads are mapped to a GUID in GetKFGuid; passing any other
            /// member to GetPath throws NotImplementedException.
            /// </summary>
            public enum KnownFolder
            {
                AccountPictures,
                AdminTools,
                ApplicationShortcuts,
                CameraRoll,
                CDBurning,
                CommonAdminTools,
                CommonOemLinks,
                CommonPrograms,
                CommonStartMenu,
                CommonStartup,
                CommonTemplates,
                Contacts,
                Cookies,
                Desktop,
                DeviceMetadataStore,
                Documents,
                DocumentsLibrary,
                Downloads,
                Favorites,
                Fonts,
                GameTasks,
                History,
                ImplicitAppShortcuts,
                InternetCache,
                Libraries,
                Links,
                LocalAppData,
                LocalAppDataLow,
                LocalizedResourcesDir,
                Music,
                MusicLibrary,
                NetHood,
                OriginalImages,
                PhotoAlbums,
                PicturesLibrary,
                Pictures,
                Playlists,
                PrintHood,
                Profile,
                ProgramData,
                ProgramFiles,
                ProgramFilesX64,
                ProgramFilesX86,
                ProgramFilesCommon,
                ProgramFilesCommonX64,
                ProgramFilesCommonX86,
                Programs,
                Public,
                PublicDesktop,
                PublicDocuments,
                PublicDownloads,
                PublicGameTasks,
                PublicLibraries,
                PublicMusic,
                PublicPictures,
                PublicRingtones,
                PublicUserTiles,
                PublicVideos,
                QuickLaunch,
                Recent,
                RecordedTVLibrary,
                ResourceDir,
                Ringtones,
                RoamingAppData,
                RoamedTileImages,
                RoamingTiles,
                SampleMusic,
                SamplePictures,
                SamplePlaylists,
                SampleVideos,
                SavedGames,
                SavedSearches,
                Screenshots,
                SearchHistory,
                SearchTemplates,
                SendTo,
                SidebarDefaultParts,
                SidebarParts,
                SkyDrive,
                SkyDriveCameraRoll,
                SkyDriveDocuments,
                SkyDrivePictures,
                StartMenu,
                Startup,
                System,
                SystemX86,
                Templates,
                UserPinned,
                UserProfiles,
                UserProgramFiles,
                UserProgramFilesCommon,
                Videos,
                VideosLibrary,
                Windows,
            }

            /// <summary>
            /// Flags for SHGetKnownFolderPath; GetPath passes DontVerify, so the path is returned
            /// without checking that the folder exists.
            /// </summary>
            [Flags]
            internal enum KFF : uint
            {
                SimpleIDList = 0x00000100,
                NotParentRelative = 0x00000200,
                DefaultPath = 0x00000400,
                Init = 0x00000800,
                NoAlias = 0x00001000,
                DontUnexpand = 0x00002000,
                DontVerify = 0x00004000,
                Create = 0x00008000,
                NoAppcontainerRedirection = 0x00010000,
                AliasOnly = 0x80000000,
            }

            #endregion

            #region Methods

            public static string GetPath(KnownFolder knownFolder)
            {
                return GetKnownFolderPath(knownFolder, KFF.DontVerify, false);
            }

            /// <summary>
            /// Uses the saveIcon cache, so every path sharing a system icon index gets the same
            /// Icon object; the index is discarded.
            /// </summary>
            public static Icon ExtractFromPath(string path)
            {
                int index = -1;
                return ExtractFromPath(path, out index, true);
            }

            /// <summary>
            /// Stores the icons unchanged in the caller's dictionary.
            /// </summary>
            public static int ExtractFromPath(string path, System.Collections.Concurrent.ConcurrentDictionary<int, Icon> list)
            {
                return ExtractFromPath(path, list, icon => icon);
            }

            /// <summary>
            /// Looks up the path's index in the system image list; only the first time an index is
            /// seen is the icon drawn, cloned, converted by func and added to list. The index is
            /// returned even when nothing is added, so callers read the cached value by it.
            /// Example: two folders sharing index 4 cause one conversion; the second call finds key
            /// 4 and just returns 4.
            /// </summary>
            public static int ExtractFromPath<T>(string path, System.Collections.Concurrent.ConcurrentDictionary<int, T> list, Func<Icon, T> func)
            {

                Icon icon;
                T load;

                SHFILEINFO fi = new SHFILEINFO();

                // With SYSICONINDEX, fi.iIcon receives the index into the list whose handle is
                // returned.
                IntPtr hSystemImgList = Shell.SHGetFileInfo(path, (uint)0, ref fi, (uint)Marshal.SizeOf(fi), SHGFI.SYSICONINDEX);

                // A failed call and index 0 both mean no icon is cached; the index is still
                // returned.
                if (hSystemImgList != IntPtr.Zero && fi.iIcon > 0)
                {
                    if (!list.ContainsKey(fi.iIcon))
                    {
                        load = default(T);
                        icon = null;

                        // The native icon is cloned into a managed Icon and its handle destroyed,
                        // so the cached icon no longer depends on that handle.
                        IntPtr hIcon = ImageList_GetIcon(hSystemImgList, fi.iIcon, ILD.TRANSPARENT);
                        icon = (Icon)Icon.FromHandle(hIcon).Clone();
                        DestroyIcon(hIcon);

                        if (icon != null)
                        {
                            load = func(icon);

                        }


                        // If another thread added this index first, TryAdd keeps that entry and
                        // this result is dropped.
                        list.TryAdd(fi.iIcon, load);


                    }

                }

                return fi.iIcon;

            }

            /// <summary>
            /// With saveIcon true the static dic keeps one Icon per index and returns it on later
            /// calls; with false a fresh Icon is built each time and nothing is stored. On failure
            /// or index 0 the icon is null, but index still holds fi.iIcon.
            /// </summary>
            public static Icon ExtractFromPath(string path, out int index, bool saveIcon = false)
            {
                IntPtr hSystemImgList;

                Icon icon;

                SHFILEINFO fi = new SHFILEINFO();
                hSystemImgList = SHGetFileInfo(path, (uint)0, ref fi, (uint)Marshal.SizeOf(fi), SHGFI.SYSICONINDEX);

                index = fi.iIcon;
                icon = null;
                if (hSystemImgList != IntPtr.Zero && fi.iIcon > 0)
                {
                    if (!dic.ContainsKey(fi.iIcon) || !saveIcon)
                    {
                        icon = Icon.FromHandle(ImageList_GetIcon(hSystemImgList, fi.iIcon, ILD.TRANSPARENT));
                        if (saveIcon)
                            dic.Add(fi.iIcon, icon);
                    }
                    else
                    {
                        icon = dic[fi.iIcon];
                    }
                }
                return icon;

            }
            /// <summary>
            /// Static cache keyed by system image-list index, filled only when saveIcon is true.
            /// </summary>
            private static Dictionary<int, Icon> dic = new Dictionary<int, Icon>();

            /// <summary>
            /// This method gets an icon from a shortcutpath (as enum) and 
            /// returns the icon and the name of the shortcut in an Tuple.
            /// </summary>
            /// <param name="csidl">Shortcut to a system folder.</param>
            /// <returns>A Tuple with an Icon and the name of the folder.</returns>
            public static Tuple<Icon, string> Extract(CSIDL csidl)
            {

                // Resolves the CSIDL to a PIDL, asks for its small icon and display name in one
                // SHGetFileInfo call and frees the PIDL; the icon is cloned and its native handle
                // destroyed. Returns null when no icon came back.
                IntPtr hIcon;
                SHFILEINFO fi = new SHFILEINFO();
                // hIcon here receives the PIDL, not an icon, and is freed right after the info
                // call.
                SHGetSpecialFolderLocation((uint)0, (uint)csidl, out hIcon);
                SHGetFileInfo(hIcon, (uint)0, ref fi, (uint)Marshal.SizeOf(fi), SHGFI.ICON | SHGFI.SMALLICON | SHGFI.PIDL | SHGFI.DISPLAYNAME);
                Marshal.FreeCoTaskMem(hIcon);


                if (fi.hIcon == IntPtr.Zero)
                    return null;

                var icon = (Icon)Icon.FromHandle(fi.hIcon).Clone();
                DestroyIcon(fi.hIcon);

                return new Tuple<Icon, string>(icon, fi.szDisplayName);

            }

            /// <summary>
            /// Parses the path into a PIDL and reads its normal display name, returning null if
            /// either step fails. DirectoryItem also passes folder paths, not only drive roots.
            /// </summary>
            public static string GetDriveLabel(string driveNameAsLetterColonBackslash)
            {
                IntPtr id;
                uint n;
                if (SHParseDisplayName(driveNameAsLetterColonBackslash, IntPtr.Zero, out id, 0, out n) == 0)
                {
                    string s;
                    uint hr = SHGetNameFromIDList(id, SIGDN.NORMALDISPLAY, out s);
                    // The PIDL is freed before the result is checked, so it is released whether or
                    // not a name was read.
                    Marshal.FreeCoTaskMem(id);
                    if (hr == 0 && s != null)
                        return s;
                }
                return null;
            }

            /// <summary>
            /// Maps the enum to the GUID that SHGetKnownFolderPath expects.
            /// </summary>
            static Guid GetKFGuid(KnownFolder knownFolder)
            {
                switch (knownFolder)
                {
                    case KnownFolder.Desktop:
                        return new Guid("{B4BFCC3A-DB2C-424C-B029-7FE99A87C641}");
                    case KnownFolder.Downloads:
                        return new Guid("{374DE290-123F-4565-9164-39C4925E467B}");

                    default:
                        throw new NotImplementedException("GetKFGuid()");
                }
            }

            /// <summary>
            /// defaultUser true passes a token of -1, false a null token. A negative HRESULT is
            /// thrown as an ExternalException carrying that code; on success the native string is
            /// copied before its memory is freed.
            /// </summary>
            private static string GetKnownFolderPath(KnownFolder knownFolder, KFF flags, bool defaultUser)
            {
                int result = SHGetKnownFolderPath(GetKFGuid(knownFolder), (uint)flags, defaultUser ? new IntPtr(-1) : IntPtr.Zero, out IntPtr outPath);
                if (result >= 0)
                {
                    string path = Marshal.PtrToStringUni(outPath);
                    Marshal.FreeCoTaskMem(outPath);
                    return path;
                }
                else
                    throw new ExternalException("Unable to retrieve the known folder path. It may not be available on this system.", result);
            }

            #endregion
        }

        #endregion

        #region GetNetShares

        public class GetNetShares
        {
            /// <summary>
            /// Asks the API to allocate as much as needed so one call returns every entry; no
            /// resume loop follows.
            /// </summary>
            private const uint MAX_PREFERRED_LENGTH = 0xFFFFFFFF;
            private const int NET_API_STATUS_SUCCESS = 0;

            internal enum NetError : uint
            {
                NERR_Success = 0,
                NERR_BASE = 2100,
                NERR_UnknownDevDir = (NERR_BASE + 16),
                NERR_DuplicateShare = (NERR_BASE + 18),
                NERR_BufTooSmall = (NERR_BASE + 23)
            }

            /// <summary>
            /// SubItem keeps only entries whose type equals STYPE_DISKTREE exactly, so a disk share
            /// with the special bit set does not match.
            /// </summary>
            internal enum SHARE_TYPE : uint
            {
                STYPE_DISKTREE = 0,
                STYPE_PRINTQ = 1,
                STYPE_DEVICE = 2,
                STYPE_IPC = 3,
                STYPE_SPECIAL = 0x80000000,
            }


            /// <summary>
            /// Unicode layout of a level-1 share entry; its marshalled size is also the stride
            /// between entries in the API buffer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
            public struct SHARE_INFO_1
            {
                public string shi1_netname;
                public uint shi1_type;
                public string shi1_remark;

                public SHARE_INFO_1(string sharename, uint sharetype, string remark)
                {
                    shi1_netname = sharename;
                    shi1_type = sharetype;
                    shi1_remark = remark;
                }
                /// <summary>
                /// The share name is what shows when the struct is displayed as text.
                /// </summary>
                public override string ToString()
                {
                    return shi1_netname;
                }
            }

            [DllImport("Netapi32.dll", SetLastError = true)]
            static extern int NetApiBufferFree(IntPtr Buffer);

            [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
            private static extern int NetShareEnum(
                StringBuilder ServerName,
                int level,
                ref IntPtr bufPtr,
                uint prefmaxlen,
                ref int entriesread,
                ref int totalentries,
                ref int resumeHandle
                );

            /// <summary>
            /// On success copies each entry out of the API buffer, stepping by the struct size,
            /// then frees the buffer. On failure returns one entry named two backslashes plus the
            /// error code, with type 10; since 10 is not STYPE_DISKTREE, SubItem skips it.
            /// </summary>
            public static SHARE_INFO_1[] EnumNetShares(string serverName)
            {
                List<SHARE_INFO_1> list = new List<SHARE_INFO_1>();
                int res, entriesRead = 0, totalEntries = 0, resHandle = 0;
                int structSize = Marshal.SizeOf(typeof(SHARE_INFO_1));
                IntPtr bufPtr = IntPtr.Zero;

                // Level 1 selects SHARE_INFO_1 entries; resHandle starts at zero and is not used
                // again.
                res = NetShareEnum(new StringBuilder(serverName), 1, ref bufPtr, MAX_PREFERRED_LENGTH, ref entriesRead, ref totalEntries, ref resHandle);

                if (res == NET_API_STATUS_SUCCESS)
                {
                    int i;
                    IntPtr pTemp = bufPtr;

                    for (i = 0; i < entriesRead; i++)
                    {
                        SHARE_INFO_1 pResult = (SHARE_INFO_1)Marshal.PtrToStructure(pTemp, typeof(SHARE_INFO_1));
                        list.Add(pResult);
                        pTemp = IntPtr.Add(pTemp, structSize);
                    }
                    // Freed only on success, after PtrToStructure has copied every string into
                    // managed strings.
                    NetApiBufferFree(bufPtr);
                    return list.ToArray();
                }
                list.Add(new SHARE_INFO_1(@"\\" + res.ToString(), (uint)10, string.Empty));
                return list.ToArray();
            }
        }
        #endregion

        #region TestItem
        /// <summary>
        /// Base of every tree item: subitem loading guarded by Loaded, plus icon loading from the
        /// system image list, either inline or on a worker thread.
        /// </summary>
        private abstract class TestItem : CrumbBarItem
        {

            public abstract string Path { get; }
            public bool Loaded { get; set; }
            /// <summary>
            /// Loads once unless force is set. Exceptions from OnLoadItems are swallowed and Loaded
            /// is set anyway, so a failed load is not retried without force.
            /// </summary>
            public void LoadItems(bool force = false)
            {
                if (!Loaded || force)
                {
                    try
                    {
                        OnLoadItems();

                    }
                    catch
                    {

                    }
                    Loaded = true;
                }
            }
            protected abstract void OnLoadItems();

            /// <summary>
            /// Shared by all items: one resized Image per system icon index, so items with the same
            /// shell icon share one bitmap.
            /// </summary>
            private static ConcurrentDictionary<int, Image> _products = new ConcurrentDictionary<int, Image>();


            /// <summary>
            /// Builds the work step and the completion step as delegates and runs them either on a
            /// BackgroundWorker or inline, in the same order and on the same data.
            /// </summary>
            public void LoadImage(bool loadAsynch = false)
            {
                RunWorkerCompletedEventArgs worker_completed;
                Action<Image> imageSetter = (img) => { this.Image = img; };

                DoWorkEventHandler worker_DoWork = delegate (object sender, DoWorkEventArgs e)
                {

                    Image img = null;

                    String path = this.Path;
                    int index = Shell.ExtractFromPath<Image>(path,
                        _products, icon =>
                        {
                            // Each icon is turned into a bitmap and resized to iconSize once,
                            // before caching.
                            return icon.ToBitmap().ResizeImage(iconSize);

                        });
                    // Read back by index, so an image cached for an earlier item is reused; a
                    // missing entry leaves img null.
                    if (_products.ContainsKey(index))
                        img = _products[index];
                    e.Result = img;

                };

                RunWorkerCompletedEventHandler worker_WorkerCompleted = delegate (object sender, RunWorkerCompletedEventArgs e)
                {
                    // When the item belongs to a control, the image is set through Invoke on that
                    // control's thread, which matters when this runs after a worker; otherwise it
                    // is assigned directly.
                    if (((CrumbBarItem)this).ContainerControl != null)
                    {
                        if (((CrumbBarItem)this).ContainerControl is Control)
                        {
                            ((Control)((CrumbBarItem)this).ContainerControl).Invoke(imageSetter, (Image)e.Result);
                        }
                    }
                    else
                    {
                        this.Image = (Image)e.Result;
                    }

                };

                // RootItem.GetItem chooses the asynchronous mode once a parent already has more
                // than 50 children.
                if (loadAsynch)
                {
                    BackgroundWorker worker = new BackgroundWorker();
                    worker.DoWork += worker_DoWork;
                    worker.RunWorkerCompleted += worker_WorkerCompleted;

                    // start the child thread task
                    worker.RunWorkerAsync();
                }
                else
                {
                    // The inline path calls the same delegates with a completion args object built
                    // by hand, so both modes go through one code path.
                    DoWorkEventArgs args = new DoWorkEventArgs(null);
                    worker_DoWork(this, args);
                    worker_completed = new RunWorkerCompletedEventArgs(args.Result, null, false);
                    worker_WorkerCompleted(this, worker_completed);
                }

            }

        }
        #endregion

        #region TestItemMainRoot
        /// <summary>
        /// Hidden top item with empty text and path; loading it adds the computer node and then the
        /// network node.
        /// </summary>
        private class MainRootItem : TestItem
        {
            private ServerItem m_Network;

            private UserItem m_MyComputer;

            public ServerItem Network { get { return m_Network; } }
            public UserItem MyComputer { get { return m_MyComputer; } }
            public override string Path
            {
                get
                {
                    return string.Empty;
                }
            }
            public MainRootItem()
            {
                this.Text = string.Empty;
            }

            /// <summary>
            /// Both children are created here and reached through the Network and MyComputer
            /// properties, which stay null until this has run.
            /// </summary>
            protected override void OnLoadItems()
            {

                m_MyComputer = new UserItem();
                this.SubItems.Add(m_MyComputer);
                m_Network = new ServerItem();
                this.SubItems.Add(m_Network);
            }
        }

        #endregion

        #region DirectoryItem
        /// <summary>
        /// A folder item for a known folder, tagged with its DirectoryInfo and labelled with the
        /// shell's display name.
        /// </summary>
        private class DirectoryItem : RootItem
        {
            public override string Path { get { return this.Tag is DirectoryInfo ? ((DirectoryInfo)Tag).FullName : this.Tag is DriveInfo ? ((DriveInfo)Tag).RootDirectory.FullName : string.Empty; } }

            /// <summary>
            /// GetPath throws for folders that GetKFGuid doesn't map; UserItem passes only Desktop
            /// and Downloads.
            /// </summary>
            public DirectoryItem(Shell.KnownFolder knownFolder)
            {
                DirectoryInfo directory = new DirectoryInfo(Shell.GetPath(knownFolder));
                Text = Shell.GetDriveLabel(directory.FullName);

                this.Tag = directory;
                // Loads its icon inline, so building the item waits for the shell lookup.
                LoadImage();
            }



            /// <summary>
            /// Lists direct subfolders and adds each through GetItem, which returns existing
            /// children instead of adding them again; a listing error silently stops the load.
            /// </summary>
            protected override void OnLoadItems()
            {
                DirectoryInfo root = null;
                if (this.Tag is DriveInfo)
                    root = ((DriveInfo)Tag).RootDirectory;
                else if (this.Tag is DirectoryInfo)
                    root = (DirectoryInfo)Tag;
                else
                    throw new InvalidOperationException();

                if (root != null)
                    try
                    {
                        DirectoryInfo[] infos = root.GetDirectories();
                        DirectoryInfo info;
                        for (int i = 0; i < infos.Length; i++)
                        {
                            info = infos[i];
                            this.GetItem(info);
                        }
                    }
                    catch
                    {
                    }

            }
        }
        #endregion

        #region RootItem
        /// <summary>
        /// Folder or drive item: Tag holds a DirectoryInfo or DriveInfo, and children are found by
        /// their upper-cased name.
        /// </summary>
        private class RootItem : TestItem
        {

            /// <summary>
            /// Gives the folder's full name or the drive's root directory; any other Tag type gives
            /// an empty string.
            /// </summary>
            public override string Path { get { return this.Tag is DirectoryInfo ? ((DirectoryInfo)Tag).FullName : this.Tag is DriveInfo ? ((DriveInfo)Tag).RootDirectory.FullName : string.Empty; } }

            public RootItem()
            {

            }

            /// <summary>
            /// A Tag of any other type throws, which LoadItems swallows, so such an item gets no
            /// children.
            /// </summary>
            protected override void OnLoadItems()
            {
                DirectoryInfo root = null;
                if (this.Tag is DriveInfo)
                    root = ((DriveInfo)Tag).RootDirectory;
                else if (this.Tag is DirectoryInfo)
                    root = (DirectoryInfo)Tag;
                else
                    throw new InvalidOperationException();

                if (root != null)
                    try
                    {
                        DirectoryInfo[] infos = root.GetDirectories();
                        DirectoryInfo info;
                        for (int i = 0; i < infos.Length; i++)
                        {
                            info = infos[i];
                            this.GetItem(info);
                        }
                    }
                    catch
                    {
                    }

            }

            /// <summary>
            /// Finds the child whose Name equals the folder's trimmed, upper-cased name, so lookups
            /// ignore case; otherwise creates one, tags it, names it that way and adds it. Example:
            /// a folder named "Docs " is stored with Name "DOCS" and Text "Docs ". If several
            /// children share a name, the last match wins.
            /// </summary>
            public RootItem GetItem(DirectoryInfo directoryInfo)
            {
                if (directoryInfo == null)
                    throw new ArgumentNullException("directoryInfo");
                RootItem item = null;
                string uper = directoryInfo.Name.Trim().ToUpperInvariant();
                // Every subitem must be a RootItem; the foreach cast throws otherwise.
                foreach (RootItem rootItem in SubItems)
                {
                    if (rootItem.Name == uper)
                    {
                        item = rootItem;
                    }
                }

                if (item == null)
                {
                    item = new RootItem();

                    item.Tag = directoryInfo;
                    item.Name = uper;
                    item.Text = directoryInfo.Name;

                    // Counted before adding: in a folder with 60 subfolders the first 51 icons
                    // load inline and the remaining 9 on worker threads.
                    item.LoadImage(this.SubItems.Count > 50);

                    this.SubItems.Add(item);
                }
                return item;
            }
        }
        #endregion

        #region UserItem
        /// <summary>
        /// Computer item: its children are the Desktop and Downloads folders followed by one item
        /// per drive.
        /// </summary>
        private class UserItem : TestItem
        {
            private DirectoryItem myDocuments;

            private DirectoryItem MyDesktop;



            public override string Path
            {
                get
                {
                    return string.Empty;
                }
            }

            /// <summary>
            /// Takes its text and a 16 by 16 icon from the shell's drives folder, then loads
            /// children at once, so they exist before SetPath looks up drives.
            /// </summary>
            public UserItem()
            {
                var t = Shell.Extract(Shell.CSIDL.DRIVES);
                Text = t.Item2;

                this.Image = new Bitmap(t.Item1.ToBitmap(), new Size(16, 16));
                LoadItems();

            }

            protected override void OnLoadItems()
            {
                MyDesktop = new DirectoryItem(Shell.KnownFolder.Desktop);

                DriveInfo[] drives;



                this.SubItems.Add(MyDesktop);
                // myDocuments holds the Downloads folder.
                myDocuments = new DirectoryItem(Shell.KnownFolder.Downloads);
                this.SubItems.Add(myDocuments);

                drives = DriveInfo.GetDrives();


                for (int i = 0; i < drives.Length; i++)
                {
                    DriveInfo info = drives[i];
                    // A drive whose item, label or icon fails to build is left out; the other
                    // drives are still added.
                    try
                    {
                        RootItem item = new RootItem();
                        item.Tag = info;
                        item.Text = Shell.GetDriveLabel(info.RootDirectory.FullName);
                        item.LoadImage();
                        this.SubItems.Add(item);
                    }
                    catch
                    {
                    }
                }

            }

            /// <summary>
            /// Matches a first path segment such as "c:" by appending a backslash and upper-casing
            /// it, then comparing with each drive's name, such as "C:\". Desktop and Downloads are
            /// never matched, because their Tag is a DirectoryInfo. Returns null when no drive
            /// matches, which makes SetPath fall back to the root.
            /// </summary>
            public RootItem GetItem(string driveName)
            {
                driveName = (driveName + @"\").Trim().ToUpperInvariant();

                foreach (RootItem item in SubItems)
                {
                    if (item.Tag is DriveInfo && driveName == ((DriveInfo)item.Tag).Name.Trim().ToUpperInvariant())
                        return item;
                }
                return null;
            }
        }
        #endregion

        #region ServerItem
        /// <summary>
        /// Network item: servers are listed on a worker thread the first time its popup opens, with
        /// a disabled "loading" placeholder shown meanwhile.
        /// </summary>
        private class ServerItem : TestItem
        {

            public override string Path
            {
                get
                {
                    return string.Empty;
                }
            }


            /// <summary>
            /// Set on the first popup opening so the server enumeration runs only once per item.
            /// </summary>
            private bool isEnum = false;




            private BackgroundWorker worker;
            private SubItem loadingItem;


            public ServerItem()
            {


                Tuple<Icon, string> t = Shell.Extract(Shell.CSIDL.NETWORK);
                this.Image = t.Item1.ToBitmap().ResizeImage(iconSize);
                Text = t.Item2;
                // Marked as loaded so LoadItems never calls the empty OnLoadItems; children come
                // only from the worker or from SetPath lookups.
                Loaded = true;


                // One worker per item, started at most once because isEnum is set.
                this.worker = new BackgroundWorker();
                this.worker.DoWork += worker_DoWork;
                this.worker.RunWorkerCompleted += worker_RunWorkerCompleted;
                this.loadingItem = new SubItem("loading");
                this.loadingItem.Enabled = false;
                this.SubItems.Add(this.loadingItem);


            }


            /// <summary>
            /// BackgroundWorker raises this on the thread that started it, here the one that opened
            /// the popup, so subitems can be changed here.
            /// </summary>
            void worker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e)
            {
                ServerEnum enu = (ServerEnum)e.Result;


                LoadItems(enu);
            }

            /// <summary>
            /// Walks the whole network for disk resources of server display type, which can take
            /// long; only the result object crosses back to the completion handler.
            /// </summary>
            void worker_DoWork(Object sender, DoWorkEventArgs e)
            {
                ServerEnum enu = new ServerEnum(
                                          ServerEnum.ResourceScope.GlobalNet,
                                          ServerEnum.ResourceType.Disk,
                                          ServerEnum.ResourceUsage.All,
                                          ServerEnum.ResourceDisplayType.Server
                                          );
                e.Result = enu;

            }




            /// <summary>
            /// Removes the placeholder, adds each server found without pinging it, closes the popup
            /// if nothing is left, and recomputes the open menu's size and layout so new entries
            /// appear. Example: the remote name "\\HOST" becomes "HOST"; a server added earlier
            /// through SetPath is matched by name and not added twice.
            /// </summary>
            private void LoadItems(ServerEnum server)
            {


                this.loadingItem.Cursor = Cursors.Arrow;
                this.SubItems.Remove(this.loadingItem);

                foreach (string x in server)
                {
                    this.GetItem(x.Substring(2, x.Length - 2), true);
                }
                if (this.SubItems.Count == 0)
                {
                    this.ClosePopup();
                }

                if (this.PopupControl != null && this.PopupControl is MenuPanel)
                {
                    MenuPanel menu = (MenuPanel)this.PopupControl;
                    menu.RecalcSize();
                    menu.RecalcLayout();


                    menu.Refresh();


                }
                this.Refresh();
            }

            protected override void OnLoadItems()
            {

            }
            /// <summary>
            /// On the first opening this sets the wait cursor, moves the placeholder to the end
            /// when servers were already added, for instance through SetPath, and starts the
            /// worker. Later openings just show the current list.
            /// </summary>
            protected override void OnPopupOpen(PopupOpenEventArgs e)
            {


                if (!isEnum)
                {
                    this.loadingItem.Cursor = Cursors.WaitCursor;
                    isEnum = true;

                    if (this.SubItems.Count > 1)
                    {
                        this.SubItems.Remove(loadingItem);
                        this.SubItems.Insert(this.SubItems.Count, loadingItem);
                    }
                    this.worker.RunWorkerAsync();
                }


                base.OnPopupOpen(e);
            }

            /// <summary>
            /// Matches on trimmed text, ignoring case. Otherwise creates a SubItem and adds it only
            /// when forceExist is set or a ping succeeds, returning null if not; the new item is
            /// built, icon included, before the ping decides.
            /// </summary>
            public SubItem GetItem(string serverName, bool forceExist = false)
            {

                serverName = serverName.Trim();
                SubItem item = null;
                foreach (SubItem serverItem in SubItems)
                {
                    if (serverItem.Text.Trim().ToUpperInvariant() == serverName.ToUpperInvariant())
                        item = serverItem;
                }

                if (item == null)
                {
                    item = new SubItem(serverName);

                    if (forceExist || item.Exist())
                        this.SubItems.Add(item);
                    else
                        return null;

                }
                return item;
            }



        }
        #endregion

        #region NetworkItem
        /// <summary>
        /// Server item under the network node; Path is two backslashes plus the server name, and
        /// Tag holds the name as a string.
        /// </summary>
        private class SubItem : RootItem
        {
            public override string Path
            {
                get
                {
                    return "\\\\" + serverName;
                }
            }
            private string serverName;
            public string ServerName { get { return serverName; } }
            public SubItem(string serverName)
            {
                // Null, empty and whitespace names are all rejected.
                if (string.IsNullOrWhiteSpace(serverName))
                    throw new ArgumentNullException("serverName");

                this.serverName = serverName;
                this.Tag = serverName;
                this.Text = serverName;

                // The icon is looked up for the UNC path \\name given by Path.
                LoadImage();

            }



            /// <summary>
            /// For a normal server, lists shares through NetShareEnum and adds a RootItem for each
            /// disk share whose UNC folder exists. For the one fixed text compared here, the shares
            /// come instead from the network resource walk, taking entries of share display type.
            /// </summary>
            protected override void OnLoadItems()
            {
                if (this.Text != "Favoris réseau")
                {
                    GetNetShares.SHARE_INFO_1[] shares = GetNetShares.EnumNetShares(this.Text);
                    for (int i = 0; i < shares.Length; i++)
                    {
                        GetNetShares.SHARE_INFO_1 info = shares[i];
                        if (info.shi1_type != (uint)GetNetShares.SHARE_TYPE.STYPE_DISKTREE)
                            continue;
                        // Builds \\server\share from the item text and share name; Exists checks
                        // the network once per share and returns false for missing or inaccessible
                        // shares, which are left out.
                        DirectoryInfo directoryInfo = new DirectoryInfo(@"\\" + Text + "\\" + info.shi1_netname);
                        if (directoryInfo.Exists)
                        {
                            RootItem item = new RootItem();

                            item.Tag = directoryInfo;
                            // Named upper-cased the way RootItem.GetItem looks children up, so
                            // SetPath later finds these items instead of adding duplicates.
                            item.Name = directoryInfo.Name.Trim().ToUpperInvariant();
                            item.Text = info.shi1_netname;

                            item.LoadImage();

                            this.SubItems.Add(item);
                        }
                    }
                }
                else
                {
                    ServerEnum enu = new ServerEnum(
                                           ServerEnum.ResourceScope.GlobalNet,
                                           ServerEnum.ResourceType.Disk,
                                           ServerEnum.ResourceUsage.All,
                                           ServerEnum.ResourceDisplayType.Share,
                                           this.Text
                                           );

                    foreach (string name in enu)
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(name ?? "");
                        if (directoryInfo.Exists)
                        {
                            RootItem item = new RootItem();

                            item.Tag = directoryInfo;
                            item.Name = directoryInfo.Name.Trim().ToUpperInvariant();
                            // Here Text is the full remote name, whereas the share-list branch
                            // shows only the share name.
                            item.Text = name;

                            item.LoadImage();

                            this.SubItems.Add(item);
                        }
                    }
                }



            }

            /// <summary>
            /// Sends one ping to the server name and returns true only on a Success reply. A
            /// PingException, such as when the name cannot be resolved, gives false, other
            /// exceptions propagate, and the Ping is disposed in every case.
            /// </summary>
            public bool Exist()
            {
                bool exist = false;
                Ping ping = null;
                try
                {

                    ping = new Ping();


                    exist = ping.Send(serverName).Status == IPStatus.Success;
                }
                catch (PingException)
                {
                }
                finally
                {
                    if (ping != null)
                        ping.Dispose();
                }

                return exist;
            }

        }
        #endregion
    }
}
