/*
 * Checks a user's code and password against the user table, then records that user as current and
 * starts a minute-by-minute ping to the server. Privilege checks walk a backslash-separated
 * function code from its first segment down. Rows stored for the user's group are read first, then
 * rows stored for the user, so the deepest matching row wins and a user row overrides the group's
 * answer. A user with no group and no deciding row is allowed. The constructor loads the
 * permission items into a table keyed by permission name.
 */
using System;
using System.Text;

using Renlabex.Omega.Core;
using Renlabex.Omega.Core.SecurityManagement;
using Renlabex.Omega.Core.Interfaces;
using Renlabex.Omega.Core.Server;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Security.Cryptography;
using System.Timers;

namespace Renlabex.Omega
{
	using static Renlabex.Omega.Core.Managers;
    public class SecurityManager : MarshalByRefObject, ISecurityManager
    {
        private SecurityUser currentUser;

        /// <summary>
        /// Returning null gives this remoting object no lease, so a remote reference to it does not
        /// expire while the process runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        public SecurityUser CurrentUser
        {
            get { return currentUser; }
            set
            {
                currentUser = value;
            }
        }

        private Hashtable securityItems = new Hashtable();
        public SecurityManager()
        {
            ArrayList data = SecurityItem.GetItemList();
            foreach (SecurityItem item in data)
            {
                // Hashtable.Add throws on a repeated key, so two items with the same
                // PermissionName make construction fail.
                securityItems.Add(item.PermissionName, item);
            }
        }

        /// <summary>
        /// Results are 9090 for no such user, 9092 for inactive, 9091 for a bad password, 9099 for
        /// the licence limit (checked only when ignoreLicense is false) and 9001 for success. Only
        /// success changes currentUser and starts a ping timer.
        /// </summary>
        public SecurityMessage TestLogin(string Code, string Password, bool ignoreLicense)
        {
            // to lowercase
            Code = Code.ToLower();

            SHA256Managed sha = new SHA256Managed();

            // the form frmUserEdit saved before passwords took a salt of their own, kept to verify such a password
            string combined = "Omega.NET" + Code + Password.ToLower();
            // ASCII encoding turns any non-ASCII character into '?', so for this older format such
            // characters hash alike.
            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            byte[] arr = enc.GetBytes(combined);
            
            byte[] hashedArr = sha.ComputeHash(arr);
            string hashedPassword = Convert.ToBase64String(hashedArr);
            DataTable table = DataManager.Query("SELECT * FROM tblUser WHERE " + DataManager.ReturnExpressionAsString("user_code", Code, SqlExpression.Equals, SqlType.String));
            if (table.Rows.Count == 0)
            {
                return new SecurityMessage("9090", "User login attempt failed: No such user code.");
            }
            else
            {
                // If more than one row matches, only the first is used. A stored value with three
                // colon-separated parts is checked by deriving 32 bytes with SHA-256 PBKDF2, using
                // part one as the iteration count and part two as the base64 salt, and comparing
                // the base64 result with part three. In that format the password keeps its case.
                // Any other value must equal hashedPassword.
                DataRow row = table.Rows[0];
                // iterations:salt:hash, as frmUserEdit saves a password
                string[] stored = row["user_password"].ToString().Split(':');
                // The active flag is tested before the password, so an inactive user gets 9092
                // even with a wrong password. Only the text "False" blocks the login, so an empty
                // or null column counts as active.
                if (row["user_active"].ToString() == "False")
                    return new SecurityMessage("9092", "User login attempt failed: Login is not active.");
                else if (stored.Length == 3
                    ? Convert.ToBase64String(new Rfc2898DeriveBytes("Omega.NET" + Code + Password, Convert.FromBase64String(stored[1]), int.Parse(stored[0]), HashAlgorithmName.SHA256).GetBytes(32)) != stored[2]
                    : row["user_password"].ToString() != hashedPassword)
                {
                    return new SecurityMessage("9091", "User login attempt failed: Invalid password.");

                }
                else
                {
                    SecurityUser User = new SecurityUser();
                    User.Name = row["user_name"].ToString();
                    User.Code = row["user_code"].ToString();
                    User.Password = row["user_password"].ToString();
                    User.UserID = row["user_id"].ToString();
                    User.GroupID = row["group_id"].ToString();
                    // A non-numeric security_level, including an empty one, leaves Level at its
                    // default.
                    try { User.Level = int.Parse(row["security_level"].ToString()); }
                    catch (FormatException ex) { }
                    if (!ignoreLicense)
                    {
                        // The licence check runs after the password passes but before currentUser
                        // is set, so a refused login keeps the previous current user.
                        if (ServerCommunication.CheckConcurrentUsers())
                        {
                            return new SecurityMessage("9099", "License Limit Exceeded");
                        }
                    }
                    currentUser = User;
                    ServerCommunication.UserPing(currentUser);
                    // Each successful login creates and starts another timer, and every timer
                    // pings the same currentUser field.
                    StartPing();
                    return new SecurityMessage("9001", "User logged in successfully");
                }
            }
        }

        void StartPing()
        {
            // The timer keeps raising Elapsed every 60 seconds because AutoReset defaults to true.
            System.Timers.Timer logping = new System.Timers.Timer(60000);
            logping.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            logping.Start();
        }

        /// <summary>
        /// currentUser is read at each tick, so a later login or a set through CurrentUser changes
        /// who is pinged.
        /// </summary>
        void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ServerCommunication.UserPing(currentUser);
        }

        /// <summary>
        /// Any exception, such as a non-numeric ID, yields Access Denied. For example, if the group
        /// denies "Sales" and the user allows "Sales\Orders", then "Sales\Orders" starts as Denied
        /// from the group and ends as Allowed from the user.
        /// </summary>
        public SecurityMessage TestPrivilege(string Code, SecurityUser User, int minimumLevel)
        {
            try
            {
                SecurityState userPrivilege = SecurityState.Undecided;
                userPrivilege = TestByGroup(Code, User.GroupID);
                userPrivilege = TestByUser(Code, User.UserID, userPrivilege);
                // A user whose group is null, empty or "0" falls back to Allowed. A grouped user
                // with no matching row stays Undecided and is denied.
                if (userPrivilege == SecurityState.Undecided && (User.GroupID == null || User.GroupID == "0" || User.GroupID == ""))
                    userPrivilege = SecurityState.Allowed;
                if (userPrivilege == SecurityState.Allowed)
                {
                    return new SecurityMessage("1000", "Access Granted");
                }
                else
                {
                    return new SecurityMessage("1999", "Access Denied");
                }
            }
            catch (Exception ex)
            {
                return new SecurityMessage("1999", "Access Denied");
            }
        }

        public SecurityMessage TestPrivilege(string Code, SecurityUser User)
        {
            return TestPrivilege(Code, User, 0);
        }

        /// <summary>
        /// For code "A\B\C" the prefixes "A", "A\B" and "A\B\C" are tested in that order. Each
        /// prefix that has a row overwrites the result, so the deepest one decides. bool.Parse
        /// needs the state column to read True or False, or it throws.
        /// </summary>
        public SecurityState TestByGroup(string Code, string GroupID)
        {
            if (GroupID == null || GroupID == "" || GroupID == "0") return SecurityState.Undecided;

            string groupIdLiteral = ToIdLiteral(GroupID);
            string[] codebreakdown = Code.Split('\\');
            int count = 0;
            SecurityState hierarchyPermission = SecurityState.Undecided;

            string testPrivilege = "";
            for (int i = 0; i < codebreakdown.Length; i++)
            {
                if (testPrivilege != "")
                    testPrivilege += "\\";
                testPrivilege += codebreakdown[i];
                count = int.Parse(DataManager.ReturnValue("SELECT COUNT(*) FROM tblSecurityPriv WHERE group_id = " + groupIdLiteral + " AND security_func_code = " + DataManager.ReturnValueAsString(testPrivilege, SqlType.String)).ToString());
                if (count > 0)
                    hierarchyPermission = bool.Parse(DataManager.ReturnValue("SELECT security_priv_state FROM tblSecurityPriv WHERE group_id = " + groupIdLiteral + " AND security_func_code = " + DataManager.ReturnValueAsString(testPrivilege, SqlType.String)).ToString()) ? SecurityState.Allowed : SecurityState.Denied;
            }
            return hierarchyPermission;
        }

        /// <summary>
        /// This is the same walk as TestByGroup over user_id rows, starting from defaultState, so
        /// prefixes without a user row keep the group's answer.
        /// </summary>
        public SecurityState TestByUser(string Code, string UserID, SecurityState defaultState)
        {
            if (UserID == null || UserID == "" || UserID == "0") return defaultState;

            string userIdLiteral = ToIdLiteral(UserID);
            string[] codebreakdown = Code.Split('\\');
            int count = 0;
            SecurityState hierarchyPermission = defaultState;

            string testPrivilege = "";
            for (int i = 0; i < codebreakdown.Length; i++)
            {
                if (testPrivilege != "")
                    testPrivilege += "\\";
                testPrivilege += codebreakdown[i];
                count = int.Parse(DataManager.ReturnValue("SELECT COUNT(*) FROM tblSecurityPriv WHERE user_id = " + userIdLiteral + " AND security_func_code = " + DataManager.ReturnValueAsString(testPrivilege, SqlType.String)).ToString());
                if (count > 0)
                    hierarchyPermission = bool.Parse(DataManager.ReturnValue("SELECT security_priv_state FROM tblSecurityPriv WHERE user_id = " + userIdLiteral + " AND security_func_code = " + DataManager.ReturnValueAsString(testPrivilege, SqlType.String)).ToString()) ? SecurityState.Allowed : SecurityState.Denied;
            }
            return hierarchyPermission;
        }

        /// <summary>
        /// The ID is parsed as a 64-bit integer, which allows a sign and surrounding whitespace,
        /// and written back in invariant form, so " 007" becomes "7". Other text throws, and
        /// TestPrivilege turns that into Access Denied.
        /// </summary>
        private static string ToIdLiteral(string id)
        {
            return long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
    }
}
