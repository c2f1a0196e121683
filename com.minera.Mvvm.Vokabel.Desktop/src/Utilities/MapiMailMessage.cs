/*
 * Sends a mail through the Simple MAPI function MAPISendMail in MAPI32.DLL, so the user's mail
 * client opens its compose window with subject, body, recipients and attachments filled in.
 * ShowDialog copies the managed fields into unmanaged memory. RecipientCollection builds an array
 * of MapiRecipDesc structs through its disposable InteropRecipientCollection, and ShowDialog lays
 * out an array of MapiFileDesc structs for the file paths. Both arrays live only for the duration
 * of the call. Their marshaled strings are released with DestroyStructure before each block is
 * freed with FreeHGlobal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Mime;
using System.Runtime.Versioning;
using System.Windows;
using File = System.IO.File;
using System.Net.Mail;

namespace com.minera.Mvvm.Vokabel.Desktop.Utilities
{
    /// <summary>
    /// A mail that is handed to the user's mail client through Simple MAPI, which shows the
    /// client's send window with subject, body, recipients and attached files filled in.
    /// </summary>
    public class MapiMailMessage
    {
        /// <summary>
        /// The MAPI recipient class codes.
        /// </summary>
        public enum RecipientType : int
        {
            /// <summary>
            /// These numbers are passed to MAPI unchanged as the recipient class, so they must keep
            /// these values.
            /// </summary>
            To = 1,
            CC = 2,
            BCC = 3
        };

        /// <summary>
        /// Subject and Body are marshaled as ANSI strings, so characters outside the current ANSI
        /// code page may not arrive intact.
        /// </summary>
        public string Subject;

        public string Body;

        /// <summary>
        /// Recipients and Files start out empty. With no entries, ShowDialog passes a count of zero
        /// and a null pointer for that list.
        /// </summary>
        public RecipientCollection Recipients = new RecipientCollection();

        /// <summary>
        /// Full paths of the files to attach.
        /// </summary>
        public List<string> Files = new List<string>();

        public MapiMailMessage()
        {
        }

        public MapiMailMessage(string subject, string body)
        {
            Subject = subject;
            Body = body;
        }

        /// <summary>
        /// Shows the mail client's send window. Returns the MAPI result code, 0 on success.
        /// </summary>
        public int ShowDialog()
        {
            MAPIHelperInterop.MapiMessage message = new MAPIHelperInterop.MapiMessage();
            message.Subject = Subject;
            message.NoteText = Body;

            // The using block releases the recipient array and its strings even when MAPISendMail
            // throws.
            using (RecipientCollection.InteropRecipientCollection interopRecipients = Recipients.GetInteropRepresentation())
            {
                // Count and pointer must agree, because MAPI reads RecipientCount entries starting
                // at Handle; with no recipients, Handle is IntPtr.Zero.
                message.RecipientCount = Recipients.Count;
                message.Recipients = interopRecipients.Handle;

                // Each attachment takes one slot of fileDescSize bytes. For three files the buffer
                // holds 3 * fileDescSize bytes, with entry i at offset i * fileDescSize.
                int fileDescSize = Marshal.SizeOf(typeof(MAPIHelperInterop.MapiFileDesc));
                message.FileCount = Files.Count;
                message.Files = Files.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(Files.Count * fileDescSize);
                try
                {
                    IntPtr runPtr = message.Files;
                    foreach (string file in Files)
                    {
                        MAPIHelperInterop.MapiFileDesc fileDesc = new MAPIHelperInterop.MapiFileDesc();
                        // A position of -1 leaves the attachment's place in the body text
                        // unspecified.
                        fileDesc.Position = -1;
                        fileDesc.Path = file;
                        // Name is the bare file name without its directory, while Path keeps the
                        // full path MAPI reads the file from.
                        fileDesc.Name = Path.GetFileName(file);
                        // fDeleteOld is false because the slot is freshly allocated, uninitialized
                        // memory with no earlier strings to free.
                        Marshal.StructureToPtr(fileDesc, runPtr, false);
                        runPtr += fileDescSize;
                    }

                    // No session or parent window handle is passed. MAPI_LOGON_UI allows MAPI to
                    // ask for a logon, and MAPI_DIALOG shows the compose window instead of sending
                    // at once.
                    return MAPIHelperInterop.MAPISendMail(IntPtr.Zero, IntPtr.Zero, message,
                        MAPIHelperInterop.MAPI_LOGON_UI | MAPIHelperInterop.MAPI_DIALOG, 0);
                }
                finally
                {
                    // StructureToPtr allocated unmanaged copies of Path and Name in every slot,
                    // and DestroyStructure frees them before the buffer itself is released.
                    IntPtr runPtr = message.Files;
                    for (int i = 0; i < Files.Count; i++)
                    {
                        Marshal.DestroyStructure(runPtr, typeof(MAPIHelperInterop.MapiFileDesc));
                        runPtr += fileDescSize;
                    }

                    if (message.Files != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(message.Files);
                    }
                }
            }
        }

        /// <summary>
        /// These declarations mirror the Simple MAPI structures and entry point. Field order and
        /// types must match the native layout, because the fields are marshaled sequentially with
        /// ANSI strings.
        /// </summary>
        internal class MAPIHelperInterop
        {
            public const int MAPI_LOGON_UI = 0x1;

            public const int MAPI_DIALOG = 0x8;

            /// <summary>
            /// Declared as a class, not a struct, so passing it by value to MAPISendMail marshals a
            /// pointer to the structure.
            /// </summary>
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public class MapiMessage
            {
                public int Reserved = 0;
                public string Subject;
                public string NoteText;
                /// <summary>
                /// MessageType, DateReceived, ConversationID, Flags and Originator are never set
                /// here, so they reach MAPI as null pointers or zero.
                /// </summary>
                public string MessageType;
                public string DateReceived;
                public string ConversationID;
                public int Flags;
                public IntPtr Originator = IntPtr.Zero;
                public int RecipientCount;
                public IntPtr Recipients = IntPtr.Zero;
                public int FileCount;
                public IntPtr Files = IntPtr.Zero;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MapiRecipDesc
            {
                public int Reserved;
                public int RecipientClass;
                public string Name;
                public string Address;
                public int EntryIdSize;
                public IntPtr EntryId;
            }

            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
            public struct MapiFileDesc
            {
                public int Reserved;
                public int Flags;
                public int Position;
                public string Path;
                public string Name;
                /// <summary>
                /// Type stays zero, so no file type descriptor is sent with an attachment.
                /// </summary>
                public IntPtr Type;
            }

            [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
            public static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);
        }
    }

    /// <summary>
    /// Describes one mail recipient. RecipientType stays To unless the constructor used sets it.
    /// </summary>
    public class Recipient
    {
        public string Address;
        public string DisplayName;

        public MapiMailMessage.RecipientType RecipientType = MapiMailMessage.RecipientType.To;

        public Recipient(string address)
        {
            Address = address;
        }
        public Recipient(string address, string displayName)
        {
            Address = address;
            DisplayName = displayName;
        }
        public Recipient(string address, MapiMailMessage.RecipientType recipientType)
        {
            Address = address;
            RecipientType = recipientType;
        }
        public Recipient(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            Address = address;
            DisplayName = displayName;
            RecipientType = recipientType;
        }

        /// <summary>
        /// Without a display name, the address goes into Name and Address stays null. Otherwise
        /// Name gets the display name and Address the address. The enum value becomes the recipient
        /// class.
        /// </summary>
        internal MapiMailMessage.MAPIHelperInterop.MapiRecipDesc GetInteropRepresentation()
        {
            MapiMailMessage.MAPIHelperInterop.MapiRecipDesc desc =
                new MapiMailMessage.MAPIHelperInterop.MapiRecipDesc();
            if (DisplayName == null)
            {
                desc.Name = Address;
            }
            else
            {
                desc.Name = DisplayName;
                desc.Address = Address;
            }
            desc.RecipientClass = (int)RecipientType;
            return desc;
        }
    }

    /// <summary>
    /// A typed list of Recipient objects on top of CollectionBase. Every Add overload wraps its
    /// arguments in a new Recipient, and the indexer casts items back from the untyped base list.
    /// </summary>
    public class RecipientCollection : CollectionBase
    {
        public void Add(Recipient value)
        {
            base.List.Add(value);
        }
        public void Add(string address)
        {
            this.Add(new Recipient(address));
        }
        public void Add(string address, string displayName)
        {
            this.Add(new Recipient(address, displayName));
        }
        public void Add(string address, MapiMailMessage.RecipientType recipientType)
        {
            this.Add(new Recipient(address, recipientType));
        }
        public void Add(string address, string displayName, MapiMailMessage.RecipientType recipientType)
        {
            this.Add(new Recipient(address, displayName, recipientType));
        }

        public Recipient this[int index]
        {
            get
            {
                return (Recipient)base.List[index];
            }
        }

        /// <summary>
        /// Each call allocates fresh unmanaged memory, which the caller must release with Dispose.
        /// </summary>
        internal InteropRecipientCollection GetInteropRepresentation()
        {
            return new InteropRecipientCollection(this);
        }
        /// <summary>
        /// Owns one unmanaged block of consecutive MapiRecipDesc structs and frees it in Dispose.
        /// Being a struct, its copies share one handle, so only one copy may be disposed.
        /// </summary>
        internal struct InteropRecipientCollection : IDisposable
        {
            public InteropRecipientCollection(RecipientCollection outer)
            {
                _count = outer.Count;
                // With no recipients nothing is allocated, Handle stays IntPtr.Zero, and Dispose
                // has nothing to do.
                if (_count == 0)
                {
                    _handle = IntPtr.Zero;
                    return;
                }
                int structSize = Marshal.SizeOf(typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc));
                // For two recipients the block is 2 * structSize bytes, with the second descriptor
                // at _handle + structSize.
                _handle = Marshal.AllocHGlobal(_count * structSize);
                IntPtr runPtr = _handle;
                foreach (Recipient recipient in outer)
                {
                    MapiMailMessage.MAPIHelperInterop.MapiRecipDesc interopRecipient =
                        recipient.GetInteropRepresentation();
                    Marshal.StructureToPtr(interopRecipient, runPtr, false);
                    unchecked
                    {
                        runPtr += structSize;
                    }
                }
            }

            public IntPtr Handle
            {
                get
                {
                    return _handle;
                }
            }

            public void Dispose()
            {
                if (_handle != IntPtr.Zero)
                {
                    Type interopType = typeof(MapiMailMessage.MAPIHelperInterop.MapiRecipDesc);
                    int structSize = Marshal.SizeOf(interopType);
                    IntPtr runPtr = _handle;
                    for (int i = 0; i < _count; i++)
                    {
                        // Frees the Name and Address strings that StructureToPtr allocated for
                        // each entry, before the block itself is freed.
                        Marshal.DestroyStructure(runPtr, interopType);
                        unchecked
                        {
                            runPtr += structSize;
                        }
                    }

                    Marshal.FreeHGlobal(_handle);

                    // Resetting the handle and count makes a second Dispose on this instance do
                    // nothing.
                    _handle = IntPtr.Zero;
                    _count = 0;
                }
            }

            private IntPtr _handle;
            private int _count;
        }
    }
}
