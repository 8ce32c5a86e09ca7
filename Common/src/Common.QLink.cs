/*
 * Splits and builds link strings made of a display text, '#', and an identifier.
 * QLinkClickedEventArgs exposes the two parts of a clicked link, and RichEditLink is a cloneable
 * link value that parses and formats them. Both types use RichEditLink.C_Link_Sign as the
 * separator, so ToLinkString output is the form Parse and QLinkClickedEventArgs expect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ZenmeMex.Common
{
    #region class QLinkClickedEventArgs
    public class QLinkClickedEventArgs : LinkClickedEventArgs
    {
        /// <summary>
        /// link Display Text, Link Url.
        /// </summary>
        private string fLinkID = String.Empty;
        private string fDisplayText = String.Empty;

        public System.Drawing.Point Location { get; set; }

        public String LinkID => fLinkID;

        public string DisplayText => fDisplayText;

        public new String LinkText => base.LinkText;

        public QLinkClickedEventArgs(string aLinkText)
            : base(aLinkText)
        {
            // Empty pieces are dropped, so 'sytables#10' gives DisplayText 'sytables' and LinkID
            // '10'. Any text that does not yield exactly two pieces, such as 'a#b#c' or '#10',
            // leaves both empty.
            string[] lValues = aLinkText.Split(new string[] { RichEditLink.C_Link_Sign },
                StringSplitOptions.RemoveEmptyEntries);
            if (lValues.Length == 2)
            {
                fDisplayText = lValues[0];
                fLinkID = lValues[1];
            }

        }
    }
    #endregion

    #region class RichEditLink
    [System.Diagnostics.DebuggerDisplay("RichEditLink: LinkID:{LinkID} LinkText:{LinkText}")]
    public class RichEditLink: ICloneable
    {
        /// <summary>
        /// Split sign of RichEdit's Hyber Link, if sql's hypberlink is like "sytables#10", #is the spl9it sign.
        /// </summary>
        public const string C_Link_Sign = "#";
        private string fLinkText = String.Empty;
        private string fLinkID = String.Empty;

        public string LinkText
        {
            get => fLinkText;
            set => fLinkText = value;
        }

        public string LinkID
        {
            get => fLinkID;
            set => fLinkID = value;
        }

        public RichEditLink()
        {
            
        }

        public RichEditLink(string aLinkText,string aLinkID)
        {
            fLinkText = aLinkText;
            fLinkID = aLinkID;
        }

        public static RichEditLink Parse(string aLinkText)
        {
            if (String.IsNullOrEmpty(aLinkText))
            {
                throw new Exception(rcDevExpressCommonControls.LinkStringCannotBeNullOrEmpty);
            }

            // Parse is strict where the event argument is lenient: anything other than exactly two
            // non-empty pieces raises FormatException instead of leaving empty parts.
            string[] lValues = aLinkText.Split(new string[] { RichEditLink.C_Link_Sign },StringSplitOptions.RemoveEmptyEntries);
            if (lValues.Length != 2)
            {
                throw new FormatException(rcDevExpressCommonControls.InvalidLinkStringCorrectLinkMustBeStrAStrB);
            }
            return new RichEditLink(lValues[0], lValues[1]);
        }

        /// <summary>
        /// Returns the empty string rather than the link; ToLinkString gives the text form.
        /// </summary>
        public override string ToString()
        {
            return String.Empty;
        }

        /// <summary>
        /// Inverse of Parse: Parse(ToLinkString()) gives back equal parts only while neither part
        /// is empty or contains '#'.
        /// </summary>
        public virtual string ToLinkString()
        {
            return LinkText + C_Link_Sign + LinkID;
        }

        public object Clone()
        {
            return new RichEditLink(LinkText,LinkID);
        }
    }
    #endregion
}
