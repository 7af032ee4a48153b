/*
 * Holds one attachment's position, path and name as plain public fields, with no logic.
 */
using System;

namespace Win32Mapi {
    public class MailAttach {
        #region public properties
        public Int32 position;
        public String path;
        public String name;
        #endregion
    }
}
