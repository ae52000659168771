using System;

namespace NormeLin.Plm.Transmittal
{
    /// <summary>
    /// Query texts and parameter names of the transmittal factory. The company parameter is the @CPYID
    /// of the factory's own WHERE clause; the others are named after the column they stand for (chosen).
    /// The query texts did not come with the commit: each throws NotSupportedException when reached.
    /// </summary>
    internal static class Transmittal_Query
    {
        public const string pIDCompany = "@CPYID";
        public const string pIDTransmittal = "@TTL_ID";
        public const string pIDProject = "@COM_ID";
        public const string pTTLNum = "@TTL_NUM";

        public static string qGetAll
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetAll: its body did not come with the commit"); }
        }

        public static string qGetByComId
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetByComId: its body did not come with the commit"); }
        }

        public static string qGetByCpyId
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetByCpyId: its body did not come with the commit"); }
        }

        public static string qGetById
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetById: its body did not come with the commit"); }
        }

        public static string qGetByNum
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetByNum: its body did not come with the commit"); }
        }

        public static string qGetEmpty
        {
            get { throw new NotSupportedException("Transmittal_Query.qGetEmpty: its body did not come with the commit"); }
        }

        public static string q_GetCountForProject
        {
            get { throw new NotSupportedException("Transmittal_Query.q_GetCountForProject: its body did not come with the commit"); }
        }

        public static string q_RequireRespByDate
        {
            get { throw new NotSupportedException("Transmittal_Query.q_RequireRespByDate: its body did not come with the commit"); }
        }
    }
}
