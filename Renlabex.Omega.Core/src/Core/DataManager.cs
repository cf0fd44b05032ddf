/*
 * Builds and connects the database manager chosen by the DbSource setting, or one pointed at the
 * remote database, and keeps the database schema in step with the module table definitions.
 * ConsolidateStructure walks every table definition in RelationshipManager.Tables. It creates
 * missing tables and hands existing ones to their own ConsolidateStructure. It then stores the
 * module XML length so that a later run under the debugger can skip the work when nothing has
 * changed. SanityCheck and ConsolidateStructure both work through Managers.DataManager, so that
 * manager must be set up before either is called.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Collections;
using System.Net.NetworkInformation;
using Renlabex.Omega.Controls.Core.SecurityManagement;


namespace Renlabex.Omega.Core
{
    /// <summary>
    /// Exception that carries only a message; the serialization constructor and GetObjectData pass
    /// everything to Exception, so instances serialize with the base exception state.
    /// </summary>
    [Serializable()]
    public class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message) { }
        public ConnectionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }

    public class DataManager
    {
        /// <summary>
        /// BitConverter writes each byte as two uppercase hex digits joined by dashes, and the
        /// dashes are then removed: bytes 0x0A, 0xFF become "0A-FF" and then "0AFF". An empty array
        /// gives an empty string.
        /// </summary>
        internal static string ByteArrayToHexString(byte[] bytes)
        {
            string ret = BitConverter.ToString(bytes); 
            ret = ret.Replace("-", ""); 
            return ret;
        }

        private static char[] hexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

        /// <summary>
        /// Picks the implementation from the DbSource setting and connects it before returning, so
        /// callers receive a connected manager; any value other than MSSQL or MSSQLMobile throws
        /// DataException.
        /// </summary>
        public static Interfaces.IDataManager CreateManager()
        {
            Interfaces.IDataManager dm = null;
            switch (Managers.SettingManager.CurrentSettings.DbSource)
            {
                case "MSSQL":
                    dm = new DataManagerMSSQL();
                    dm.Connect();
                    break;
                case "MSSQLMobile":
                    dm = new DataManagerMSSQLMobile();
                    dm.Connect();
                    break;
                default:
                    throw new System.Data.DataException("dbSource registry key is invalid");
            }
            return dm;
        }

        /// <summary>
        /// Always builds the SQL Server manager and fills in server, database and credentials from
        /// the remote settings before Connect, so the connection is made with those values.
        /// </summary>
        public static DataManagerMSSQL CreateRemoteManager()
        {
            DataManagerMSSQL dm;
            dm = new DataManagerMSSQL();
            dm.Database = Managers.SettingManager.CurrentSettings.DbRemoteDatabase;
            dm.Server = Managers.SettingManager.CurrentSettings.DbRemoteHost;
            dm.Username = Managers.SettingManager.CurrentSettings.DbRemoteUsername;
            dm.Password = Managers.SettingManager.CurrentSettings.DbRemotePassword;
            dm.Connect(Managers.SettingManager.CurrentSettings.DbRemoteDatabase);

            return dm; ;
        }
                
        /// <summary>
        /// Inserts an admin user row when the count of users with code admin comes back as "0". Any
        /// exception from the count or the insert is caught and discarded, so this method never
        /// throws.
        /// </summary>
        public static void SanityCheck()
        {
            try
            {
                string sanityCheck = Managers.DataManager.ReturnValue("SELECT COUNT(*) FROM tblUser WHERE user_code = 'admin'").ToString();

                if (sanityCheck == "0")
                {
                    Managers.DataManager.Execute("INSERT INTO tblUser (user_code,user_name,user_password,user_active,security_level) VALUES ( 'admin', 'Administrator','<ADMIN_PASSWORD_HASH>',1,4 )");
                }
            }
            catch(Exception)
            {

            }
        }

        public static void ConsolidateStructure()
        {
            Interfaces.IDataManager dm = Managers.DataManager;
            long xmlSize; 

            // Check quickly to see if the xml file size has changed since we last run.  This is
            // only done while a debugger is attached in order to save development time.  Otherwise
            // the full structure update is always run.
            if (Debugger.IsAttached)
            {
                // Starts at 0, so a missing or unparsable lastXmlSize setting forces the full
                // update unless the module XML length is also 0.
                xmlSize = 0;
                try
                {
                    xmlSize = int.Parse(SettingManager.ReturnDbSetting("lastXmlSize", "0"));
                }
                catch(Exception)
                {
                    // ignore
                }

                if (xmlSize == Managers.ModuleInventory.ModuleXmlLength)
                {
                    // No changes to Structure.
                    return;
                }
            }

            // tableList holds the table names found in the database, and each existing table is
            // removed from it below. That removal requires the definition's name to appear in the
            // list exactly as written, because IndexOf returns -1 otherwise and RemoveAt then
            // throws.
            IDictionaryEnumerator enumerator = Managers.RelationshipManager.Tables.GetEnumerator();
            ArrayList tableList = dm.ReturnTableList();

            while (enumerator.MoveNext())
            {
                Table currTable = enumerator.Value as Table;
                System.Console.WriteLine("Processing Table: " + currTable.TableName);
                if (!dm.TableExists(currTable.TableName))
                {
                    // Table doesn't exist.  Create it.
                    System.Console.WriteLine("Creating Table: " + currTable.TableName);
                    dm.CreateTable(currTable);

                    if (currTable.StaticData)
                    {
                        // This pretty much means this is a type table.
                        currTable.ConsolidateData(dm);
                    }

                }
                else
                {
                    // Table exists, make sure it has all the fields required
                    // and add the ones that don't.
                    currTable.ConsolidateStructure(dm);
                    if (currTable.StaticData)
                    {
                        // This pretty much means this is a type table.
                        currTable.ConsolidateData(dm);
                    }
                    // Remove it from the list of tables in the DB, we
                    // don't want to delete it
                    tableList.RemoveAt(tableList.IndexOf(currTable.TableName));
                }
            }

            // Saved on every run, not only under the debugger, so the next debug session has a
            // value to compare against.
            SettingManager.SetDbSetting("lastXmlSize", Managers.ModuleInventory.ModuleXmlLength.ToString());
        }
    }
}
