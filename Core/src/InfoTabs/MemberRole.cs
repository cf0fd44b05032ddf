/*
 * Shows one record's forename and lets the user pick its family role from tblFamilyRoles, then
 * writes the choice back to tblRecord. LoadMemberRole must run before Save, because it stores the
 * record id that Save's UPDATE targets, and both build their SQL numbers through ToSqlNumber.
 */
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using Renlabex.Omega.Core;

namespace Renlabex.Omega.InfoTabs
{
	using static Renlabex.Omega.Core.Managers;
    public partial class MemberRole : UserControl
    {
        public MemberRole()
        {
            InitializeComponent();

            DataTable results = DataManager.Query("SELECT * FROM tblFamilyRoles");
            record_family_role.DisplayMember = "RoleName";
            record_family_role.ValueMember = "RoleID";

            record_family_role.DataSource = results;
            // tblFamilyRoles needs at least one row, since selecting index 0 of an empty list
            // throws.
            record_family_role.SelectedIndex = 0;
        }

        private string recordId;

        private static string ToSqlNumber(string value)
        {
            long number;
            // NumberStyles.Integer allows surrounding spaces and a sign, so " -7 " becomes "-7",
            // while "4a" or null becomes the literal NULL.
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "NULL";
        }

        public void LoadMemberRole( string recordID)
        {
            this.recordId = recordID;

            string strSQL = @"SELECT person_forename, record_family_role 
            FROM tblRecord LEFT JOIN tblPerson ON tblRecord.record_id = tblPerson.record_id
            WHERE tblRecord.record_id = " + ToSqlNumber(recordID);

            DataTable results = DataManager.Query(strSQL);

            // Expects an existing record: with no matching row, Rows[0] throws.
            lblName.Text = results.Rows[0]["person_forename"].ToString();
            record_family_role.SelectedValue = results.Rows[0]["record_family_role"].ToString();
        }

        public void Save()
        {
            if (record_family_role.SelectedValue != null)
            {
                string strSQL = "UPDATE tblRecord SET record_family_role = " + ToSqlNumber(record_family_role.SelectedValue.ToString()) +
                    " WHERE record_id = " + ToSqlNumber(recordId) ;

                DataManager.Execute(strSQL);
            }
        }
    }
}
