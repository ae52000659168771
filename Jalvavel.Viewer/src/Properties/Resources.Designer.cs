namespace Jalvavel.Viewer.Properties
{
    /// <summary>
    /// The texts of this assembly (Resources.resx): log lines and exception messages of the file
    /// loaders and the options dialog. Their wording did not come with the commit; each is empty.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Viewer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CCam_3DConversionFailed_Exception
        {
            get { return ResourceManager.GetString("CCam_3DConversionFailed_Exception", resourceCulture); }
        }

        internal static string CCam_Name
        {
            get { return ResourceManager.GetString("CCam_Name", resourceCulture); }
        }

        internal static string CONST_LWRD000000
        {
            get { return ResourceManager.GetString("CONST_LWRD000000", resourceCulture); }
        }

        internal static string CONST_LWRD000002
        {
            get { return ResourceManager.GetString("CONST_LWRD000002", resourceCulture); }
        }

        internal static string CONST_LWRD000003
        {
            get { return ResourceManager.GetString("CONST_LWRD000003", resourceCulture); }
        }

        internal static string CONST_LWRD000004
        {
            get { return ResourceManager.GetString("CONST_LWRD000004", resourceCulture); }
        }

        internal static string CadType_CAM_LoadAndGet3D
        {
            get { return ResourceManager.GetString("CadType_CAM_LoadAndGet3D", resourceCulture); }
        }

        internal static string CadType_Dwg_LoadAndGet3D
        {
            get { return ResourceManager.GetString("CadType_Dwg_LoadAndGet3D", resourceCulture); }
        }

        internal static string CadType_Dxf_LoadAndGet3D
        {
            get { return ResourceManager.GetString("CadType_Dxf_LoadAndGet3D", resourceCulture); }
        }

        internal static string CadType_Dxf_Name
        {
            get { return ResourceManager.GetString("CadType_Dxf_Name", resourceCulture); }
        }

        internal static string CadType_Step_LoadAndGet3D
        {
            get { return ResourceManager.GetString("CadType_Step_LoadAndGet3D", resourceCulture); }
        }

        internal static string CadType_Step_Name
        {
            get { return ResourceManager.GetString("CadType_Step_Name", resourceCulture); }
        }

        internal static string FileType_NotSuppported_Exception
        {
            get { return ResourceManager.GetString("FileType_NotSuppported_Exception", resourceCulture); }
        }

        internal static string FileType_WrongConversion_Exception
        {
            get { return ResourceManager.GetString("FileType_WrongConversion_Exception", resourceCulture); }
        }

        internal static string File_HasNoParts_Exception
        {
            get { return ResourceManager.GetString("File_HasNoParts_Exception", resourceCulture); }
        }

        internal static string File_LoadAndGet3D
        {
            get { return ResourceManager.GetString("File_LoadAndGet3D", resourceCulture); }
        }

        internal static string File_LoadFailed_Exception
        {
            get { return ResourceManager.GetString("File_LoadFailed_Exception", resourceCulture); }
        }

        internal static string File_LoadIn3D
        {
            get { return ResourceManager.GetString("File_LoadIn3D", resourceCulture); }
        }

        internal static string File_Loaded
        {
            get { return ResourceManager.GetString("File_Loaded", resourceCulture); }
        }

        internal static string File_Name
        {
            get { return ResourceManager.GetString("File_Name", resourceCulture); }
        }

        internal static string File_No3DFile
        {
            get { return ResourceManager.GetString("File_No3DFile", resourceCulture); }
        }

        internal static string File_Part_Name_Loaded
        {
            get { return ResourceManager.GetString("File_Part_Name_Loaded", resourceCulture); }
        }

        internal static string NotCompatible_Exception
        {
            get { return ResourceManager.GetString("NotCompatible_Exception", resourceCulture); }
        }

        internal static string Viewer_Graphic_Made
        {
            get { return ResourceManager.GetString("Viewer_Graphic_Made", resourceCulture); }
        }
    }
}
