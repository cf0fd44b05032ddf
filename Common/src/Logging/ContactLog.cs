/*
 * Declares a contact log whose attribute pairs event codes with messages. When log data parses as
 * an integer, InterpretLogData looks up that record's name through a DataManager query; otherwise
 * it returns an empty string.
 */
using Renlabex.Omega.Controls.Core.Logging;

namespace Renlabex.Omega.Logging
{
	using static Renlabex.Omega.Core.Managers;
    [Log("1001", "New contact created", 
        "1002", "New family created",
        "1003", "New marriage created", 
        "1004", "Contact saved", 
        "1005", "Contact deleted", 
        "1006", "Contact marked departed",
        "1007", "Envelope allocated",
        "1008", "Contact moved to new family",
        "1009", "Record saved",
        "1010", "Contact marked deceased")]
    public class ContactLog : LogBase
    {
        public ContactLog(string code, string name)
            : base(code, name)
        {
        }

        public override void Process(string data)
        {
        }

        protected override string InterpretLogData(string data)
        {
            int index;
            // Non-numeric data, such as "abc", skips the query and yields "".
            if (int.TryParse(data, out index))
            {
                // Only the parsed integer is put into the query text.
                var name = DataManager.ReturnValue("SELECT record_name FROM tblRecord WHERE record_id = '" + index + "'");
                // A null result, such as when no record has that id, falls through to "".
                if (name != null)
                {
                    return name.ToString();
                }
            }

            return "";
        }
    }
}
