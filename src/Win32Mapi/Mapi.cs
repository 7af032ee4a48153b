/*
 * Wraps the Simple MAPI functions of MAPI32.DLL around one session. A caller calls Logon with a
 * parent window, then builds the next message with AddRecip, Attach or the names MultiAddress
 * returns, and sends it with Send. Send does not clear the recipient and attachment lists, so they
 * carry over to the next message until Reset is called. Each MAPI call stores its return code in
 * error, and Error turns that code into text. Send copies the lists into unmanaged arrays of
 * structures just for the call and frees them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Win32Mapi {
    /// <summary>
    /// Simple MAPI through MAPI32.DLL: one session, the recipients and attachments of the next
    /// message, the address book, and the code of the last call for Error().
    /// </summary>
    public class Mapi {
        #region Simple MAPI (mapi.h)
        /// <summary>
        /// Return code of a successful Simple MAPI call; Error uses return codes as indexes into
        /// errors, so 0 gives "Success.".
        /// </summary>
        private const Int32 SUCCESS_SUCCESS = 0;
        private const Int32 MAPI_TO = 1;
        private const Int32 MAPI_CC = 2;
        /// <summary>
        /// Lets MAPILogon show the mail client's logon dialog when it needs one.
        /// </summary>
        private const Int32 MAPI_LOGON_UI = 0x00000001;

        /// <summary>
        /// A class rather than a struct, so passing it by value to MAPISendMail marshals a pointer
        /// to the structure. The field order must match the native MapiMessage, and strings go out
        /// as ANSI char pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage {
            public Int32 reserved;
            public String subject;
            public String noteText;
            public String messageType;
            public String dateReceived;
            public String conversationID;
            public Int32 flags;
            public IntPtr originator;
            public Int32 recipCount;
            public IntPtr recips;
            public Int32 fileCount;
            public IntPtr files;
        }

        /// <summary>
        /// ToNative lays these out back to back in unmanaged memory, and MultiAddress reads MAPI's
        /// array with the same stride of Marshal.SizeOf.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc {
            public Int32 reserved;
            public Int32 recipClass;
            public String name;
            public String address;
            public Int32 eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc {
            public Int32 reserved;
            public Int32 flags;
            public Int32 position;
            public String pathName;
            public String fileName;
            public IntPtr fileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern Int32 MAPILogon(IntPtr uiParam, String profileName, String password, Int32 flags, Int32 reserved, out IntPtr session);

        [DllImport("MAPI32.DLL")]
        private static extern Int32 MAPILogoff(IntPtr session, IntPtr uiParam, Int32 flags, Int32 reserved);

        [DllImport("MAPI32.DLL")]
        private static extern Int32 MAPISendMail(IntPtr session, IntPtr uiParam, MapiMessage message, Int32 flags, Int32 reserved);

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern Int32 MAPIAddress(IntPtr session, IntPtr uiParam, String caption, Int32 editFields, String labels, Int32 recipCount, IntPtr recips, Int32 flags, Int32 reserved, out Int32 newRecipCount, out IntPtr newRecips);

        [DllImport("MAPI32.DLL")]
        private static extern Int32 MAPIFreeBuffer(IntPtr buffer);

        /// <summary>
        /// Indexed by Simple MAPI return code, from 0 to 26; for example, code 1 gives "The user
        /// cancelled.".
        /// </summary>
        private static readonly String[] errors = {
            "Success.", "The user cancelled.", "General MAPI failure.", "Logon failed.", "Disk full.",
            "Not enough memory.", "Access denied.", "Unknown error.", "Too many sessions open.", "Too many attachments.",
            "Too many recipients.", "Attachment not found.", "Attachment could not be opened.", "Attachment could not be written.", "Unknown recipient.",
            "Bad recipient type.", "No messages.", "Invalid message.", "Text too large.", "Invalid session.",
            "Type not supported.", "Ambiguous recipient.", "Message in use.", "Network failure.", "Invalid edit fields.",
            "Invalid recipients.", "Not supported."
        };
        #endregion

        #region private members
        private IntPtr window;
        /// <summary>
        /// IntPtr.Zero until Logon stores a handle; Logoff sets it back to zero.
        /// </summary>
        private IntPtr session;
        /// <summary>
        /// The code of the most recent MAPI call, read by Error and by the Boolean results of
        /// MultiAddress and Send.
        /// </summary>
        private Int32 error;
        private List<MapiRecipDesc> recips = new List<MapiRecipDesc>();
        private List<MapiFileDesc> files = new List<MapiFileDesc>();
        #endregion

        #region public methods
        /// <summary>
        /// Opens a session; the window is the parent of any dialog the mail client shows.
        /// </summary>
        public void Logon(IntPtr hwnd) {
            window = hwnd;
            // A null profile and password, together with MAPI_LOGON_UI, leave the choice of
            // profile to the mail client.
            error = MAPILogon(window, null, null, MAPI_LOGON_UI, 0, out session);
        }

        /// <summary>
        /// Forgets the recipients and attachments gathered so far.
        /// </summary>
        public void Reset() {
            recips.Clear();
            files.Clear();
        }

        /// <summary>
        /// Lets the user pick recipients from the address book; false when cancelled or failed.
        /// </summary>
        public Boolean MultiAddress(String caption, out String[] names, out String[] addresses) {
            Int32 count;
            IntPtr list;
            names = null;
            addresses = null;
            // One edit field, no labels and no starting recipients; MAPI allocates the returned
            // list, which has to be released with MAPIFreeBuffer.
            error = MAPIAddress(session, window, caption, 1, null, 0, IntPtr.Zero, 0, 0, out count, out list);
            if (error != SUCCESS_SUCCESS)
                return false;
            names = new String[count];
            addresses = new String[count];
            Int32 size = Marshal.SizeOf(typeof(MapiRecipDesc));
            for (Int32 i = 0; i < count; i++) {
                // Recipient i lies i * size bytes past the start of the list. PtrToStructure
                // copies the strings into managed strings, which stay valid after the buffer is
                // freed.
                MapiRecipDesc recip = (MapiRecipDesc)Marshal.PtrToStructure(list + i * size, typeof(MapiRecipDesc));
                names[i] = recip.name;
                addresses[i] = recip.address;
            }
            MAPIFreeBuffer(list);
            return true;
        }

        /// <summary>
        /// Adds a recipient to the next message, as To or as Cc.
        /// </summary>
        public void AddRecip(String address, String name, Boolean cc) {
            MapiRecipDesc recip = new MapiRecipDesc();
            recip.recipClass = cc ? MAPI_CC : MAPI_TO;
            recip.name = name;
            recip.address = address;
            recips.Add(recip);
        }

        /// <summary>
        /// Attaches a file to the next message.
        /// </summary>
        public void Attach(String path) {
            MapiFileDesc file = new MapiFileDesc();
            // A position of -1 attaches the file without placing it in the body text.
            file.position = -1;
            file.pathName = path;
            file.fileName = System.IO.Path.GetFileName(path);
            files.Add(file);
        }

        /// <summary>
        /// Sends the message to the recipients with the attachments; false when it failed.
        /// </summary>
        public Boolean Send(String subject, String body) {
            MapiMessage message = new MapiMessage();
            message.subject = subject;
            message.noteText = body;
            message.recipCount = recips.Count;
            message.recips = ToNative(recips);
            message.fileCount = files.Count;
            message.files = ToNative(files);
            // The finally block frees the unmanaged arrays even when the call throws, for example
            // when MAPI32.DLL can't be loaded.
            try {
                error = MAPISendMail(session, window, message, 0, 0);
            }
            finally {
                // The counts must be the ones ToNative used; the lists are not changed between the
                // two calls.
                FreeNative<MapiRecipDesc>(message.recips, recips.Count);
                FreeNative<MapiFileDesc>(message.files, files.Count);
            }
            return error == SUCCESS_SUCCESS;
        }

        /// <summary>
        /// Tells what the last Simple MAPI call answered.
        /// </summary>
        public String Error() {
            // Codes outside the table give text such as "Unknown error 30.".
            if (error < 0 || error >= errors.Length)
                return "Unknown error " + error + ".";
            return errors[error];
        }

        /// <summary>
        /// Closes the session.
        /// </summary>
        public void Logoff() {
            // Without a session nothing is called, and error keeps the previous code.
            if (session == IntPtr.Zero)
                return;
            error = MAPILogoff(session, window, 0, 0);
            session = IntPtr.Zero;
        }
        #endregion

        #region private methods
        private static IntPtr ToNative<T>(List<T> items) {
            Int32 size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * items.Count);
            for (Int32 i = 0; i < items.Count; i++)
                Marshal.StructureToPtr(items[i], block + i * size, false);
            return block;
        }

        /// <summary>
        /// Must get the same T and count as the matching ToNative. DestroyStructure frees the
        /// strings of each element before the block itself is freed.
        /// </summary>
        private static void FreeNative<T>(IntPtr block, Int32 count) {
            Int32 size = Marshal.SizeOf(typeof(T));
            for (Int32 i = 0; i < count; i++)
                Marshal.DestroyStructure(block + i * size, typeof(T));
            Marshal.FreeHGlobal(block);
        }
        #endregion
    }
}
