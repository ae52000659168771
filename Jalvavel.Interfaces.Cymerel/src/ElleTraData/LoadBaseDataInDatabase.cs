/*
 * Reads a text file line by line, creates a new TClassType for each line and lets that object's
 * LoadData parse the line. Only objects whose LoadData returns true are kept in ElementList. Any
 * exception returns false, and lines added before it stay in the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NormeLin.Base;

namespace Jalvavel.Interfaces.Cymerel.ElleTraData
{
	internal class LoadBaseDataInDatabase<TClassType>
	where TClassType : class,new ()
	{
		private List<TClassType> m_ClassTypeList;

		public List<TClassType> ElementList => m_ClassTypeList;

		public LoadBaseDataInDatabase()
		{
			m_ClassTypeList = new List<TClassType>();
		}

		public bool LoadData(string fileName)
		{
			try
			{
				using (StreamReader reader = new StreamReader(fileName))
				{
					string strRow;

					while ((strRow = reader.ReadLine()) != null)
					{
						var newElement = new TClassType();

						if (InvokeElementLoadData(newElement, strRow))
						{
							m_ClassTypeList.Add(newElement);
						}
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		private bool InvokeElementLoadData(TClassType o, string strRow)
		{
			// If the type has no public LoadData, every line is skipped, yet the file load still
			// reports true.
			MethodInfo methodInfo = typeof(TClassType).GetMethod(@"LoadData");

			if (methodInfo == null)
				return false;
			
			// If the call throws, or returns something that is not a bool, the catch in LoadData
			// ends the load with false.
			return (bool) methodInfo.Invoke(o,new object[]{strRow});
		}
	}
}
