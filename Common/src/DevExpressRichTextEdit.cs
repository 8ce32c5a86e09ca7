/*
 * A WinForms RichTextBox subclass that fills itself from RTF templates with numbered placeholders,
 * turns chosen arguments into clickable links, can look like a label or a transparent surface, and
 * can resize itself to fit its text. RtfFormatWithLink drives the main path: it escapes the
 * template, substitutes arguments through RtfFormat, finds where each link argument lands in the
 * plain text, inserts each link with InsertLink and rebuilds a DevExpress popup menu that shows
 * each link with a few words of context. Text and size changes funnel into ResetSizeByAuto, and
 * two nesting counters keep resizing from recursing or running in the middle of an update. Copy
 * and cut are post-processed so that the hidden link identifiers do not reach the clipboard text.
 * The static helpers share one hidden RichTextBox, one RichEditControl and one RTF dictionary
 * across every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Message = System.Windows.Forms.Message;
using System.Text;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Implements IUseCustomFont so a font service can push a font in through UseCustomFont(type,
    /// font). Link positions, popup items and auto-size counters are kept per instance, while the
    /// formatting helpers and their scratch controls are static.
    /// </summary>
    public class DevExpressRichTextEdit : RichTextBox, IUseCustomFont
    {
        /// <summary>
        /// GetSelectionLink maps a selection that fully carries the link effect to ValidLink and
        /// maps every other result to InvalidLink.
        /// </summary>
        public enum LinkStyle { NotLink, ValidLink, InvalidLink };

        /// <summary>
        /// Captured in the constructor after InitializeComponent and before Init.
        /// ChangeStyle(false) writes it back when leaving label style.
        /// </summary>
        private readonly Color FDefaultBackColor;
        /// <summary>
        /// Read by CreateParams, the BackColor override and OnPaintBackground, so all three switch
        /// together when Transparent changes.
        /// </summary>
        private bool FTransparent;
        private bool FAllowFocus = true; // Default true.
        /// <summary>
        /// Snapshot of Text taken at the outermost BeginUpdatingText. The final EndUpdatingText
        /// compares against it to decide whether a resize is needed.
        /// </summary>
        private string fOldText = string.Empty;
        /// <summary>
        /// Nesting depth of BeginUpdatingText/EndUpdatingText. While it is above zero,
        /// ResetSizeByAuto does nothing.
        /// </summary>
        private int FUpdatingText;
        /// <summary>
        /// Each key is the character index in this.Text at which that link's ToLinkString() was
        /// found. RtfFormatWithLink replaces the whole list and sets it to null when no argument is
        /// a link, so every reader checks for null first.
        /// </summary>
        private List<KeyValuePair<int, RichEditLink>> FLinkList = new List<KeyValuePair<int, RichEditLink>>();
        private bool FUseDefaultPopupMenuDisplayLink;
        private bool FEnableLink = true; // Default true.
        private RichEditAutoSizeMode FAutoSizeMode = RichEditAutoSizeMode.Horizontal; // Default Horizontal.
        /// <summary>
        /// Re-entrancy counter. Assigning Size inside ResetSizeByAuto raises OnSizeChanged, which
        /// calls ResetSizeByAuto again, and this counter turns that nested call into a no-op.
        /// </summary>
        private int FDuringAutoSize;
        private int FRowHeightMargin;
        /// <summary>
        /// Written after \fs in the RTF that InsertLink builds. RTF font sizes are in half-points,
        /// so 17 gives 8.5 pt.
        /// </summary>
        private int FLinkFontSize = 17;

        /// <summary>
        /// Scratch control used by IsSameText, so that both sides of a comparison pass through the
        /// same RTF writer.
        /// </summary>
        protected static readonly RichTextBox FInnerRichBox = new RichTextBox();
        /// <summary>
        /// Scratch control shared by every instance and by the static helpers. Each caller sets its
        /// content and reads it back right away, so whatever it holds between calls is not
        /// meaningful.
        /// </summary>
        protected static readonly RichEditControl FInnerRichEidtForFormat = new RichEditControl();
        /// <summary>
        /// Static map from one RTF string to another. It is filled only by SaveActualRTF and read
        /// only by LoadActualRTF.
        /// </summary>
        private static Dictionary<string, string> DictActualRTF = new Dictionary<string, string>();

        /// <summary>
        /// Records one substitution made by the private RtfFormat: where the placeholder started in
        /// the format string (with earlier substitutions already applied), which argument index it
        /// named, and that argument.
        /// </summary>
        private class FormatResult
        {
            private int fIndexOfString;
            private int fIndexOfArg;
            private object fArgObject;

            public int IndexOfString { get { return this.fIndexOfString; } }
            public int IndexOfArg { get { return this.fIndexOfArg; } }
            public object ArgObject { get { return this.fArgObject; } }

            public FormatResult(int aIndexOfString, int aIndexOfArg, object aArgObject)
            {
                this.fIndexOfString = aIndexOfString;
                this.fIndexOfArg = aIndexOfArg;
                this.fArgObject = aArgObject;
            }
        }

        /// <summary>
        /// Passed by ref into RtfFormat, which clears it before recording, so a reused collection
        /// never mixes results from two calls.
        /// </summary>
        private class FormatResultCollection : List<FormatResult>
        {
        }

        /// <summary>
        /// WM_SETFOCUS is dropped in WndProc when AllowFocus is false. WM_COPY and WM_CUT trigger
        /// the clipboard rewrite.
        /// </summary>
        private const int WM_SETFOCUS = 0x0007;
        private const int WM_CUT = 0x0300;
        private const int WM_COPY = 0x0301;

        /// <summary>
        /// Placeholders take the form \{n\}, which is an escaped literal brace in RTF. A
        /// placeholder that is never substituted therefore shows as plain "{n}" text instead of
        /// breaking the document.
        /// </summary>
        const string C_RTF_LeftBrace = @"\{";
        const string C_RTF_RightBrace = @"\}";
        const string C_LinkDisplay_Enable = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red0\green0\blue255;}\viewkind4\uc1\pard\f0\fs17\{0\}\cf1\ul\{1\}\cf0\ulnone\{2\}}"; //Here must use \{0},\{1} to escape the "{0}",{1} characters in string.Format.
        /// <summary>
        /// Same three-slot layout with a different colour-table entry. CreateMenuItem uses it when
        /// EnableLink is false.
        /// </summary>
        const string C_LinkDisplay_Disable = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1033\deflangfe1033{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma;}}{\colortbl ;\red172\green168\blue153;}\viewkind4\uc1\pard\f0\fs17\{0\}\cf1\ul\{1\}\cf0\ulnone\{2\}}"; //Here must use \{0},\{1} to escape the "{0}",{1} characters in string.Format.
        const string C_LinkDisplayEllipsis = "...";
        /// <summary>
        /// RemoveControlChar walks these characters in this order, so the order affects which cut
        /// point wins.
        /// </summary>
        private static char[] C_ControlCharList = new char[] { '\r', '\n', '\t' };

        #region const ids for message WM_USER
        /// <summary>
        /// Character-format messages for the native rich edit control. They are sent with
        /// SCF_SELECTION so they read or change only the current selection.
        /// </summary>
        private const int WM_USER = 0x0400;
        private const int EM_GETCHARFORMAT = WM_USER + 58;
        private const int EM_SETCHARFORMAT = WM_USER + 68;

        private const int SCF_SELECTION = 0x0001;
        private const int SCF_WORD = 0x0002;
        private const int SCF_ALL = 0x0004;
        #endregion

        /// <summary>
        /// CFE_LINK and CFM_LINK have the same value. SetSelectionStyle passes one as the mask and
        /// the other (or zero) as the effect.
        /// </summary>
        private const uint CFE_LINK = 0x0020;
        private const uint CFM_LINK = 0x00000020;
        /// <summary>
        /// Number of characters of context taken on each side of a link in the popup caption when
        /// no space bounds that context.
        /// </summary>
        private const int C_LinkDisplayVirtualTextLength = 5; // the virtual display text count for link.

        /// <summary>
        /// Raised by ResetSizeByAuto with the computed size. A handler that sets Handled makes
        /// NewSize the size that is applied.
        /// </summary>
        [Category("Quest"), Description("Enables you to measure the editor size manually.")]
        public event AutoResizeEventHandler AutoResize;

        /// <summary>
        /// Attaches pmDefault to this control through bmDefault as its context menu, or detaches
        /// it. The field starts false, so Init's assignment of true passes the inequality check and
        /// attaches the menu.
        /// </summary>
        [Category("Quest"), Description("Use a default popup menu to display the link. The default popup menu only has item when the editor contian any link.")]
        [DefaultValue(true)]
        public bool UseDefaultPopupMenuDisplayLink
        {
            get { return FUseDefaultPopupMenuDisplayLink; }
            set
            {
                if (FUseDefaultPopupMenuDisplayLink != value)
                {
                    FUseDefaultPopupMenuDisplayLink = value;
                    if (this.FUseDefaultPopupMenuDisplayLink)
                    {
                        this.bmDefault.SetPopupContextMenu(this, this.pmDefault);
                    }
                    else
                    {
                        this.bmDefault.SetPopupContextMenu(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Read only when a link is inserted (InsertLink) and when its menu item is built
        /// (CreateMenuItem). Changing it afterwards does not restyle links already in the document.
        /// </summary>
        [Category("Quest"), Description("Gets or sets a value indicating whether the link can respond to user interaction.")]
        [DefaultValue(true)]
        public bool EnableLink
        {
            get { return FEnableLink; }
            set { FEnableLink = value; }
        }

        /// <summary>
        /// Used only by InsertLink, as the \fs value of the inserted link RTF.
        /// </summary>
        public int LinkFontSize
        {
            get { return FLinkFontSize; }
            set { FLinkFontSize = value; }
        }

        /// <summary>
        /// The setter has an effect only in design mode. The getter just reports IsLabelStyle.
        /// </summary>
        [Category("Quest"), Description("Gets or sets the editor display like a label.")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool LabelStyleForDesigner
        {
            get { return IsLabelStyle; }
            set
            {
                if (DesignMode)
                {
                    ChangeStyle(value);
                }
            }
        }


        [Browsable(false), DefaultValue(false)]
        public bool IsLabelStyle
        {
            // True only when all four properties match what ChangeStyle(true) sets. Changing any
            // one of them afterwards makes this false.
            get
            {
                bool result = false;
                if (BorderStyle == BorderStyle.None && ScrollBars == RichTextBoxScrollBars.None &&
                    Cursor == Cursors.Default && ReadOnly)
                    result = true;
                return result;
            }
        }

        [Category("Quest"), Description("Gets or sets a value indicating whether the control display transparent background color.")]
        [DefaultValue(false)]
        public bool Transparent
        {
            get { return this.FTransparent; }
            set
            {
                this.FTransparent = value;
                // Assigns a different BorderStyle first so that the final assignment of the saved
                // value is a real change. The border ends up exactly as it was.
                BorderStyle oldBorderStyle = this.BorderStyle;
                if (oldBorderStyle == BorderStyle.None)
                    this.BorderStyle = BorderStyle.FixedSingle;
                else
                    this.BorderStyle = BorderStyle.None;

                // call set back to refresh.
                this.BorderStyle = oldBorderStyle;
            }
        }

        public override Color BackColor
        {
            // While Transparent is set, the stored base colour is hidden and Color.Transparent is
            // reported.
            get
            {
                if (this.Transparent)
                    return Color.Transparent;
                else
                    return base.BackColor;
            }
            set
            {
                // Assignments are ignored while Transparent is set, and Color.Transparent itself
                // is always ignored, so the base colour is never set to Transparent through this
                // property.
                if (!this.Transparent && value != Color.Transparent)
                {
                    base.BackColor = value;
                }
            }
        }

        [Category("Quest"), Description("Gets or sets a value indicating whether the control can receive focus.")]
        [DefaultValue(true)]
        public bool AllowFocus
        {
            get { return FAllowFocus; }
            // Clearing this removes the Selectable style, and WndProc additionally drops
            // WM_SETFOCUS, so focus cannot arrive by either route.
            set
            {
                if (FAllowFocus != value)
                {
                    FAllowFocus = value;
                    if (FAllowFocus)
                    {
                        this.SetStyle(ControlStyles.Selectable, true);
                    }
                    else
                    {
                        this.SetStyle(ControlStyles.Selectable, false);
                    }
                }
            }
        }

        [Category("Quest"), Description("Gets or sets a value indicating whether allow edit auto size.")]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.All)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(false)]
        public override bool AutoSize
        {
            get { return base.AutoSize; }
            // Turning AutoSize on resizes immediately. Turning it off leaves the current size as
            // it is.
            set
            {
                base.AutoSize = value;
                if (value)
                {
                    ResetSizeByAuto();
                }
            }
        }

        /// <summary>
        /// Behaves exactly like the base property. It is redeclared with DefaultValue(false) to
        /// match the value Init assigns.
        /// </summary>
        [DefaultValue(false)]
        public new bool DetectUrls
        {
            get { return base.DetectUrls; }
            set { base.DetectUrls = value; }
        }

        public new string Rtf
        {
            get { return base.Rtf; }
            // An ArgumentException from the base setter is swallowed, and the popup items are then
            // left alone. On success the popup items are cleared, so a caller that needs the link
            // menu must rebuild it afterwards, as RtfFormatWithLink does.
            set
            {
                try
                {
                    base.Rtf = value;
                    ClearPopupItem();
                }
                catch (ArgumentException) { }
            }
        }

        [Category("Quest"), Description("Gets or sets a value that specifies how the editor is automatically resized to display its entire contents. RichEditAutoSizeMode.Horizontal only work when ScrollBars is None and WordWrap is False.")]
        [DefaultValue(RichEditAutoSizeMode.Horizontal)]
        public RichEditAutoSizeMode AutoSizeMode
        {
            get { return FAutoSizeMode; }
            // Any mode other than None resizes at once. Setting None keeps the current size.
            set
            {
                FAutoSizeMode = value;
                if (value != RichEditAutoSizeMode.None)
                {
                    ResetSizeByAuto();
                }
            }
        }

        [Category("Quest"), Description("Gets or sets a value that specifies how the editor calculate the each row height for auto size.")]
        [DefaultValue(0)]
        public int RowHeightMargin
        {
            get { return FRowHeightMargin; }
            // Negative values are clamped, so -3 is stored as 0. A resize runs only when the
            // stored value actually changes.
            set
            {
                if (value < 0)
                {
                    value = 0;
                }
                if (FRowHeightMargin != value)
                {
                    FRowHeightMargin = value;
                    ResetSizeByAuto();
                }
            }
        }

        private bool IsDuringAutoSize
        {
            get { return FDuringAutoSize > 0; }
        }

        private bool IsUpdatingText { get { return FUpdatingText > 0; } }

        /// <summary>
        /// InitializeComponent must run before Init, because Init's UseDefaultPopupMenuDisplayLink
        /// assignment uses bmDefault and pmDefault.
        /// </summary>
        public DevExpressRichTextEdit()
        {
            InitializeComponent();
            FDefaultBackColor = this.BackColor;
            Init();
        }

        /// <summary>
        /// Sets Font and then applies the same font to a select-all selection, so that runs
        /// carrying their own RTF formatting also change. Finally the selection is cleared.
        /// </summary>
        public void UseCustomFont(CustomFontUserType type, Font newFont)
        {
            if (this.IsDisposed == false)
            {
                this.Font = newFont;
                this.SelectAll();
                this.SelectionFont = newFont;
                this.DeselectAll();
            }
        }

        private void UseCustomFont()
        {
            // Looks up the font configured for this editor type and applies it. When no font is
            // configured (null), the current formatting is kept.
            Font currentFont = CustomFontUtil.GetFont(ZenmeMex.Common.Business.CustomFontUserType.UCRichTextEdit, this);
            if (currentFont != null)
                UseCustomFont(ZenmeMex.Common.Business.CustomFontUserType.UCRichTextEdit, currentFont);
        }

        protected override void Dispose(bool disposing)
        {
            // Runs for both disposing values, before the designer components are disposed.
            CustomFontUtil.Unsubscribe(this);
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void Init()
        {
            this.DetectUrls = false;
            this.UseDefaultPopupMenuDisplayLink = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // While Transparent is set, one extra extended window style bit is added.
                // Otherwise the base parameters are returned untouched.
                if (this.Transparent)
                {
                    CreateParams result = base.CreateParams;
                    result.ExStyle |= 0x20;
                    return result;
                }
                else
                    return base.CreateParams;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Skips background painting while transparent, which goes together with the style bit
            // added in CreateParams.
            if (!this.Transparent)
            {
                base.OnPaintBackground(pevent);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            //Ensure the control focus if it is not allow focus.
            if (AllowFocus && this.ReadOnly)
            {
                this.Focus();
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Computes a size from the text and applies it, or hands it to AutoResize. It runs only
        /// when AutoSize is on, no resize is already running, and no BeginUpdatingText block is
        /// open.
        /// </summary>
        private void ResetSizeByAuto()
        {
            if (AutoSize && !IsDuringAutoSize && !IsUpdatingText)
            {
                BeginAutoSize();
                try
                {
                    int heigth = 0;
                    int offsetHeight = 0;
                    int sLength = this.Text.Length;
                    // The line of the last character plus one, so empty text still counts as one
                    // line.
                    int sLineCount = this.GetLineFromCharIndex(sLength) + 1;
                    int sBorderAreaHeight = this.Bounds.Height - this.ClientSize.Height;
                    // Whenever the control has any non-client border, two extra pixels are added
                    // on top of that border height.
                    if (sBorderAreaHeight != 0)
                        offsetHeight = 2;
                    Size sResult = Size.Empty;
                    switch (AutoSizeMode)
                    {
                        case RichEditAutoSizeMode.Horizontal:
                            // Horizontal mode needs no scrollbars and no word wrap. Otherwise
                            // sResult stays Size.Empty and the size is not changed.
                            if (ScrollBars == RichTextBoxScrollBars.None && !this.WordWrap)
                            {
                                //Calc the control size.
                                Size sTextSize = TextRenderer.MeasureText(this.Text, this.Font);
                                // The width is the measured text width alone. The height is the
                                // measured text height plus RowHeightMargin for each line plus the
                                // border area and offset.
                                heigth = sTextSize.Height + RowHeightMargin * sLineCount + sBorderAreaHeight + offsetHeight;
                                sResult = new Size(sTextSize.Width, heigth);
                            }
                            break;
                        case RichEditAutoSizeMode.Vertical:
                            //Calc the control height.
                            heigth = TextRenderer.MeasureText("X", this.Font).Height + RowHeightMargin;
                            heigth = heigth * sLineCount + sBorderAreaHeight + offsetHeight;
                            sResult = new Size(this.Width, heigth);
                            break;
                        default:
                            break;
                    }
                    // Size.Empty means no size was computed (mode None, or Horizontal with
                    // scrollbars or word wrap), so nothing is resized.
                    if (sResult != Size.Empty)
                    {
                        if (AutoResize != null)
                        {
                            AutoResizeEventArgs sAutoResizeEventArgs = new AutoResizeEventArgs(this.Text, sResult);
                            AutoResize(this, sAutoResizeEventArgs);
                            // The handler's NewSize is used only if it set Handled. Otherwise the
                            // computed size is applied.
                            this.Size = sAutoResizeEventArgs.Handled ? sAutoResizeEventArgs.NewSize : sResult;
                        }
                        else
                        {
                            this.Size = sResult;
                        }
                    }
                }
                finally
                {
                    EndAutoSize();
                }
            }
        }
        
        /// <summary>
        /// Rewrites clipboard text after a copy or cut so that no "#"+LinkID marker from the hidden
        /// link text remains. It does nothing when there are no links, no DataObject on the
        /// clipboard, or no Unicode text.
        /// </summary>
        private void HandleCopyWithLink() {
            if (FLinkList != null && FLinkList.Count > 0) {
                // Get old clipboard data.
                var sOldData = Clipboard.GetDataObject() as DataObject;
                if (sOldData != null) {
                    //Get clippoard text.
                    var sText = Clipboard.GetText(TextDataFormat.UnicodeText);
                    if (!string.IsNullOrEmpty(sText)) {
                        #region Format text and set new clipboard data.
                        // Create new clipboard data.
                        var sNewData = new DataObject();
                        // Remove link # info.
                        foreach (var item in FLinkList) {
                            // Example: with a link whose LinkID is 12, the copied text "see
                            // report#12" becomes "see report". Every occurrence is removed,
                            // wherever it appears.
                            var sLinkText = "#" + item.Value.LinkID;
                            if (sText.Contains(sLinkText)) {
                                sText = sText.Replace(sLinkText, string.Empty);
                            }
                        }
                        // Set copied data.
                        sNewData.SetData(DataFormats.OemText, sText);
                        sNewData.SetData(DataFormats.StringFormat, sText);
                        sNewData.SetData(DataFormats.Text, sText);
                        sNewData.SetData(DataFormats.UnicodeText, sText);
                        //Set default format data.
                        sNewData.SetData(DataFormats.Locale, sOldData.GetData(DataFormats.Locale));
                        sNewData.SetData(DataFormats.Rtf, sOldData.GetData(DataFormats.Rtf));
                        // Reset copied data.
                        Clipboard.Clear();
                        Clipboard.SetDataObject(sNewData);
                        #endregion
                    }
                }
            }
        }
        
        protected override void WndProc(ref Message m) {
            // Dropping WM_SETFOCUS before it reaches the base procedure keeps the control from
            // taking focus by any route when AllowFocus is false.
            if (!AllowFocus && m.Msg == WM_SETFOCUS) {
                // Do nothing when focused and AllowFocus is false.
                return;
            }
            base.WndProc(ref m);
            // This runs after base.WndProc, so the clipboard already holds what the base control
            // wrote and can be rewritten.
            if (m.Msg == WM_COPY || m.Msg == WM_CUT) {
                // When copy, set new clipboard data.
                HandleCopyWithLink();
            }
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            bool isResult = false;
            // Ctrl+C and Ctrl+X go through Copy() and Cut() and are reported as handled. All other
            // keys keep the base handling.
            if (keyData == (Keys.C | Keys.Control))
            {
                this.Copy();
                isResult = true;
            }
            else if (keyData == (Keys.X | Keys.Control))
            {
                this.Cut();
                isResult = true;
            }
            else
            {
                isResult = base.ProcessCmdKey(ref m, keyData);
            }
            return isResult;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Every text change may resize, subject to the guards in ResetSizeByAuto.
            ResetSizeByAuto();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The Size assignment inside ResetSizeByAuto also arrives here, and the
            // FDuringAutoSize guard stops that nested call.
            ResetSizeByAuto();
        }

        protected virtual void ChangeStyle(bool aIsToLable)
        {
            // Label mode is read-only, with no border, no scrollbars and the default cursor, which
            // is exactly what IsLabelStyle checks. Editor mode restores FDefaultBackColor, a
            // Fixed3D border, both scrollbars and the IBeam cursor, then resets back colour and
            // cursor to their defaults.
            this.ReadOnly = aIsToLable;
            if (aIsToLable)
            {
                this.BorderStyle = BorderStyle.None;
                ScrollBars = RichTextBoxScrollBars.None;
                this.Cursor = Cursors.Default;
            }
            else
            {
                this.BackColor = FDefaultBackColor;
                this.BorderStyle = BorderStyle.Fixed3D;
                ScrollBars = RichTextBoxScrollBars.Both;
                this.Cursor = Cursors.IBeam;
                this.ResetBackColor();
                this.ResetCursor();
            }
        }

        protected override void OnLinkClicked(LinkClickedEventArgs e)
        {
            // Adds a screen Location taken from the first occurrence of the link text in Text. If
            // that text also appears earlier outside a link, the earlier position is used.
            QLinkClickedEventArgs sQLinkClickedEventArgs = new QLinkClickedEventArgs(e.LinkText);
            int sIndex = this.Text.IndexOf(e.LinkText);
            if (sIndex >= 0)
            {
                try
                {
                    // A failure to map the index is swallowed, and Location then keeps its default
                    // value.
                    sQLinkClickedEventArgs.Location = this.GetPositionFromCharIndex(sIndex);
                }
                catch
                { }
            }
            base.OnLinkClicked(sQLinkClickedEventArgs);
        }
        #region Static Methods

        public static bool IsRtf(string aRtf)
        {
            // Only checks for the "{\rtf" prefix and a closing brace, so "{\rtf}" counts as RTF.
            // Null and empty strings give false.
            bool result = false;
            if (!string.IsNullOrEmpty(aRtf))
            {
                if ((aRtf.StartsWith(@"{\rtf")) && (aRtf.EndsWith("}")))
                    result = true;
            }
            return result;
        }

        public static string RtfFormat(string aRtfFormat, object arg0)
        {
            // The fixed-arity overloads just pack their arguments into an array for the params
            // overload.
            return RtfFormat(aRtfFormat, new object[] { arg0 });
        }

        public static string RtfFormat(string aRtfFormat, object arg0, object arg1)
        {
            return RtfFormat(aRtfFormat, new object[] { arg0, arg1 });
        }

        public static string RtfFormat(string aRtfFormat, object arg0, object arg1, object arg2)
        {
            return RtfFormat(aRtfFormat, new object[] { arg0, arg1, arg2 });
        }

        public static string RtfFormat(string aRtfFormat, params object[] aArgs)
        {
            FormatResultCollection sDummy = null;
            // Passes a null collection, so no substitution positions are recorded.
            return RtfFormat(ref sDummy, aRtfFormat, aArgs);
        }

        /// <summary>
        /// Replaces each \{n\} placeholder with aArgs[n].ToString(), escaping non-ASCII characters.
        /// An index outside aArgs throws IndexOutOfRangeException. Example: for "{\f0\fs17\{0\}}"
        /// with argument "abc", the backward scan meets the control word \fs17, so a space is
        /// inserted and the result is "{\f0\fs17 abc}", which keeps the argument from merging into
        /// the control word.
        /// </summary>
        private static string RtfFormat(ref DevExpressRichTextEdit.FormatResultCollection aFormatResults, string aRtfFormat, params object[] aArgs)
        {
            if (string.IsNullOrEmpty(aRtfFormat))
                throw new ArgumentNullException(rcDevExpressCommonControls.ARtfFormat);
            if (aFormatResults != null)
                aFormatResults.Clear();
            int iStart = 0;
            while (true)
            {
                // Both markers are searched from the same start. When either is missing, no
                // placeholder remains and the loop ends.
                int iArgsGenStart = aRtfFormat.IndexOf(C_RTF_LeftBrace, iStart);
                int iArgsGenEnd = aRtfFormat.IndexOf(C_RTF_RightBrace, iStart);
                if (iArgsGenStart == -1 || iArgsGenEnd == -1)
                    break;
                // When the closing marker comes first, the search restarts at the opening marker
                // so that the next pass pairs it with a closing marker after it.
                if (iArgsGenStart < iArgsGenEnd)
                {
                    int iArgIndex;
                    // Only an integer between the markers is a placeholder. For text like \{x\},
                    // the search skips past the opening marker and continues.
                    if (int.TryParse(aRtfFormat.Substring(iArgsGenStart + C_RTF_LeftBrace.Length, iArgsGenEnd - iArgsGenStart - C_RTF_LeftBrace.Length), out iArgIndex))
                    {
                        bool bHasSpaceBeforeOfCurBraces = false;

                        //Check the empty space which befure of "{", stop at first "\".
                        int checkBeforeIndex = iArgsGenStart - 1;
                        while (checkBeforeIndex >= 0)
                        {
                            if (char.IsLetterOrDigit(aRtfFormat[checkBeforeIndex]))
                            {
                                //letter or digit, continue to check before character.
                            }
                            else if (aRtfFormat[checkBeforeIndex] == '\\')
                            {
                                //a special charater of RTF, and if the first character before is also "\", don't consider it as a "space character"
                                if (aRtfFormat[checkBeforeIndex - 1] == '\\')
                                {
                                    break;
                                }
                                else
                                {
                                    bHasSpaceBeforeOfCurBraces = true;
                                    break;
                                }
                            }
                            else
                            {
                                break;
                            }
                        
                            //continue to check before character.
                            checkBeforeIndex--;
                        }

                        //Add a space character at the beginning of argument.
                        string sArgument = null;
                        if (bHasSpaceBeforeOfCurBraces == false)
                            sArgument = EscapeUnicodeText(aArgs[iArgIndex].ToString(), false);//如果前面没有空格，则不需要加空格
                        else
                            //如果前面有空格，则argument前面也需要加空格，避免argument与前面相连，从而产生的RTF解析错误.
                            sArgument = " " + EscapeUnicodeText(aArgs[iArgIndex].ToString(), false);

                        // Splices the argument in. iStart is not advanced, so the next search
                        // covers the rewritten string from the same point.
                        aRtfFormat = aRtfFormat.Substring(0, iArgsGenStart) + sArgument + aRtfFormat.Substring(iArgsGenEnd + C_RTF_RightBrace.Length);
                        if (aFormatResults != null)
                            aFormatResults.Add(new FormatResult(iArgsGenStart, iArgIndex, aArgs[iArgIndex]));
                    }
                    else
                    {
                        // Not numeric: the search moves past this opening marker only.
                        iStart = iArgsGenStart + C_RTF_LeftBrace.Length;
                    }
                }
                else
                {
                    iStart = iArgsGenStart;
                }
            }
            return aRtfFormat;
        }

        /// <summary>
        /// Loads the template with its arguments into the editor, turning every RichEditLink
        /// argument into a live link followed by hidden "#"+LinkID text, and rebuilds the link
        /// popup menu. Null or empty templates throw.
        /// </summary>
        public void RtfFormatWithLink(string aRtfFormat, params object[] aArgs)
        {
            Clear();
            if (string.IsNullOrEmpty(aRtfFormat))
                throw new ArgumentNullException(rcDevExpressCommonControls.ARtfFormatCannotBeNullOrEmpty);
            bool bExistsLink = false;
            // Convert the unicode text to rtf format.
            // In .Net, when a string include Unicode Character, it will build a string include "ASCII Character" and suffix with \u"Unicode Code" \?",
            // but the rtb always use the first "?" as the Unicode Character when read the string which suffix with \u"Unicode Code" "?"".
            aRtfFormat = EscapeUnicodeInRtf(aRtfFormat);
            // Collects the placeholder substitutions so that link arguments can later be matched
            // to positions.
            FormatResultCollection sFormatResults = new FormatResultCollection();
            // Format destintion rtf string.
            string sDestinationRtf = RtfFormat(ref sFormatResults, aRtfFormat, aArgs);
            object[] sFormatedArgs = new object[aArgs.Length];
            object[] sFormatedArgsText = new object[aArgs.Length];
            // Link arguments are replaced by ToLinkString() for the position search. Other
            // arguments pass through unchanged.
            for (int i = 0; i < sFormatedArgs.Length; i++)
            {
                if (aArgs[i] is RichEditLink)
                {
                    sFormatedArgs[i] = (aArgs[i] as RichEditLink).ToLinkString();
                    sFormatedArgsText[i] = (aArgs[i] as RichEditLink).LinkText;
                    bExistsLink = true;
                }
                else
                {
                    sFormatedArgs[i] = aArgs[i];
                    sFormatedArgsText[i] = aArgs[i];
                }
            }
            //Set new data, and must set the font style at last.
            BeginUpdatingText();
            try
            {
                List<KeyValuePair<int, RichEditLink>> sLinkList = null;
                if (bExistsLink)
                {
                    try
                    {
                        sLinkList = new List<KeyValuePair<int, RichEditLink>>();
                        // Loading the raw template makes this.Text the plain text of the template,
                        // with the placeholders showing as literal "{n}". string.Format then fills
                        // them, giving the plain text in which each link string's index is
                        // searched. Example: "Open {0} now" with link string L gives "Open L now",
                        // and L is found at index 5.
                        Rtf = aRtfFormat;
                        string sToString = string.Format(this.Text, sFormatedArgs);
                        //match the link position
                        int sFindStartIndex = 0;
                        foreach (var item in sFormatResults)
                        {
                            if (item.ArgObject is RichEditLink)
                            {
                                RichEditLink sLink = item.ArgObject as RichEditLink;
                                // Each search starts after the previous match, so repeated links
                                // map to successive occurrences. A miss sets the start to -1, and
                                // the next IndexOf then throws ArgumentOutOfRangeException, which
                                // the catch below absorbs while keeping the links found so far.
                                sFindStartIndex = sToString.IndexOf(sLink.ToLinkString(), sFindStartIndex);
                                if (sFindStartIndex != -1)
                                {
                                    sLinkList.Add(new KeyValuePair<int, RichEditLink>(sFindStartIndex, sLink));
                                    sFindStartIndex += sLink.ToLinkString().Length;
                                }
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        //Catch the match error.
                    }
                }
                //Set rtf from format string.
                this.Rtf = sDestinationRtf;
                // Null when no argument was a link. Every reader of FLinkList checks for that.
                FLinkList = sLinkList;
                //Add link
                if (sLinkList != null)
                {
                    foreach (var item in sLinkList)
                    {
                        // Each link is inserted at its recorded index, in the order the matches
                        // were found.
                        InsertLink(item.Value.LinkText, item.Value.LinkID, item.Key);
                    }
                    // Collapses the selection to the start, away from the last inserted link.
                    this.Select(0, 0);
                }
                GeneratePopupMenuItemByLink();
            }
            finally
            {
                // Closes the update in a finally block. If the text changed, the final
                // EndUpdatingText triggers exactly one resize.
                EndUpdatingText();
            }
            UseCustomFont();

        }

        /// <summary>
        /// Substitutes plain "{i}" placeholders through DevExpress document search and replace, so
        /// every occurrence of each index is replaced and no link is created. Any index from 0 to
        /// aArgs.Length-1 with no occurrence in the template throws ArgumentOutOfRangeException.
        /// </summary>
        public void RtfFormatWithLinkSupportUnicode(string aRtfFormat, params object[] aArgs)
        {
            if (string.IsNullOrEmpty(aRtfFormat))
                throw new ArgumentNullException(rcDevExpressCommonControls.ARtfFormatCannotBeNullOrEmpty);
            FInnerRichEidtForFormat.RtfText = aRtfFormat;
            for (int i = 0; i < aArgs.Length; i++)
            {
                var sDrArr = FInnerRichEidtForFormat.Document.FindAll("{" + i + "}", DevExpress.XtraRichEdit.API.Native.SearchOptions.None);
                if (sDrArr.Length > 0)
                {
                    foreach (var item in sDrArr)
                    {
                        FInnerRichEidtForFormat.Document.Replace(item, aArgs[i].ToString());
                    }
                }
                else
                {
                    throw new ArgumentOutOfRangeException(rcDevExpressCommonControls.TheAArgsCountDidnotMatchTheARtfFormat);
                }
            }
            // Reads the result back as RTF from the shared control and loads it through the Rtf
            // setter.
            Rtf = FInnerRichEidtForFormat.RtfText;
            // Use custom font by undefined control type.
            UseCustomFont();
        }

        /// <summary>
        /// Convert the unicode text in rtf format to escaped unicode text in rtf format.
        /// <para>By default append a space after the Unicode text.</para>
        /// </summary>
        public static string EscapeUnicodeInRtf(string aRtf)
        {
            return EscapeUnicodeInRtf(aRtf, true);//Default: append a space char after every Unicode char.
        }

        /// <summary>
        /// Convert the unicode text in rtf format to escaped unicode text in rtf format.
        /// </summary>
        /// <param name="aRtf">The string in rtf format need to be process.</param>
        /// <param name="aSpaceAfterUnicode">set true to append a space char after every Unicode char.</param>
        /// <returns>The escaped unicode text in rtf format.</returns>
        public static string EscapeUnicodeInRtf(string aRtf, bool aSpaceAfterUnicode)
        {
            // RTF input is round-tripped through the shared RichEditControl, and the RTF it writes
            // back is returned. aSpaceAfterUnicode only affects plain-text input.
            if (IsRtf(aRtf))
            {
                FInnerRichEidtForFormat.RtfText = aRtf;
                return FInnerRichEidtForFormat.RtfText;
            }
            return EscapeUnicodeText(aRtf, aSpaceAfterUnicode);
        }

        /// <summary>
        /// Convert the unicode text to escaped unicode text in rtf format, by default BaseText are Chinese characters.
        /// <para>The result not only support Chinese characters in rtf but also support English and numbers.</para>
        /// <para>By default append a space after the Unicode text.</para>
        /// </summary>
        /// <param name="aText">The string need to be process.</param>
        /// <returns>The escaped unicode text in rtf format.</returns>
        public static string EscapeUnicodeText(string aText)
        {
            return EscapeUnicodeText(aText, true);
        }

        public static string EscapeUnicodeTextToRTF(string aText)
        {
            // Returns a complete RTF document written by the shared control, not a fragment.
            FInnerRichEidtForFormat.Text = aText;
            return FInnerRichEidtForFormat.RtfText;
        }

        /// <summary>
        /// Convert the unicode text to escaped unicode text in rtf format, by default BaseText are Chinese characters.
        /// <para>The result not only support Chinese characters in rtf but also support English and numbers.</para>
        /// </summary>
        /// <param name="aText">The string need to be process.</param>
        /// <param name="aSpaceAfterUnicode">set true to append a space char after every Unicode char.</param>
        /// <returns>The escaped unicode text in rtf format.</returns>
        public static string EscapeUnicodeText(string aText, bool aSpaceAfterUnicode)
        {
            StringBuilder sResult = new StringBuilder();
            bool bSpaceFlag = false;
            string s = aText;
            for (int i = 0; i < s.Length; i++)
            {
                var item = s[i];
                if (item <= 127)
                {
                    if (bSpaceFlag)
                    {
                        // Assist: The first unicode char after other unicode char, escape is use RTF "\\u733?".
                        // C# parse "\\u733?" will continue to parse "733?" although the rtf style is "a\\u733?b", this is valid parse.
                        // But the last "?" of the unicode string including make error when concatenate with other unicode char.
                        // Like: "我有一张卡呀\\u55?\\u55?a\\u37?b\\u26?\\u50?\\u37?c"
                        // Here has three errors:
                        // 1. "\\u733?run花\\u30?" => the "输"
                        // 2. "\\u50?\\u37?" => the "卡"
                        // 3. "\u37?c" => the "呀"
                        // So the solution is add two space char after every unicode char when escape "我有一张卡run花输"
                        if (aSpaceAfterUnicode)
                        {
                            // The space is added only when an ASCII character follows a non-ASCII
                            // one, and at most once per run.
                            sResult.Append(' ');
                        }
                        bSpaceFlag = false;
                    }
                    sResult.Append(item);
                }
                else
                {
                    // Works per char, so a character outside the basic plane produces two escapes,
                    // one for each surrogate.
                    sResult.Append(@"\u" + Convert.ToUInt32(item) + @"?");
                    bSpaceFlag = true;
                }
            }
            return sResult.ToString();
        }

        #endregion

        #region Functions
        public Size GetTextSize(string aText)
        {
            // Measures with the editor's current Font, not the link font.
            return TCommon.MeasureString(aText, Font).ToSize();
        }

        public void ClearWithRtf()
        {
            //To clear RichEditBox correctly.
            //Will get missing content when input inputting Rich Text
            Clear();
            // Clear rtf last to make sure won't throw exception when set rtf format.
            Rtf = string.Empty; 
        }

        public bool IsSameText(string aText)
        {
            bool result = false;
            // RTF input is loaded into the shared RichTextBox and read back, so both sides compare
            // as output of the same writer. Plain input is compared with Text exactly.
            if (IsRtf(aText))
            {
                DevExpressRichTextEdit.FInnerRichBox.Rtf = aText;
                result = this.Rtf == DevExpressRichTextEdit.FInnerRichBox.Rtf;
            }
            else
            {
                result = this.Text == aText;
            }
            return result;
        }

        public void LoadText(string aText)
        {
            LoadText(aText, true);
        }

        public void LoadText(string aText, bool aClear)
        {
            // RTF input replaces the content directly and aClear is ignored. Plain text optionally
            // clears the RTF first, and both paths apply the custom font last.
            if (IsRtf(aText))
            {
                Rtf = aText;
            }
            else
            {
                if (aClear)
                {
                    ClearWithRtf();
                }
                this.Text = aText;
            }
            // Use custom font by undefined control type.
            UseCustomFont();
        }

        public void ToLableStyle()
        {
            ChangeStyle(true);
        }

        public void ToDefaultStyle()
        {
            ChangeStyle(false);
        }

        /// <summary>
        /// The snapshot is taken only at the outermost call, so nested blocks compare against the
        /// state before the first one.
        /// </summary>
        public void BeginUpdatingText()
        {
            if (FUpdatingText == 0)
                fOldText = this.Text;
            FUpdatingText++;
        }

        public void EndUpdatingText()
        {
            // An unbalanced End throws instead of letting the counter go negative.
            if (FUpdatingText == 0)
                throw new System.Exception(rcDevExpressCommonControls.CallingEndUpdateSizeBeforeCallBeginUpdateSize);
            FUpdatingText--;
            // Resizes only when the outermost block closes and the text differs from the snapshot.
            if (FUpdatingText == 0 && this.Text != fOldText)
            {
                ResetSizeByAuto();
            }
        }

        private void BeginAutoSize()
        {
            FDuringAutoSize++;
        }

        private void EndAutoSize()
        {
            // Throws when called without a matching BeginAutoSize.
            if (FDuringAutoSize == 0)
                throw new System.Exception(rcDevExpressCommonControls.CallingEndUpdateSizeBeforeCallBeginUpdateSize);
            FDuringAutoSize--;
        }

        /// <summary>
        /// Marked obsolete with error set to true, so any call to this overload fails to compile.
        /// The same holds for the two other obsolete overloads.
        /// </summary>
        [Obsolete("Expect use the InsertLink(string, string, int) function, it will create the popup menu item when insert link.", true)]
        private void InsertLink(string aLinkText)
        {
            InsertLink(aLinkText, SelectionStart);
        }

        [Obsolete("Expect use the InsertLink(string, string, int) function, it will create the popup menu item when insert link.", true)]
        private void InsertLink(string aLinkText, int aLinkPosition)
        {
            if (aLinkPosition < 0 || aLinkPosition > this.Text.Length)
                throw new System.ArgumentOutOfRangeException(rcDevExpressCommonControls.Position);
            //Insert link text.
            this.SelectionStart = aLinkPosition;
            this.SelectedText = aLinkText;
            //Set link text select state.
            this.Select(aLinkPosition, aLinkText.Length);
            //Change to link.
            this.SetSelectionLink(true);
            //clear select state.
            this.Select(aLinkPosition + aLinkText.Length, 0);
        }

        [Obsolete("Expect use the InsertLink(string, string, int) function, it will create the popup menu item when insert link.", true)]
        private void InsertLink(string aLinkText, string aLinkID)
        {
            InsertLink(aLinkText, aLinkID, SelectionStart);
        }

        /// <summary>
        /// Inserts the visible link text followed by "#"+aLinkID as hidden text (\v … \v0) at
        /// aLinkPosition, then gives the whole range the link effect when EnableLink is set.
        /// Positions outside 0..Text.Length throw.
        /// </summary>
        private void InsertLink(string aLinkText, string aLinkID, int aLinkPosition)
        {
            if (aLinkPosition < 0 || aLinkPosition > this.Text.Length)
                throw new System.ArgumentOutOfRangeException(rcDevExpressCommonControls.APosition);
            // Counted from the unescaped strings, so this is the number of characters the
            // insertion adds to Text, not the length of the RTF.
            int sTextLength = aLinkText.Length + "#".Length + aLinkID.Length;
            //Insert link text.
            this.SelectionStart = aLinkPosition;
            //Set display text by rtf.
            bool isLink = true;
            if (!EnableLink)
            {
                isLink = false;
            }

            string sRtf = string.Empty;
            
            aLinkText = EscapeUnicodeText(aLinkText, false);
            aLinkID = EscapeUnicodeText(aLinkID, false);

            if (!isLink)
            {
                // Disabled links are coloured and underlined through RTF and never get the native
                // link effect.
                sRtf = @"{\rtf1{\fonttbl{\f0 Tahoma;}}{\colortbl ;\red172\green168\blue153;}\f0\fs"
                    + FLinkFontSize + @"\cf1\ul " + aLinkText + @"\v #" + aLinkID + @"\v0}";
            }
            else
            {
                // Enabled links are written unstyled here; the link effect is applied by
                // SetSelectionLink below.
                sRtf = @"{\rtf1{\fonttbl{\f0 Tahoma;}}\f0\fs" 
                    + FLinkFontSize + @"\ " + aLinkText + @"\v #" + aLinkID + @"\v0}";
            }
            // The fragment starts with "{\rtf" and ends with "}", so it is round-tripped through
            // the shared RichEditControl.
            sRtf = EscapeUnicodeInRtf(sRtf);

            // Replaces every "\par{" in the written RTF with "}".
            sRtf = sRtf.Replace(@"\par{", "}"); // Part row will withe color that unexpected. For example <color>#first link\par#second link</color>
            //fix the size when PC's language is "Simplified Chinese".
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "zh-CN")
            {
                // Under the zh-CN UI culture, if the current document uses \fs16, a \fs16 in the
                // fragment is raised to \fs17.
                if (Rtf.Contains("\\fs16"))
                {
                    sRtf = sRtf.Replace("\\fs16", "\\fs17");
                }
                else if (Rtf.Contains("\\fs17"))
                {
                    sRtf = sRtf.Replace("\\fs16", "\\fs18");
                }
            }
            // The selection is empty at aLinkPosition, so this inserts the fragment there.
            SelectedRtf = sRtf;
            //Set link text select state.
            this.Select(aLinkPosition, sTextLength);
            //Change to link.
            SetSelectionLink(isLink);
            //clear select state.
            this.Select(aLinkPosition + sTextLength, 0);

        }

        private void SetSelectionLink(bool aToLink)
        {
            // With true the link effect is set. With false the mask is still given but the effect
            // is zero, which clears it.
            SetSelectionStyle(CFE_LINK, (uint)(aToLink ? CFM_LINK : 0));
        }

        private LinkStyle GetSelectionLink()
        {
            // Returns 1, 0 or -1 from GetSelectionStyle. Both 0 and -1 fall into InvalidLink
            // below.
            int styles = GetSelectionStyle(CFE_LINK, CFM_LINK);
            LinkStyle result = LinkStyle.NotLink;
            if (styles == 1)
            {
                result = LinkStyle.ValidLink;
            }
            else
            {
                result = LinkStyle.InvalidLink;
            }
            return result;
        }

        /// <summary>
        /// Marshals a CHARFORMAT2 into unmanaged memory, sends EM_SETCHARFORMAT for the selection,
        /// and frees the memory after the synchronous SendMessage returns.
        /// </summary>
        private void SetSelectionStyle(uint mask, uint effect)
        {
            CHARFORMAT2_STRUCT _format = new CHARFORMAT2_STRUCT();
            _format.cbSize = (uint)Marshal.SizeOf(_format);
            _format.dwMask = mask;
            _format.dwEffects = effect;

            IntPtr wpar = new IntPtr(SCF_SELECTION);
            IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(_format));
            Marshal.StructureToPtr(_format, lpar, false);

            TWin32API.SendMessage(Handle, EM_SETCHARFORMAT, wpar, lpar);

            Marshal.FreeCoTaskMem(lpar);
        }

        /// <summary>
        /// Reads the selection's character format. It returns -1 when the mask bits are not uniform
        /// across the selection, 1 when all requested effect bits are set, and 0 otherwise.
        /// </summary>
        private int GetSelectionStyle(uint mask, uint effect)
        {
            CHARFORMAT2_STRUCT _format = new CHARFORMAT2_STRUCT();
            _format.cbSize = (uint)Marshal.SizeOf(_format);
            // The ByValArray field has to hold exactly 32 chars for StructureToPtr, so the array
            // is allocated here.
            _format.szFaceName = new char[32];

            IntPtr wpar = new IntPtr(SCF_SELECTION);
            IntPtr lpar = Marshal.AllocCoTaskMem(Marshal.SizeOf(_format));

            Marshal.StructureToPtr(_format, lpar, false);

            TWin32API.SendMessage(Handle, EM_GETCHARFORMAT, wpar, lpar);

            _format = (CHARFORMAT2_STRUCT)Marshal.PtrToStructure(lpar, typeof(CHARFORMAT2_STRUCT));
            int result = 0;
            if ((_format.dwMask & mask) == mask)
            {
                if ((_format.dwEffects & effect) == effect)
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            else
            {
                result = -1;
            }

            Marshal.FreeCoTaskMem(lpar);

            return result;

        }

        private string FormatStringForRTF (string aString)
        {
            // Newlines are first swapped for "$n$" so that the backslash doubling cannot touch the
            // "\par " inserted last. Example: "a{b}\nc" becomes "a\{b\}\par c".
            return aString.Replace("\n", "$n$").
                          Replace("\\", @"\\").
                          Replace("{", C_RTF_LeftBrace).
                          Replace("}", C_RTF_RightBrace).
                          Replace("$n$", @"\par ");
        }

        private void GeneratePopupMenuItemByLink()
        {
            // Always clears the menu first, so with no links it ends up empty.
            ClearPopupItem();

            if (FLinkList != null && FLinkList.Count > 0)
            {
                string editorText = "";
                List<KeyValuePair<int, RichEditLink>> newLinkList;
                // Menu positions are computed against the text as the user sees it, so the stored
                // positions are shifted first.
                LinkDisplayTextConvertToUIDisplayText(out editorText, out newLinkList);
                foreach (var item in newLinkList)
                {
                    CreateMenuItem(editorText, item.Value.LinkText, item.Value.ToLinkString(), item.Key);
                }
            }
        }

        /// <summary>
        /// Replaces every link string in Text with its bare LinkText and shifts each later position
        /// by the length removed so far. Example: links at 10 and 30, the first one 4 characters
        /// longer than its LinkText, give positions 10 and 26.
        /// </summary>
        private void LinkDisplayTextConvertToUIDisplayText(out string aNewEditorText, out List<KeyValuePair<int, RichEditLink>> aNewLinkTextList)
        {
            int sMinusLength = 0;
            aNewEditorText = this.Text;
            aNewLinkTextList = new List<KeyValuePair<int, RichEditLink>>();
            foreach (var item in FLinkList)
            {
                aNewEditorText = aNewEditorText.Replace(item.Value.ToLinkString(), item.Value.LinkText);
                aNewLinkTextList.Add(new KeyValuePair<int, RichEditLink>(item.Key - sMinusLength, item.Value));
                sMinusLength += item.Value.ToLinkString().Length - item.Value.LinkText.Length;
            }
        }

        /// <summary>
        /// With aRemovePreText set, keeps only the text after the last control character; otherwise
        /// keeps only the text before the first one. Example: "ab\ncd" gives "cd" or "ab". Empty
        /// input is returned unchanged.
        /// </summary>
        private string RemoveControlChar(string aOriginal, bool aRemovePreText)
        {
            string sResult = aOriginal;
            if (sResult != string.Empty)
            {
                int sTempPos = -1;
                if (aRemovePreText)
                {
                    foreach (var item in C_ControlCharList)
                    {
                        sTempPos = sResult.LastIndexOf(item);
                        if (sTempPos != -1)
                        {
                            if (sTempPos + 1 == sResult.Length)
                            {
                                sResult = string.Empty;
                            }
                            else
                            {
                                sResult = sResult.Substring(sTempPos + 1);
                            }
                            if (sResult == string.Empty)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    foreach (var item in C_ControlCharList)
                    {
                        sTempPos = sResult.IndexOf(item);
                        if (sTempPos != -1)
                        {
                            sResult = sResult.Substring(0, sTempPos);
                            if (sResult == string.Empty)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return sResult;
        }

        /// <summary>
        /// Builds one popup item showing the link with a little context on each side. Example: in
        /// "see the file report now" with "report" at 13, the text before is "...file " (back to
        /// the previous space) and the text after is " now..." (at most five characters, since no
        /// further space follows).
        /// </summary>
        private void CreateMenuItem(string editorText, string aLinkText, string aLinkTextWithID, int aPosition)
        {
            int sPos = 0;
            int sLength = 0;
            //FIT THE "\t\r\n" and space char, remove the string before or after the link text when it contains "\t\r\n".
            string sTextBefore = string.Empty;
            string sLinkText = string.Empty;
            string sTextAfter = string.Empty;
            string sLinkDataID = aLinkTextWithID;
            //EDIT align: sTextBefore
            //1. Get the position
            sPos = aPosition;
            // A link at position 0 has no text before it, so the before part is just the ellipsis.
            if (sPos == 0)
            {
                sPos = 0;
                sLength = aPosition;
            }
            else
            {
                //To Fixed align layout with special chars. not "\t\r\n "
                int tempPos = -1;
                // When the link directly follows a space, the search starts one character earlier
                // so that context reaches back one whole word.
                if (editorText[sPos - 1] == ' ')
                {
                    if (sPos >= 2)
                        tempPos = editorText.LastIndexOf(" ", sPos - 2);
                }
                else
                {
                    tempPos = editorText.LastIndexOf(" ", sPos - 1);
                }

                if (tempPos != -1)
                {
                    sPos = tempPos + 1;
                    sLength = aPosition - sPos;
                }
                else
                {
                    // No space found: up to C_LinkDisplayVirtualTextLength characters before the
                    // link are taken.
                    sPos = Math.Max(aPosition - C_LinkDisplayVirtualTextLength, 0);
                    sLength = aPosition - sPos;
                }
            }
            sTextBefore = C_LinkDisplayEllipsis + RemoveControlChar(editorText.Substring(sPos, sLength), true);

            //EDIT align: sLinkText
            sLinkText = aLinkText; 

            //EDIT Layout: sTextAfter
            //1. Get the position
            sPos = aPosition + aLinkText.Length;
            // A link at the very end has no text after it.
            if (sPos == editorText.Length)
            {
                sLength = 0;
            }
            else
            {
                int sTempPos = -1;
                if (editorText[sPos] == ' ')//special character ,include "\t\r\n "
                {
                    if(editorText.Length >= sPos + 2 )
                        sTempPos = editorText.IndexOf(" ", sPos + 2);
                }
                else
                {
                    sTempPos = editorText.IndexOf(" ", sPos + 1);
                }

                if (sTempPos != -1)
                {
                    sLength = sTempPos - sPos;
                }
                else
                {
                    sLength = Math.Min(C_LinkDisplayVirtualTextLength, editorText.Length - sPos);
                }
            }
            sTextAfter = RemoveControlChar(editorText.Substring(sPos, sLength), false) + C_LinkDisplayEllipsis;

            // Create menu item.
            BarEditItem sBarEditItem = new BarEditItem();
            sBarEditItem.Caption = string.Empty;
            sBarEditItem.Id = pmDefault.ItemLinks.Count;
            // The item Name carries the link string, and bmDefault_ItemClick passes it on as the
            // clicked link text.
            sBarEditItem.Name = sLinkDataID; //Set LinkID in menu item name.
            sBarEditItem.CanOpenEdit = false;
            sBarEditItem.Edit = this.txtRichEdit;
            sBarEditItem.EditHeight = 21;
            //Set link text
            if (EnableLink)
            {
                sBarEditItem.Enabled = true;
                // The template's three slots receive before-text, link text and after-text. Each
                // gets a leading space from RtfFormat because it follows a control word.
                sBarEditItem.EditValue = RtfFormat(C_LinkDisplay_Enable, sTextBefore, sLinkText, sTextAfter);
            }
            else
            {
                sBarEditItem.Enabled = false;
                sBarEditItem.EditValue = RtfFormat(C_LinkDisplay_Disable, sTextBefore, sLinkText, sTextAfter);
            }
            // The width comes from the measured plain text plus 8 pixels.
            sBarEditItem.Width = GetTextSize(sTextBefore + sLinkText + sTextAfter).Width + 8;
            pmDefault.AddItem(sBarEditItem);
        }

        private void bmDefault_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hides the menu before raising OnLinkClicked, so the click is reported with the
            // item's Name, which is the link string.
            pmDefault.HidePopup();
            BarEditItem sEditItem = e.Item as BarEditItem;
            this.OnLinkClicked(new LinkClickedEventArgs(sEditItem.Name));
        }

        private void ClearPopupItem()
        {
            // Removes all item links from the popup menu. Callers rebuild it afterwards when links
            // exist.
            this.pmDefault.ClearLinks();
        }

        public static string ConvertToLocalizedFont(string rtf) {
            // For the control includes Chinese, change the font to SimSun support Arial style.
            string cultureName = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            // Only the zh-CN UI culture changes anything: every "Tahoma" substring is replaced
            // with another font name. Other cultures get the input back unchanged.
            switch (cultureName)
            {
                case "zh-CN":
                    string FontName = "SimSun";
                    return rtf.Replace("Tahoma", FontName);
                default:
                    return rtf;
            }
        }

        public string LoadActualRTF(string rtf) {
            string actualRtf = null;
            // Returns null when no pair was saved for this key.
            if (DevExpressRichTextEdit.DictActualRTF.TryGetValue(rtf, out actualRtf) == true)
                return actualRtf;
            return null;
        }

        public void SaveActualRTF(string rtf, string actual) {
            // Saving again under the same key overwrites the earlier value.
            DevExpressRichTextEdit.DictActualRTF[rtf] = actual;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// components owns pmDefault and bmDefault and is disposed in Dispose. txtRichEdit is
        /// registered in bmDefault's repository items.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.PopupMenu pmDefault;
        private DevExpress.XtraBars.BarManager bmDefault;
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit txtRichEdit;

        /// <summary>
        /// Wires bmDefault.ItemClick to bmDefault_ItemClick. It must run before Init, which
        /// attaches pmDefault as the context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pmDefault = new DevExpress.XtraBars.PopupMenu(this.components);
            this.bmDefault = new DevExpress.XtraBars.BarManager(this.components);
            this.txtRichEdit = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pmDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDefault)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRichEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // pmDefault
            // 
            this.pmDefault.Manager = this.bmDefault;
            this.pmDefault.Name = "pmDefault";
            // 
            // bmDefault
            // 
            this.bmDefault.DockingEnabled = false;
            this.bmDefault.Form = this;
            this.bmDefault.MaxItemId = 0;
            this.bmDefault.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.txtRichEdit});
            this.bmDefault.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bmDefault_ItemClick);
            // 
            // txtRichEdit
            // 
            this.txtRichEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.txtRichEdit.Appearance.Options.UseBackColor = true;
            this.txtRichEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtRichEdit.Name = "txtRichEdit";
            this.txtRichEdit.VerticalIndent = 2;
            ((System.ComponentModel.ISupportInitialize)(this.pmDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bmDefault)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRichEdit)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Support CHARFORMAT2 Struct
        // Define the CHARFORMAT2_STRUCT to include ALL fields (even though the managed code does not use all of them).
        // This way we guarantee the sizeof() is correct.
        private struct CHARFORMAT2_STRUCT
        {
            /// <summary>
            /// Filled from Marshal.SizeOf before each send, so it always matches this full layout.
            /// </summary>
            public UInt32 cbSize;
            public UInt32 dwMask;
            public UInt32 dwEffects;
            public Int32 yHeight;
            public Int32 yOffset;
            public Int32 crTextColor;
            public byte bCharSet;
            public byte bPitchAndFamily;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] szFaceName;
            public UInt16 wWeight;
            public UInt16 sSpacing;
            public Int32 crBackColor;
            public Int32 lcid;
            public Int32 dwReserved;
            public Int16 sStyle;
            public Int16 wKerning;
            public byte bUnderlineType;
            public byte bAnimation;
            public byte bRevAuthor;
            public byte bReserved1;
        }
        #endregion
    }
}
