/*
 * Holds one message as a plain data object: its identifier, type and type display name, recipient
 * and sender codes, sender name, body text and timestamp. Each field has a get/set property over a
 * private field. MessageBodyShort is the only derived, read-only value; it trims the body for
 * compact display.
 */
using System;

namespace Renlabex.Omega.Home.BlockControls
{
    public class Message
    {
        private string s_messageID;
        private string s_messageType;
        private string s_messageTypeName;
        private string s_userCode;
        private string s_userCodeFrom;
        private string s_userCodeFromName;
        private string s_messageBody;
        private DateTime d_messageTime;

        public string MessageID
        {
            get
            {
                return s_messageID;
            }
            set
            {
                 s_messageID = value;
            }
        }

        public string MessageType
        {
            get
            {
                return s_messageType;
            }
            set
            {
                s_messageType = value;
            }
        }

        public string MessageTypeName
        {
            get
            {
                return s_messageTypeName;
            }
            set
            {
                s_messageTypeName = value;
            }
        }

        public string UserCode
        {
            get
            {
                return s_userCode;
            }
            set
            {
                s_userCode = value;
            }
        }

        public string UserCodeFrom
        {
            get
            {
                return s_userCodeFrom;
            }
            set
            {
                s_userCodeFrom = value;
            }
        }

        public string UserCodeFromName
        {
            get
            {
                return s_userCodeFromName;
            }
            set
            {
                s_userCodeFromName = value;
            }
        }

        /// <summary>
        /// Returns a body of up to 40 characters unchanged. A longer body is cut to its first 40
        /// characters followed by "...", so a 50-character body yields 43 characters. It reads
        /// Length on the field directly, so MessageBody must be set before this is read.
        /// </summary>
        public string MessageBodyShort
        {
            get
            {
                if (s_messageBody.Length > 40) return s_messageBody.Substring(0, 40) + "...";
                else return s_messageBody;
            }
        }

        public string MessageBody
        {
            get
            {
                return s_messageBody;
            }
            set
            {
                s_messageBody = value;
            }
        }

        public DateTime MessageTime
        {
            get
            {
                return d_messageTime;
            }
            set
            {
                d_messageTime = value;
            }
        }

        /// <summary>
        /// Leaves every field at its default: the strings are null and MessageTime is
        /// DateTime.MinValue.
        /// </summary>
        public Message()
        {
        }

        public Message(string MessageID)
        {
        }
    }
}
