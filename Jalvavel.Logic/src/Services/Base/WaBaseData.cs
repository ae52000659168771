/*
 * Holds one set of connection settings (host, port, URL text, HTTPS flag and credentials) and
 * turns them into a Uri and a Base64 credential string. Setters trim strings and clamp negative
 * ports to 0. IsValid decides whether the URL text alone or host plus port is enough, and
 * IsFullPath and GetUri build on that check.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Logic.Services.Base
{
	internal class WaBaseData : ICloneable
	{
		private string pcName;
		private int pcPort;
		private string urlName;
		private bool useHttps;
		private string userName;
		private string passWord;

		public WaBaseData()
		{
			Reset();
		}

		/// <summary>
		/// User name and password are stored as given, without the trimming the setters apply;
		/// Clone goes through the setters, so a clone can differ by surrounding spaces.
		/// </summary>
		public WaBaseData(string pcName, int pcPort, string urlName, bool useHttps = false, string userName = null, string pwd = null)
		{
			this.PcName = pcName;
			this.PcPort = pcPort;
			this.UrlName = urlName;
			this.useHttps = useHttps;
			this.userName = userName;
			this.passWord = pwd;
		}

		public string PcName
		{
			get
			{
				return pcName;
			}
			set
			{
				pcName = value;

				if (pcName != null)
				{
					pcName = pcName.Trim();
				}
			}
		}

		public int PcPort
		{
			get
			{
				return pcPort;
			}
			set
			{
				pcPort = value;

				if (pcPort < 0)
				{
					pcPort = 0;
				}
			}
		}

		public string UrlName
		{
			get
			{
				return urlName;
			}
			set
			{
				urlName = value;

				if (urlName != null)
				{
					urlName = urlName.Trim();
				}
			}
		}

		public bool UseHttps
		{
			get
			{
				return useHttps;
			}
			set
			{
				useHttps = value;
			}
		}

		public string UserName
		{
			get
			{
				return userName;
			}
			set
			{
				userName = value;

				if (userName != null)
				{
					userName = userName.Trim();
				}
			}
		}

		public string Password
		{
			get
			{
				return passWord;
			}
			set
			{
				passWord = value;

				if (passWord != null)
				{
					passWord = passWord.Trim();
				}
			}
		}

		public void Reset()
		{
			this.PcName = null;
			this.PcPort = 0;
			this.UrlName = null;
			this.useHttps = false;
			this.passWord = null;
			this.userName = null;
		}

		public bool IsValid(bool ignoreUri = false)
		{
			if (!ignoreUri)
			{
				if (string.IsNullOrEmpty(this.urlName))
				{
					return false;
				}

				if (this.urlName.ToLower().Contains("http://") || this.urlName.ToLower().Contains("https://"))
				{
					return true;
				}
			}

			if (string.IsNullOrEmpty(this.pcName))
			{
				return false;
			}

			if (this.pcPort <= 0)
			{
				return false;
			}

			return true;
		}

		public bool IsFullPath()
		{
			if (!this.IsValid())
			{
				return false;
			}

			return (this.urlName.ToLower().Contains("http://") || this.urlName.ToLower().Contains("https://"));
		}

		/// <summary>
		/// Only the user name counts; a password alone returns false.
		/// </summary>
		public bool HasUserNameAndOrPwd()
		{
			if (!string.IsNullOrEmpty(this.userName))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns null without a user name, even if a password is set; the password is appended
		/// after a colon only when both are present.
		/// </summary>
		public string GetCredentialCodifiedBase64()
		{
			string strCredential = null;

			if (!string.IsNullOrEmpty(this.userName))
			{
				strCredential = this.UserName;

				if (!string.IsNullOrEmpty(this.passWord))
				{
					strCredential += ":";
					strCredential += this.passWord;
				}
			}

			if (!string.IsNullOrEmpty(strCredential))
			{
				List<byte> bradavanCredentialBytes = new List<byte>();
				string workArray = strCredential;
				byte tempByte;
				int ndx = 0;

				while (ndx < workArray.Length)
				{
					// Each char is cast to one byte, unless one is above 255, in which case the whole
					// text is taken as UTF-8; e.g. "user:pw" encodes as "dXNlcjpwdw==".
					if (workArray[ndx] > 255)
					{
						bradavanCredentialBytes.Clear();
						bradavanCredentialBytes.AddRange(System.Text.Encoding.UTF8.GetBytes(workArray));
						break;
					}

					tempByte = (byte) workArray[ndx];
					bradavanCredentialBytes.Add(tempByte);

					++ndx;
				}

				strCredential = Convert.ToBase64String(bradavanCredentialBytes.ToArray());
			}

			return strCredential;
		}

		public Uri GetUri(string additionalParams = null)
		{
			UriBuilder result = null;
			var uri = this.UrlName;

			// Returns null whenever IsValid fails.
			if (!this.IsValid())
			{
				return null;
			}

			if (!string.IsNullOrEmpty(additionalParams))
			{
				// Joined with a slash, e.g. "api" and "items" give "api/items".
				uri = uri + "/" + additionalParams;
			}

			if (this.IsFullPath())
			{
				result = new UriBuilder(uri);

				if (result != null)
				{
					if (this.useHttps)
					{
						if (result.Uri.IsDefaultPort)
						{
							result.Port = -1;
						}

						result.Scheme = Uri.UriSchemeHttps;
					}
				}
			}
			else
			{
				if (this.useHttps)
				{
					result = new UriBuilder(Uri.UriSchemeHttps, this.pcName, this.pcPort, uri);
				}
				else
				{
					result = new UriBuilder(Uri.UriSchemeHttp, this.pcName, this.pcPort, uri);
				}
			}

			if (result != null)
			{
				return result.Uri;
			}

			return null;
		}

		/// <summary>
		/// Copies through the property setters, so strings are trimmed and the port clamped again.
		/// </summary>
		public object Clone()
		{
			return new WaBaseData()
			{
				PcName = this.PcName,
				PcPort = this.PcPort,
				UrlName = this.UrlName,
				UseHttps = this.UseHttps,
				UserName = this.UserName,
				Password = this.Password
			};
		}
	}
}
