/*
 * Turns the native license-file calls declared in LSRlfAPI into calls that throw on failure. Each
 * public method forwards its arguments, adds the two reserved values and returns 0 when the native
 * result is 0; otherwise it throws RMSRlfException with that code. The method name is appended to
 * the message, so a failed load reads " Error! :VLSrlfLoadFile". Managed failures during the call,
 * such as a missing DLL or a marshaling error, become VLS_RLF_INTERNAL_ERROR with the exception
 * text. The object keeps no other state, so the order of calls is not checked here.
 */
using System;
using System.Text;
using SentinelRMSRlf.Interface;
using SentinelRMSRlf.RMSException;
using SentinelRMSRlf.Constants;
using SentinelRMSRlf.Structs;

namespace SentinelRMSRlf
{
	public class RMSDKRlf {
		/*
        VLS RLF Calls only for RMS +. 
       
        */ 
		//This are the sde functions :
		string reserved1= null;
		/// <summary>
		/// reserved1 and reserved2 are passed unchanged as the trailing reserved arguments of every
		/// native call except VLSrlfGetLibInfo, and nothing reassigns them.
		/// </summary>
		UIntPtr reserved2 = UIntPtr.Zero;
		
		/// <summary>
		/// Returns only 0 or throws, so callers act on the exception; for example, a native result
		/// of 9 arrives as getErrorCode() == 9 with the message " Error! :VLSrlfInitialize".
		/// </summary>
		public uint VLSrlfInitialize() {
			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfInitialize(reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				// This throw is caught by the first catch of the same try, which rebuilds the
				// exception to append the method name while keeping the code; every wrapper below
				// repeats this pattern.
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfInitialize");
			}
			catch (Exception e)
			{
				// An exception from the interop call itself prevents the assignment, so p_rc is
				// still 0 and code 1 is used; only a nonzero p_rc stored before the failure would
				// be kept instead.
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfInitialize");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfInitialize");
			}
		}

		/// <summary>
		/// open_mode is not validated here; any int reaches the native call, and a rejection comes
		/// back only as a thrown code.
		/// </summary>
		public uint VLSrlfLoadFile( string file_name, int open_mode) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfLoadFile(file_name, open_mode, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfLoadFile");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfLoadFile");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfLoadFile");
			}
		}

		/// <summary>
		/// Both strings are marshaled as ANSI; a null reference reaches the native call as a null
		/// pointer rather than being rejected here.
		/// </summary>
		public uint VLSrlfAddServer( string server_name, string server_ip) {
			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfAddServer(server_name, server_ip, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfAddServer");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfAddServer");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfAddServer");
			}
		}

		public uint VLSrlfDeleteServer(string server_name) {
			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfDeleteServer(server_name, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfDeleteServer");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfDeleteServer");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfDeleteServer");
			}
		}

		public uint VLSrlfChangePoolName( string pool_name) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfChangePoolName(pool_name, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfChangePoolName");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfChangePoolName");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfChangePoolName");
			}
		}

		/// <summary>
		/// seq_num_old is a ref uint, so anything the native call writes there is visible to the
		/// caller; because the throw happens after the call returns, the variable may already have
		/// changed when an exception arrives.
		/// </summary>
		public uint VLSrlfChangeSequenceNumber( uint seq_num, ref uint seq_num_old) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfChangeSequenceNumber(seq_num,  ref seq_num_old, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfChangeSequenceNumber");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfChangeSequenceNumber");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfChangeSequenceNumber");
			}

		}

		/// <summary>
		/// Both structs go by reference and are blittable, so any native change to either one is
		/// visible to the caller; field ranges are not checked on the managed side.
		/// </summary>
		public uint VLSrlfChangeTimeStamp(ref VLSrlfTimeStampInfo time_stamp_info_new, 
																			ref VLSrlfTimeStampInfo time_stamp_info_old) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfChangeTimeStamp(ref time_stamp_info_new, ref time_stamp_info_old, reserved1,reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfChangeTimeStamp");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfChangeTimeStamp");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfChangeTimeStamp");
			}
		}

		public uint VLSrlfAddLicense( string lic_str) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfAddLicense(lic_str, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfAddLicense");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfAddLicense");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfAddLicense");
			}

		}

		/// <summary>
		/// index is passed as is with no bounds check; an index the native side rejects surfaces
		/// only as a thrown code.
		/// </summary>
		public uint VLSrlfReadFeatureAtIndex( uint index, ref VLSrlfFeatureInfo feature_info) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfReadFeatureAtIndex(index, ref feature_info,reserved1,reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfReadFeatureAtIndex");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfReadFeatureAtIndex");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfReadFeatureAtIndex");
			}
		}

		/// <summary>
		/// The marshaler sizes the text buffer from the StringBuilder's capacity, not from size, so
		/// a capacity of at least size is needed; for example, new StringBuilder(5200) with size
		/// 5200 (VLS_MAX_LIC_STR_LEN).
		/// </summary>
		public uint VLSrlfReadLicenseAtIndex( uint  index,  string  feature_name, string version_name, StringBuilder lic_str, int size) {

			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfReadLicenseAtIndex(index, feature_name,version_name, lic_str, size, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfReadLicenseAtIndex");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfReadLicenseAtIndex");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfReadLicenseAtIndex");
			}
		}

		/// <summary>
		/// Takes the whole license string rather than an index and passes it unchanged as ANSI.
		/// </summary>
		public uint VLSrlfDeleteLicense( string lic_str) {

			uint p_rc = 0;
			try{

				p_rc = LSRlfAPI.VLSrlfDeleteLicense(lic_str, reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfDeleteLicense");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfDeleteLicense");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfDeleteLicense");
			}
		}

		/// <summary>
		/// server_preforder always marshals with 11 serverDetail slots, whatever numElement holds,
		/// and any changes the native call makes are copied back by reference.
		/// </summary>
		public uint VLSrlfModifyPreferenceOrder( ref VLSrlfServerAndPrefOrder server_preforder) {
			uint p_rc = 0;
			try{

				p_rc = LSRlfAPI.VLSrlfModifyPreferenceOrder(ref server_preforder,reserved1,reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfModifyPreferenceOrder");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfModifyPreferenceOrder");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfModifyPreferenceOrder");
			}
		}

		/// <summary>
		/// Two outputs come back: the text in pool_info, whose buffer depends on the
		/// StringBuilder's capacity as in VLSrlfReadLicenseAtIndex, and the server list through
		/// server_preforder by reference.
		/// </summary>
		public uint VLSrlfGetPoolInfo( StringBuilder pool_info, int size, ref VLSrlfServerAndPrefOrder server_preforder) {

			uint p_rc = 0;
			try{

				p_rc = LSRlfAPI.VLSrlfGetPoolInfo(pool_info, size, ref server_preforder,reserved1,reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfGetPoolInfo");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfGetPoolInfo");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfGetPoolInfo");
			}
		}

		/// <summary>
		/// Takes no file argument, so which file is affected is decided by the native library's
		/// state, not by this object.
		/// </summary>
		public uint VLSrlfCloseFile() {

			uint p_rc = 0;
			try{

				p_rc = LSRlfAPI.VLSrlfCloseFile(reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfCloseFile");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfCloseFile");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfCloseFile");
			}
		}

		/// <summary>
		/// Like VLSrlfCloseFile, it only forwards the reserved values; this object holds no file or
		/// session state that would need resetting.
		/// </summary>
		public uint VLSrlfCleanUp() {

			uint p_rc = 0;
			try{

				p_rc = LSRlfAPI.VLSrlfCleanUp(reserved1, reserved2);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfCleanUp");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfCleanUp");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfCleanUp");
			}
		}

		/// <summary>
		/// It is the only wrapper without reserved arguments, matching its LSRlfAPI declaration;
		/// libInfo comes back by reference with szVersion holding at most 31 characters.
		/// </summary>
		public uint VLSrlfGetLibInfo(ref VLSrlfLibInfo libInfo)
		{
			uint p_rc = 0;
			try{
				p_rc = LSRlfAPI.VLSrlfGetLibInfo(ref libInfo);
				if(p_rc==0){
					return p_rc;
				}
				throw new RMSRlfException(p_rc, " Error! ");
			}
			catch (RMSRlfException e)
			{
				throw new RMSRlfException(e.getErrorCode(), e.getErrorMessage() + ":VLSrlfGetLibInfo");
			}
			catch (Exception e)
			{
				if (p_rc!=0)
				{
					throw new RMSRlfException(p_rc, e.ToString() + ":VLSrlfGetLibInfo");
				}
				else
					throw new RMSRlfException(Constants.Constants.VLS_RLF_INTERNAL_ERROR, e.ToString() +":VLSrlfGetLibInfo");
			}
		}
	}
}
