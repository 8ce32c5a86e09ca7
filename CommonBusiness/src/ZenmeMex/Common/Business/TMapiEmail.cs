/*
 * Gathers recipients and attachment paths in two lists, and on Send copies them into unmanaged
 * arrays, points a message at them and calls MAPISendMail with the stored window. Each array
 * allocated during Send is recorded and freed in its finally block, so it lives only for that
 * call. Logon only stores the window and Logoff only empties the lists; both lists carry over
 * between Send calls until then.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// A mail handed to the user's mail client through Simple MAPI (MAPISendMail): recipients and
    /// attachments are gathered first, Send shows the client's send dialog.
    /// </summary>
    public class TMapiEmail
    {
        /// <summary>
        /// Fields must keep the native structure's order and types, since the marshaler copies them
        /// in declaration order; being a class, it reaches MAPISendMail as a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiRecipDesc
        {
            public int Reserved;
            public int RecipClass;
            public string Name;
            public string Address;
            public int EIDSize;
            public IntPtr EntryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;
        private const int MAPI_TO = 1;
        private const int MAPI_CC = 2;

        private IntPtr FParentWindow;
        private readonly List<MapiRecipDesc> FRecips = new List<MapiRecipDesc>();
        private readonly List<string> FFiles = new List<string>();

        /// <summary>Remembers the window the mail dialog belongs to.</summary>
        public void Logon(IntPtr aParentWindow)
        {
            FParentWindow = aParentWindow;
        }

        /// <summary>
        /// Empties both lists; the stored window stays.
        /// </summary>
        public void Logoff()
        {
            FRecips.Clear();
            FFiles.Clear();
        }

        public void AddRecip(string aAddress, string aName, bool aCC)
        {
            FRecips.Add(new MapiRecipDesc { RecipClass = aCC ? MAPI_CC : MAPI_TO, Name = aName ?? aAddress, Address = "SMTP:" + aAddress });
        }

        public void Attach(string aFileName)
        {
            FFiles.Add(aFileName);
        }

        /// <summary>False with the MAPI error number in aErrMsg when the client refuses the mail.</summary>
        public bool Send(string aSubject, string aBody, out string aErrMsg)
        {
            MapiMessage vMsg = new MapiMessage { Subject = aSubject, NoteText = aBody };
            List<IntPtr> vBlocks = new List<IntPtr>();
            try
            {
                vMsg.RecipCount = FRecips.Count;
                // Boxing lets ToBlock serve both entry types; with no recipients the pointer stays
                // zero beside a count of 0.
                vMsg.Recips = ToBlock(FRecips.ConvertAll(r => (object)r), typeof(MapiRecipDesc), vBlocks);
                vMsg.FileCount = FFiles.Count;
                // Position -1 keeps each attachment out of the body text; FileName is only the
                // name part, so C:\tmp\r.pdf is shown as r.pdf.
                vMsg.Files = ToBlock(FFiles.ConvertAll(f => (object)new MapiFileDesc { Position = -1, PathName = f, FileName = Path.GetFileName(f) }), typeof(MapiFileDesc), vBlocks);
                int vError = MAPISendMail(IntPtr.Zero, FParentWindow, vMsg, MAPI_LOGON_UI | MAPI_DIALOG, 0);
                // Every nonzero code, including the user cancelling, is reported as its bare
                // number.
                aErrMsg = vError == 0 ? string.Empty : vError.ToString();
                return vError == 0;
            }
            finally
            {
                // Runs even when marshaling throws, so blocks from a failed Send are still
                // released.
                foreach (IntPtr vBlock in vBlocks)
                    Marshal.FreeHGlobal(vBlock);
            }
        }

        /// <summary>
        /// Lays the items side by side in one block, item i at offset i × Marshal.SizeOf, so with
        /// 24-byte entries item 2 sits at +48. The block is recorded before it is filled, so the
        /// caller frees it even if a copy throws; an empty list allocates nothing.
        /// </summary>
        private static IntPtr ToBlock(List<object> aItems, Type aType, List<IntPtr> aBlocks)
        {
            if (aItems.Count == 0)
                return IntPtr.Zero;
            int vSize = Marshal.SizeOf(aType);
            IntPtr vBlock = Marshal.AllocHGlobal(vSize * aItems.Count);
            aBlocks.Add(vBlock);
            for (int i = 0; i < aItems.Count; i++)
                Marshal.StructureToPtr(aItems[i], new IntPtr(vBlock.ToInt64() + i * vSize), false);
            return vBlock;
        }
    }
}
