using System;
using System.Data;
using System.Linq;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.DirectoryServices.ActiveDirectory;
using System.DirectoryServices;

namespace NormeLin.Base.Users
{
	//=========================================================================
	//  Row Class Users_Row

	//=========================================================================
	public class Users_Row : Row
	{
		#region Propriétés
		//-----------------------------------------------------------------------
		// NOM DES COLONNES
		//-----------------------------------------------------------------------
		public const string COL_USR_ID		= "USR_ID" ;
		public const string COL_USR_NAM		= "USR_NAM" ;
		public const string COL_USR_FNM		= "USR_FNM" ;
		public const string COL_USR_LOG		= "USR_LOG" ;
		public const string COL_USR_PWD		= "USR_PWD" ;
		public const string COL_USR_ACT		= "USR_ACT" ;
		public const string COL_USR_VIS		= "USR_VIS" ;
		public const string COL_MFC_ID		= "MFC_ID" ;
		public const string COL_USR_MULTI_CPY		= "USR_MULTI_CPY" ;
		public const string COL_USR_AD		= "USR_AD" ;
		public const string COL_USR_AD_GUID		= "USR_AD_GUID" ;
		public const string COL_UGR_ID		= "UGR_ID" ;
		public const string COL_UGR_NAM		= "UGR_NAM" ;
		public const string COL_UGR_ADM		= "UGR_ADM" ;
		public const string COL_UGR_MAX_AMOUNT = "UGR_MAX_AMOUNT";  
		#endregion

		#region GET SET

		//-----------------------------------------------------------------------
		// GET AND SET FOR EACH COLUMN 
		//-----------------------------------------------------------------------
		/// <summary>
		/// This property corresponds to the db column "USR_ID"
		/// <para>Name       : USR_ID</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object USR_ID
		{
			get { return this[COL_USR_ID] ; }
		}

		/// <summary>
		/// This property corresponds to the db column "USR_NAM"
		/// <para>Name       : USR_NAM</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>NOT NULL</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object USR_NAM
		{
			get { return this[COL_USR_NAM]; }
			set { this[COL_USR_NAM] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_FNM"
		/// <para>Name       : USR_FNM</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>NOT NULL</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object USR_FNM
		{
			get { return this[COL_USR_FNM]; }
			set { this[COL_USR_FNM] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_LOG"
		/// <para>Name       : USR_LOG</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>NOT NULL</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object USR_LOG
		{
			get { return this[COL_USR_LOG]; }
			set { this[COL_USR_LOG] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_PWD"
		/// <para>Name       : USR_PWD</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object USR_PWD
		{
			get { return this[COL_USR_PWD]; }
			set { this[COL_USR_PWD] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_ACT"
		/// <para>Name       : USR_ACT</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object USR_ACT
		{
			get { return this[COL_USR_ACT]; }
			set { this[COL_USR_ACT] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_VIS"
		/// <para>Name       : USR_VIS</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object USR_VIS
		{
			get { return this[COL_USR_VIS]; }
			set { this[COL_USR_VIS] = value;}
		}
		public object USR_MULTI_CPY
		{
			get { return this[COL_USR_MULTI_CPY]; }
			set { this[COL_USR_MULTI_CPY] = value; }
		}

		/// <summary>
		/// This property corresponds to the db column "USR_AD"
		/// <para>Name       : USR_AD</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object USR_AD
		{
			get { return this[COL_USR_AD]; }
			set { this[COL_USR_AD] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "USR_AD_GUID"
		/// <para>Name       : USR_AD_GUID</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object USR_AD_GUID
		{
			get { return this[COL_USR_AD_GUID]; }
			set { this[COL_USR_AD_GUID] = value;}
		}
		public object MFC_ID
		{
			get { return this[COL_MFC_ID]; }
			set { this[COL_MFC_ID] = value; }
        }
		public bool ActiveDirectoryUser
		{
			get { return !USR_AD_GUID.IsNullOrDbNull(); }
        }

		/// <summary>
		/// This property corresponds to the db column "UGR_ID"
		/// <para>Name       : UGR_ID</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object UGR_ID
		{
			get { return this[COL_UGR_ID]; }
			set { this[COL_UGR_ID] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "UGR_NAM"
		/// <para>Name       : UGR_NAM</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object UGR_NAM
		{
			get { return this[COL_UGR_NAM]; }
			set { this[COL_UGR_NAM] = value;}
		}

		/// <summary>
		/// This property corresponds to the db column "UGR_ADM"
		/// <para>Name       : UGR_ADM</para>
		/// <para>Column Database Type is "INT"</para>
		/// <para>Attribute Java Type is "Integer"</para>
		/// <para>Attribute CS Type is "int?" </para>
		/// </summary>
		public object UGR_ADM
		{
			get { return this[COL_UGR_ADM]; }
			set { this[COL_UGR_ADM] = value;}
		}


		/// <summary>
		/// This property corresponds to the db column "UGR_MAX_AMOUNT"
		/// <para>Name       : UGR_MAX_AMOUNT</para>
		/// <para>Column Database Type is "VARCHAR2(64)"</para>
		/// <para>Attribute Java Type is "String"</para>
		/// <para>Attribute CS Type is "string" </para>
		/// </summary>
		public object UGR_MAX_AMOUNT
		{
			get { return this[COL_UGR_MAX_AMOUNT]; }
			set { this[COL_UGR_MAX_AMOUNT] = value; }
		} 

		public string UsrPwd
		{
			get { return m_UsrPwd; }
			set {
				m_UsrPwd = value;
				if (!m_Cancel)
				{
					if (m_UsrPwd != string.Empty)
					{
						USR_PWD = ValvoNia.Single.Tools.Hash(m_UsrPwd);
					}
					else
					{
						USR_PWD = string.Empty;
					}
				}
			}
		}
		private string m_UsrPwd = string.Empty;
		private bool m_Cancel = false;
		public bool Cancel
		{
			get { return m_Cancel; }
			set {
				m_Cancel = value;
			}
		}
        #endregion
        #region Constructeur
        /// <summary>
        /// Constructor using fields
        /// </summary>
        public Users_Row( DataRow dtRow) : base(dtRow){
		}
		
		public Users_Row( DataTable dt ) : base(dt){
		}

		public override void SetDefaultValue()
		{
			USR_ACT = 1;
			USR_PWD = string.Empty;
			USR_VIS = 1;
			USR_MULTI_CPY = 0;
			MFC_ID = -1;
		}
		#endregion
		#region Implémentation
		public string GetVisibleName()
		{
			string l_FirstName=null,l_Name=null;
			if (USR_FNM != DBNull.Value)
			{
				if (USR_FNM != null)
					l_FirstName = USR_FNM.ToString().Trim();
			}
			if (USR_NAM != DBNull.Value)
			{
				if (USR_NAM != null)
					l_Name = USR_NAM.ToString().Trim();
			}
			return l_FirstName + " " + l_Name;
		}
		public bool IsModuleUnspecified()
		{
			return (MFC_ID.ToInt32(-1) == -1);
		}

		public string GetADCustomKey()
		{
			string l_Key = string.Empty;
			if (!string.IsNullOrWhiteSpace(ValvoNia.Base.Extensions.ObjectExtensions.ToStringValue(USR_AD_GUID)))
			{
				string[] l_GuidAsSplitArray = USR_AD_GUID.ToString().Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
				if (l_GuidAsSplitArray.Length == 5 )
				{
					l_Key = l_GuidAsSplitArray.First() + l_GuidAsSplitArray.Last();
				}
			}
			return l_Key;
		}

        #endregion
    }
	//=========================================================================

}
