using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System;
using SentinelRMSRlf.Structs;

namespace SentinelRMSRlf.Interface 
{
//  WIN64 : Platform Target Should be x64
	public class LSRlfAPI {
		#if _WIN64
		 private const string LibraryName = "lsrlf64.dll";
		#else
		 private const string LibraryName = "lsrlf32.dll";
		#endif

	/*
        VLS RLF Calls only for RMS +. 
       
    */ 

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfInitialize(string reserved1, UIntPtr reserved2);


	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfLoadFile (string file_name, int open_mode, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfAddServer (string server_name, string server_ip, string reserved1, UIntPtr reserved2);

    [DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfDeleteServer (string server_name, string reserved1, UIntPtr reserved2);

    [DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfChangePoolName (string pool_name, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfChangeSequenceNumber (uint seq_num, ref uint seq_num_old, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfChangeTimeStamp (ref VLSrlfTimeStampInfo time_stamp_info_new, ref VLSrlfTimeStampInfo time_stamp_info_old, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfAddLicense (string lic_str, string reserved1, UIntPtr reserved2);

    [DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfReadFeatureAtIndex (uint index, ref VLSrlfFeatureInfo feature_info, string reserved1, UIntPtr reserved2);


	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfReadLicenseAtIndex (uint index, string feature_name, string version_name, StringBuilder lic_str, int size, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfDeleteLicense (string lic_str, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfModifyPreferenceOrder (ref VLSrlfServerAndPrefOrder server_preforder, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfGetPoolInfo (StringBuilder pool_info, int size, ref VLSrlfServerAndPrefOrder server_preforder, string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfCloseFile (string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfCleanUp (string reserved1, UIntPtr reserved2);

	[DllImport (LibraryName, CharSet=CharSet.Ansi)]
	public static extern uint VLSrlfGetLibInfo (ref VLSrlfLibInfo libInfo);
	public static FileVersionInfo GetLibVersion(){
		FileVersionInfo srlVersion = FileVersionInfo.GetVersionInfo(LibraryName);
		return srlVersion;
	}

	}


}
