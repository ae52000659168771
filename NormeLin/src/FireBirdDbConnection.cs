using System;
using System.Xml.Serialization;
using FirebirdSql.Data.FirebirdClient;
using ValvoNia.Base;
using ValvoNia.Single;

namespace NormeLin;

/// <summary>
/// Object serialization of our connection to serialize and deserialize it later.
/// It will help to store versatility of our sqlconnection
/// </summary>
[XmlRoot("FirebirdDbConnection")]
public class FireBirdDbConnection
{
    #region Members

    private string mDataBase;
    private string mUserName;
    private string mPassword;
    private string mServerName;

    #endregion

    #region Public Properties

    /// <summary>
    /// Database path or name
    /// </summary>
    [XmlElement("DataBase")]
    public string DataBase
    {
        get { return mDataBase; }
        set { mDataBase = value; }
    }

    /// <summary>
    /// Servername/db2 name/instance name where the db and the db manager are
    /// </summary>
    [XmlElement("ServerName")]
    public string ServerName
    {
        get { return mServerName; }
        set { mServerName = value; }
    }

    /// <summary>
    /// Username to be allowed access to the database
    /// </summary>
    [XmlElement("UserName")]
    public string UserName
    {
        get { return mUserName; }
        set { mUserName = value; }
    }

    /// <summary>
    /// Password to be allowed access to the database
    /// </summary>
    [XmlElement("PassWord")]
    public string PassWord
    {
        get { return mPassword; }
        set { mPassword = value; }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// For serialization
    /// </summary>
    public FireBirdDbConnection()
    {
    }

    /// <summary>
    /// Create a Firebird connection objet from an xml
    /// </summary>
    public FireBirdDbConnection(string xmlPath)
    {
        // Reads and decrypts the file at once. A missing or malformed file throws from here.
        Deserialize(xmlPath);
    }

    /// <summary>
    /// Create a Firebird connection object
    /// </summary>
    public FireBirdDbConnection(string Database, string serverName, string UserName, string Password)
    {
        DataBase = Database;
        ServerName = serverName;
        this.UserName = UserName;
        PassWord = Password;
    }

    #endregion

    #region Internal Methods

    public string GetFbConnectionString()
    {
        string res;

        // IsLocalCn is a process-wide flag, so every instance builds the same kind of string. It
        // is set by ConnectionFirebird when ServerName is empty.
        if (!Variables.IsLocalCn)
        {
            // The remote server always uses port 3050, and nothing here lets the stored settings
            // change it.
            FbConnectionStringBuilder dbConnectionString = new FbConnectionStringBuilder
            {
                DataSource = ServerName,
                Port = 3050,
                Database = DataBase,
                ServerType = FbServerType.Default,
                UserID = UserName,
                Password = PassWord,
                Dialect = 3,
                Charset = Strings.oP
            };

            res = dbConnectionString.ToString();
        }
        else
        {
            // Embedded mode has no DataSource or port. The engine is loaded from the client
            // library named in ClientLibrary.
            FbConnectionStringBuilder dbConnectionString = new FbConnectionStringBuilder
            {
                Database = DataBase,
                UserID = UserName,
                Password = PassWord,
                ServerType = FbServerType.Embedded,
                Dialect = 3,
                Charset = Strings.oP,
                ClientLibrary = Strings.ZM
            };

            res = dbConnectionString.ToString();
        }

        return res;
    }

    /// <summary>
    /// Serialise our object to an xml file
    /// </summary>
    public void Serialize(string xmlPath)
    {
        string plainUserName = this.UserName;
        string plainPassWord = this.PassWord;
        using (var stream = new System.IO.FileStream(xmlPath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            try
            {
                System.Xml.Serialization.XmlSerializer serializer =
                    new System.Xml.Serialization.XmlSerializer(typeof(FireBirdDbConnection));

                // Encrypts in place for writing. The plain user name and password are put back
                // in the finally block.
                string tempo = this.UserName;
                Tools.Encrypt(InputKind.Username, ref tempo);
                this.UserName = tempo;

                tempo = this.PassWord;
                Tools.Encrypt(InputKind.Password, ref tempo);
                this.PassWord = tempo;

                // Only UserName and PassWord are encrypted. ServerName and DataBase are written as
                // plain text.
                serializer.Serialize(stream, this);
                stream.Close();
            }
            finally
            {
                this.UserName = plainUserName;
                this.PassWord = plainPassWord;
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }
    }

    /// <summary>
    /// Deserialize an xml file to this instance
    /// </summary>
    public void Deserialize(string xmlPath)
    {
        using (var stream = new System.IO.FileStream(xmlPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
            System.Xml.Serialization.XmlSerializer serializer =
                new System.Xml.Serialization.XmlSerializer(typeof(FireBirdDbConnection));
            // XmlSerializer returns a new object, so its values are copied into this instance one
            // by one.
            FireBirdDbConnection tmp = (FireBirdDbConnection)serializer.Deserialize(stream);

            this.ServerName = tmp.ServerName;
            string tempo = tmp.DataBase;
            this.DataBase = tempo;

            // Decrypt is the inverse of the Encrypt used in Serialize and must use the same
            // InputKind for each field.
            tempo = tmp.UserName;
            Tools.Decrypt(InputKind.Username, ref tempo);
            this.UserName = tempo;

            tempo = tmp.PassWord;
            Tools.Decrypt(InputKind.Password, ref tempo);
            this.PassWord = tempo;
            stream.Close();
        }
    }

    #endregion
}
