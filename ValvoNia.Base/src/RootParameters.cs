/*
 * Loads the database connection settings from environment variables when SPARAMS is set, or else
 * from a subkey under Software in the registry. It can write the server name, database name and
 * encrypted credentials back to that subkey. The registry path writes back at once when stored
 * credentials are missing. Credentials are kept in encrypted and plain fields: NewDecrypt fills
 * the plain ones and clears Crypted, which the UserName and UserPassword getters require, while
 * NewEncrypt refills the encrypted ones that Write stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Microsoft.Win32;
using ValvoNia.Single;

namespace ValvoNia.Base
{
public class RootParameters
{
	//settings must be written back to the registry
	private bool dataChanged;

	//encrypted sql username
	private string dataSqlUser = "";

	//connected database name
	private string dataDatabaseName = "";

	//connected database server name
	private string dataServerName = "";

	//encrypted sql password
	private string dataSql = "";

	//SpInfo
	private int dataSpInfo;

	//tech version
	private bool dataTech;

	//decrypted sql password
	private string dataUsrpass = "";

	//decrypted sql username
	private string dataUsrname = "";

	private bool dataIsOnDev;

	//connected db license
	private int dataSelectLicense;

	//connected db id
	private int dataSelectDb;

	//settings are kept in hkcu
	private bool dataHkcu;

	//old style connection procedure
	private bool dataOldStyle = false;

	/// <summary>
	/// Starts true, so UserName and UserPassword throw until NewDecrypt clears it; the environment
	/// path takes it from CRYPTED and defaults it to false.
	/// </summary>
	private bool dataCrypted = true;

	public bool Hkcu
	{
		get
		{
			return dataHkcu;
		}
	}

	public int SelectDb
	{
		get
		{
			return dataSelectDb;
		}
	}

	public int SelectLicense
	{
		get
		{
			return dataSelectLicense;
		}
	}

	public bool Tech
	{
		get
		{
			return dataTech;
		}
	}

	public bool Crypted
	{
		get
		{
			return dataCrypted;
		}
	}

	public string ServerName
	{
		get
		{
			return dataServerName;
		}
		set
		{
			dataServerName = value;
		}
	}

	public string DatabaseName
	{
		get
		{
			return dataDatabaseName;
		}
		set
		{
			dataDatabaseName = value;
		}
	}

	public string UserName
	{
		get
		{
			if (!Crypted)
			{
				return dataUsrname;
			}
			throw new Exception("RootParameters.UserName: crypted");
		}
	}

	public string UserPassword
	{
		get
		{
			if (!Crypted)
			{
				return dataUsrpass;
			}
			throw new Exception("RootParameters.UserPassword: crypted");
		}
	}

	public int SpInfo
	{
		get
		{
			return dataSpInfo;
		}
	}

	public bool OldStyle
	{
		get
		{
			return dataOldStyle;
		}
	}

	public bool IsOnDev
	{
		get
		{
			return dataIsOnDev;
		}
	}

	public static RootParameters Read()
	{
		// A blank or unset SPARAMS selects the registry; Write checks a different variable,
		// SPARAMSROOT, so settings read from the environment can still be written to the registry.
		if (string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("SPARAMS")))
		{
			return ReadRegistry();
		}
		return ReadVariable();
	}

	private static RootParameters ReadRegistry()
	{
		RootParameters p = new RootParameters();
		RegistryHive hive = RegistryHive.LocalMachine;
		// A 64-bit process reads the 32-bit view of HKLM, which is where a 32-bit process would
		// look by default.
		RegistryKey machine = (Environment.Is64BitProcess ? RegistryKey.OpenBaseKey(hive, RegistryView.Registry32) : Registry.LocalMachine);
		RegistryKey key = machine.OpenSubKey("Software\\LanteLin");
		try
		{
			if (key != null)
			{
				string[] list = key.GetValueNames();
				for (int i = 0; i < list.Length; i++)
				{
					if ("hkcu" == list[i])
					{
						int hname = int.Parse(key.GetValue("hkcu").ToString());
						// Any value above zero moves every later read to the current-user hive; a
						// parse failure is swallowed and leaves this false.
						p.dataHkcu = hname > 0;
						break;
					}
				}
			}
		}
		catch
		{
		}
		finally
		{
			if (key != null)
			{
				key.Close();
			}
		}
		if (p.dataHkcu)
		{
			machine = Registry.CurrentUser;
			hive = RegistryHive.CurrentUser;
		}
		// FindRegKey creates the subkey when it is missing and throws if that fails; this call
		// sits outside the try, so that exception reaches the caller of Read.
		RegistryKey rkey = FindRegKey(machine, "Software\\LanteLin");
		try
		{
			if (rkey != null)
			{
				List<string> list2 = new List<string>(rkey.GetValueNames());
				// An absent name gives the default, but a value that is not numeric makes
				// int.Parse throw, the empty catch swallows it, and every later field keeps its
				// default. Flags are true only for exactly 1, so a stored 2 reads as false.
				p.dataSelectDb = ((!list2.Contains("SelectDb")) ? 0 : int.Parse(rkey.GetValue("SelectDb").ToString()));
				p.dataSpInfo = ((!list2.Contains("SpInfo")) ? 0 : int.Parse(rkey.GetValue("SpInfo").ToString()));
				p.dataOldStyle = ((!list2.Contains("OldStyle")) ? false : (int.Parse(rkey.GetValue("OldStyle").ToString()) == 1));
				p.dataTech = ((!list2.Contains("Tech")) ? false : (int.Parse(rkey.GetValue("Tech").ToString()) == 1));
				p.dataIsOnDev = ((!list2.Contains("IsOnDev")) ? false : (int.Parse(rkey.GetValue("IsOnDev").ToString()) == 1));
				p.dataSelectLicense = ((!list2.Contains("SelectLicense")) ? 0 : int.Parse(rkey.GetValue("SelectLicense").ToString()));
				if (list2.Contains("dataServerName"))
				{
					p.dataServerName = rkey.GetValue("dataServerName").ToString();
				}
				else
				{
					// A missing server or database name forces SelectDb to 1 and overrides the
					// value read above.
					p.dataSelectDb = 1;
				}
				if (list2.Contains("dataDatabaseName"))
				{
					p.dataDatabaseName = rkey.GetValue("dataDatabaseName").ToString();
				}
				else
				{
					p.dataSelectDb = 1;
				}
				if (list2.Contains("Usrname"))
				{
					p.dataSqlUser = rkey.GetValue("Usrname").ToString();
				}
				else
				{
					// With no stored name, the field's current value is encrypted in place, and
					// dataChanged makes this method write the result back before returning.
					ValvoNia.Single.Tools.Encrypt(InputKind.Username, ref p.dataSqlUser);
					p.dataChanged = true;
				}
				if (list2.Contains("Sql"))
				{
					p.dataSql = rkey.GetValue("Sql").ToString();
				}
				else
				{
					ValvoNia.Single.Tools.Encrypt(InputKind.Password, ref p.dataSql);
					p.dataChanged = true;
				}
			}
		}
		catch
		{
		}
		finally
		{
			if (rkey != null)
			{
				rkey.Close();
			}
		}
		if (p.dataChanged)
		{
			// writeUser is false here, but dataChanged still makes Write store Usrname and Sql.
			p.Write();
		}
		return p;
	}

	private static RegistryKey FindRegKey(RegistryKey key, string name, bool create = true, bool write = false)
	{
		// Opens the subkey and creates it when absent. On failure, create set to true throws and
		// create set to false returns null; write only affects the open, since CreateSubKey
		// returns a writable key.
		RegistryKey k = key.OpenSubKey(name, write);
		if (k == null)
		{
			try
			{
				k = key.CreateSubKey(name);
				if (k == null)
				{
					if (create)
					{
						throw new Exception("Registry key null");
					}
					return null;
				}
			}
			catch
			{
				if (create)
				{
					throw new Exception("Registry key " + key + " can not be created");
				}
				return null;
			}
		}
		return k;
	}

	private static RootParameters ReadVariable()
	{
		IDictionary d = Environment.GetEnvironmentVariables();
		// The encrypted and plain credential fields get the same raw values, and CRYPTED decides
		// whether the plain getters may be used; OldStyle and Hkcu are not read and stay false.
		return new RootParameters
		{
			dataServerName = GetValue(d, "SERVERNAME"),
			dataDatabaseName = GetValue(d, "DATABASENAME"),
			dataUsrname = GetValue(d, "USERNAME"),
			dataUsrpass = GetValue(d, "USERPASSWORD"),
			dataSqlUser = GetValue(d, "USERNAME"),
			dataSql = GetValue(d, "USERPASSWORD"),
			dataSelectDb = GetValue(d, "SelectDb", 0),
			dataSpInfo = GetValue(d, "SpInfo", 0),
			dataSelectLicense = GetValue(d, "SelectLicense", 0),
			dataTech = GetValue(d, "Tech", defaultValue: false),
			dataIsOnDev = GetValue(d, "ISONDEV", defaultValue: false),
			dataCrypted = GetValue(d, "CRYPTED", defaultValue: false)
		};
	}

	private static string GetValue(IDictionary d, string key)
	{
		string result = string.Empty;
		if (d.Contains(key))
		{
			result = (string)d[key];
		}
		return result;
	}

	private static int GetValue(IDictionary d, string key, int defaultValue)
	{
		int result = defaultValue;
		if (d.Contains(key))
		{
			// A failed parse sets result to 0 and does not keep defaultValue, so SelectDb=abc
			// gives 0.
			int.TryParse((string)d[key], out result);
		}
		return result;
	}

	private static bool GetValue(IDictionary d, string key, bool defaultValue)
	{
		bool result = defaultValue;
		if (d.Contains(key))
		{
			// bool.TryParse accepts only true or false, in any letter case, so Tech=1 fails and
			// gives false whatever defaultValue is.
			bool.TryParse((string)d[key], out result);
		}
		return result;
	}

	public string ToDbString()
	{
		if (!string.IsNullOrWhiteSpace(DatabaseName) && !string.IsNullOrWhiteSpace(ServerName))
		{
			// For example, a server name of " SRV1 " and a database name of "Main" give SRV1\Main;
			// if either is blank the result is empty.
			return ServerName.Trim() + "\\" + DatabaseName.Trim();
		}
		return string.Empty;
	}

	public bool NewDecrypt()
	{
		try
		{
			dataUsrname = dataSqlUser;
			// A false result from Decrypt flags the settings as changed, so the next Write stores
			// the encrypted pair again. The method returns false only when an exception is thrown.
			if (!ValvoNia.Single.Tools.Decrypt(InputKind.Username, ref dataUsrname))
			{
				dataChanged = true;
			}
			dataUsrpass = dataSql;
			if (!ValvoNia.Single.Tools.Decrypt(InputKind.Password, ref dataUsrpass))
			{
				dataChanged = true;
			}
			dataCrypted = false;
			return !dataCrypted;
		}
		catch
		{
			return false;
		}
	}

	public void NewEncrypt(string uName, string uPass)
	{
		// Only the encrypted fields change; the plain fields, Crypted and dataChanged stay as they
		// are, so storing the new pair needs Write(writeUser: true).
		string x = uName;
		ValvoNia.Single.Tools.Encrypt(InputKind.Username, ref x);
		dataSqlUser = x;
		x = uPass;
		ValvoNia.Single.Tools.Encrypt(InputKind.Password, ref x);
		dataSql = x;
	}

	public void Write(bool writeUser = false)
	{
		//IF YOU WANT TO USE ENVIROMENT VARIABLE YE SKIP OVER A FEW LINES
		if (!string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("SPARAMSROOT")))
		{
			return;
		}
		RegistryHive hive = RegistryHive.LocalMachine;
		RegistryKey machine = null;
		if (!dataHkcu)
		{
			machine = Registry.LocalMachine;
		}
		else
		{
			machine = Registry.CurrentUser;
			hive = RegistryHive.CurrentUser;
		}
		// A 64-bit process writes to the 32-bit view of whichever hive Hkcu selects.
		machine = (Environment.Is64BitProcess ? RegistryKey.OpenBaseKey(hive, RegistryView.Registry32) : machine);
		// If the subkey can't be opened or created, this returns null and the method exits without
		// writing or throwing.
		RegistryKey key = FindRegKey(machine, "Software\\LanteLin", create: false, write: true);
		try
		{
			if (key == null)
			{
				return;
			}
			key.SetValue("dataServerName", dataServerName.Trim(), RegistryValueKind.String);
			key.SetValue("dataDatabaseName", dataDatabaseName.Trim(), RegistryValueKind.String);
			// The server and database names are always stored, trimmed. Credentials are stored
			// only when requested or flagged, and the flag is then cleared.
			if (writeUser || dataChanged)
			{
				key.SetValue("Usrname", dataSqlUser, RegistryValueKind.String);
				key.SetValue("Sql", dataSql, RegistryValueKind.String);
				dataChanged = false;
			}
		}
		finally
		{
			if (key != null)
			{
				key.Close();
			}
		}
	}
}
}
