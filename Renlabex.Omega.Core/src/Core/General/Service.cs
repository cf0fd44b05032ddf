using System;
using System.Data;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;


/* 
 * This class contains methods that deal specfically with the 
 * operating system. Functions such as reading folders and files
 * hash table manipulation as well as reflection methods for objects
 * and controls.
 * 
 * */

namespace Renlabex.Omega.Core.General
{
	using static Renlabex.Omega.Core.Managers;
	/// <summary>
	/// Summary description for General.
	/// </summary>
	public class Service
	{
		public Service()
		{
		}

#region Methods

		/// <summary>
		/// Attempts to retrieve the path of the office folder
		/// by reading a registry key. If the office path is
		/// not found, an exception is thrown.
		/// </summary>
		/// <returns>The path to the office folder</returns>
		public static string GetOfficePath()
		{
			try
			{
				RegistryKey regKeyLocalMachine = Registry.LocalMachine;

				RegistryKey regSubKey = regKeyLocalMachine.OpenSubKey(@"Software\Microsoft\Office");
				string [] versions = regSubKey.GetSubKeyNames();
				
				double largestVer = 0;
				string targetKey = "";

				for (int i = 0; i < versions.Length; i++)
				{
					try
					{
						double ver = double.Parse(versions[i]);
						largestVer = Math.Max(largestVer,ver);
						if (ver == largestVer)
						{
							targetKey = versions[i].ToString();
						}
					}
					catch(Exception) { }
				}
				if (targetKey == "")
					return "";
				RegistryKey installRootKey = regSubKey.OpenSubKey(targetKey + "\\Common\\InstallRoot");
				string path = installRootKey.GetValue("Path").ToString();

				return path;
			}
			catch(Exception)
			{
				throw new InvalidOperationException("The path to Microsoft office could not be determined.");
			}
		}

		/// <summary>
		/// Recursively reads a folder and all childeren folders. For every file
		/// found, the filename is added to the file list.
		/// </summary>
		/// <param name="folderPath">The path to read</param>
		/// <param name="fileList">The file list to add the files to.</param>
        public static void ReadFolder(string folderPath, ArrayList fileList, string basePath)
        {
            
            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);
            string[] folderList = Directory.GetDirectories(folderPath);

            foreach (string folder in folderList)
            {
                ReadFolder(folder, fileList, basePath);
            }

            string[] files = Directory.GetFiles(folderPath);
            foreach (string file in files)
            {
                if (Path.GetFileName(file).Substring(0, 1) == ".")
                {
                    continue;
                }
                fileList.Add(file.Replace(basePath + Path.DirectorySeparatorChar, ""));
            }
        }

		/// <summary>
		/// All folders in the specified folder path (including children, grandchedeline
		/// folders ++) will be added to the array list.
		/// </summary>
		/// <param name="folderPath"></param>
		/// <param name="folderList"></param>
        public static void ReadFolders(string folderPath, ArrayList folderList, string basePath)
        {
            
            string[] subfolders = Directory.GetDirectories(folderPath);
            foreach (string folder in subfolders)
            {
                ReadFolders(folder, folderList, basePath);
                folderList.Add(folder.Replace(basePath + Path.DirectorySeparatorChar, ""));
            }

        }

		/// <summary>
		/// Returns the report tree for the menu bar. Currently always
		/// returns an empty string.
		/// </summary>
		/// <param name="Reports"></param>
		/// <returns></returns>
		public static string ReturnReportTree(string[] Reports)
		{
            return "";
		}

		/// <summary>
		/// 
		/// Takes a hash table and converts it into a string which
		/// is serialisable. The new string can then be converted back
		/// to the hash table using the StringToHash method.
		/// 
		/// </summary>
		/// <param name="Table"></param>
		/// <returns></returns>
		public static string HashToString(Hashtable Table)
		{
			IDictionaryEnumerator en = Table.GetEnumerator();
			string f="";
			while(en.MoveNext())
			{
				f += en.Key+"=" + en.Value + "|";
			}
			return f;
		}

		/// <summary>
		/// 
		/// Takes a string converted from a hashtable using HashToString 
		/// and turns it back into its original hashtable.
		/// 
		/// </summary>
		/// <param name="HashString"></param>
		/// <returns></returns>
		public static Hashtable StringToHash(string HashString)
		{
			string[] arr = HashString.Split('|');
			Hashtable table = new Hashtable();
			for(int x=0;x<arr.Length;x++)
			{
				string s = arr[x];
				string[] sr = s.Split('=');
				if(sr.Length==2)
				{
					string name = sr[0];
					string val = sr[1];
					table.Add(name,val);
				}
			}
			return table;
		}

		/// <summary>
		/// 
		/// Returns the value of a given field in a given object
		/// using reflection.
		/// 
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="Obj"></param>
		/// <returns></returns>
		public static object ReturnObjectField(string FieldName,object Obj)
		{
			System.Type t = Obj.GetType();
			System.Reflection.FieldInfo fi = t.GetField(FieldName);
			return fi.GetValue(Obj);
		}

		/// <summary>
		/// 
		/// Returns a control from within the specified control name
		/// 
		/// </summary>
		/// <param name="ControlCollection"></param>
		/// <param name="ControlName"></param>
		/// <returns></returns>
		public static Control ReturnControl(ICollection ControlCollection,string ControlName)
		{
			return ReturnControl(ControlCollection,ControlName,false);
		}
		public static Control ReturnControl(ICollection ControlCollection,string ControlName,bool Descend)
		{
			foreach(object c in ControlCollection)
			{
				Control control = c as Control;
				if(control.Name==ControlName)
					return control;
				else
				{
					if(c.GetType().Name=="TabControl")
					{
						TabControl tb = c as TabControl;
						for(int x=0;x<tb.TabPages.Count;x++)
						{
							TabPage t = tb.TabPages[x];
							Control found = ReturnControl(t.Controls,ControlName,Descend);
							if(found!=null)
								return found;
						}
					}
					else
					{
						if(Descend)
						{
							Control found = ReturnControl(control.Controls,ControlName,true);
							if(found!=null)
							{
								return found;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 
		/// Turns a string such as an ' (speech mark) into a '' (2 speech marks)
		/// which is needed for queries.
		/// 
		/// </summary>
		/// <param name="Val"></param>
		/// <returns></returns>
		public static string QuoteString(string Val)
		{
			Val = Val.Replace("'","''");
			return Val;
		}

		/// <summary>
		/// 
		/// Takes a given data row and returns an string represenation
		/// which can be used in a sql query. This just breaks down the
		/// field and formats it according to its type.
		/// 
		/// </summary>
		/// <param name="Row"></param>
		/// <param name="FieldName"></param>
		/// <returns></returns>
		public static string ReturnFieldDataForQuery(DataRow Row,string FieldName)
		{
			return DataManager.ReturnFieldDataForQuery(Row,FieldName);
		}

		/// <summary>
		/// 
		/// Converts a string to an sql expression object.
		/// 
		/// </summary>
		/// <param name="exp"></param>
		/// <returns></returns>
		public static SqlExpression SqlExpressionFromString(string exp)
		{
			switch(exp)
			{
				case "Equals":
					return SqlExpression.Equals;
				case "GreaterThan":
					return SqlExpression.GreaterThan;
				case "LessThan":
					return SqlExpression.LessThan;
				case "Like":
					return SqlExpression.Like;
				case "LikeB":
					return SqlExpression.LikeB;
				case "LikeE":
					return SqlExpression.LikeE;
				case "NotEquals":
					return SqlExpression.NotEquals;
				default:
					return SqlExpression.Like;
			}
		}

		/// <summary>
		/// 
		/// Converts a string into an Sql type object
		/// 
		/// </summary>
		/// <param name="exp"></param>
		/// <returns></returns>
		public static SqlType SqlTypeFromString(string exp)
		{
			switch(exp)
			{
				case "Number":
					return SqlType.Number;
				case "BigNumber":
					return SqlType.BigNumber;
				case "Date":
					return SqlType.Date;
				case "String":
					return SqlType.String;
			}
			return SqlType.String;
		}


#endregion

	}
}
