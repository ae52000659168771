using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;

namespace ZalneBex.Rights
{
	public partial class XRights
	{
		/// <summary>The request header the rights travel in (177's ContributorAuthorizeAttribute names it so).</summary>
		public const string HEADER_NAME = "x-landetia-rights";

		/// <summary>The rights already checked for the request, by module function key: read, creation, modification, delete (177's ContributorAuthorizeAttribute).</summary>
		public Dictionary<int, (bool, bool, bool, bool)> Rights { get; set; }

		/// <summary>The contributor the rights were read for.</summary>
		public string Contributor { get; set; }

		/// <summary>The rights as the x-landetia-rights header carries them: base64 of their JSON.</summary>
		public static string ToBase64(XRights rights)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(rights)));
		}

		/// <summary>Reads the x-landetia-rights header written by ToBase64; a value that is not such a header gives null.</summary>
		public static XRights ToXRights(string base64)
		{
			try
			{
				return JsonConvert.DeserializeObject<XRights>(Encoding.UTF8.GetString(Convert.FromBase64String(base64)));
			}
			catch (FormatException)
			{
				return null;
			}
			catch (JsonException)
			{
				return null;
			}
		}
	}
}
