/*
 * Holds the fields of one incoming text message as plain settable strings plus a list of MediaInfo
 * attachments. It has no validation, defaults or behaviour of its own, so callers fill and read it
 * directly.
 */
using System.Collections.Generic;

namespace ReceivedSMSRegarding
{
    public class IncomingSMSData
    {
        #region Private Variables
        private string _smsMessageSid;
        private string _smsStatus;
        private string _body;
        private string _from;
        /// <summary>
        /// Starts as null because no constructor or initializer creates the list. Readers must
        /// check for null before iterating, and an empty list and null are distinct states.
        /// </summary>
        private List<MediaInfo> _mediaInfo;
        private string _to;
        #endregion

        #region Public Properties
        public string SmsMessageSid
        {
            get
            {
                return _smsMessageSid;
            }
            set
            {
                _smsMessageSid = value;
            }
        }

        public string SmsStatus
        {
            get
            {
                return _smsStatus;
            }
            set
            {
                _smsStatus = value;
            }
        }

        public string Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }

        public string From
        {
            get
            {
                return _from;
            }
            set
            {
                _from = value;
            }
        }

        public List<MediaInfo> MediaInfo
        {
            get
            {
                return _mediaInfo;
            }
            // Stores the caller's list reference itself, so later changes through either reference
            // are seen by both.
            set
            {
                _mediaInfo = value;
            }
        }

        public string To
        {
            get
            {
                return _to;
            }
            set
            {
                _to = value;
            }
        }
        #endregion
    }
}
