/*
 * Holds one message's summary fields as plain public fields, with no logic or validation of their
 * values.
 */
using System;

namespace Win32Mapi {
    public class MailEnvelop {
        #region public properties
        public String id;
        public DateTime date;
        public String from;
        public String subject;
        public Boolean unread;
        public Int32 atts;
        #endregion
    }
}
