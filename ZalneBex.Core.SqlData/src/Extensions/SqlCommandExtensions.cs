using System;
using System.Collections.Generic;
using System.Data.Common;

namespace ZalneBex.Core.SqlData.Extensions
{
	/// <summary>
	/// SQL 命令扩展程序
	/// </summary>
	internal static class SqlCommandExtensions
	{
		/// <summary>
		/// 添加 IDS 参数
		/// </summary>
		/// <param name="command">SQL 命令</param>
		/// <param name="ids">ids</param>
		/// <param name="parameterName">参数名称</param>
		/// <returns>参数</returns>
		/// <exception cref="ArgumentNullException">ArgumentNullException</exception>
		public static DbParameter AddIdsParameter(this DbCommand command, IEnumerable<int> ids, string parameterName = "@IDS")
		{

			// Both checks run before any parameter is built, so a null argument never leaves a
			// half-built parameter on the command.
			if (command is null)
			{
				throw new ArgumentNullException(nameof(command));
			}

			if (ids is null)
			{
				throw new ArgumentNullException(nameof(ids));
			}

			// The whole sequence becomes one parameter named parameterName, default "@IDS", so the
			// SQL must refer to that name.
			var param = ids.GetDbParameterAsIdx(parameterName);
			// The parameter is attached here and also returned, so the caller can still adjust it
			// after it is on the command.
			command.Parameters.Add(param);

			return param;
		}
	}
}
