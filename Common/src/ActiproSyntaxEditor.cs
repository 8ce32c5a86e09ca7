/*
 * A syntax editor that assigns its highlighting language lazily, the first time it holds non-blank
 * text, choosing either an XML language or one for the current database type. Popup-menu actions
 * are wrapped by raising a before event, whose arguments the caller gets back, and an after event
 * carrying the action's result. Ctrl+V is routed through an optional check that can stop the
 * built-in paste. A static dictionary shared by every instance maps caller-supplied strings to
 * saved text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ActiproSoftware.SyntaxEditor;
using ActiproSoftware.Drawing;
using System.Windows.Forms;



namespace ZenmeMex.Common {
    public class ActiproSyntaxEditor : ActiproSoftware.SyntaxEditor.SyntaxEditor, IPopupmenuAction {
        /// <summary>
        /// Once true, EnsureLanguageLoaded stops doing anything; the public setter lets callers
        /// clear it so the next text change picks a language again.
        /// </summary>
        private bool FLanguageLoaded;
        /// <summary>
        /// Read only when the language is first assigned, so it must be set before the editor first
        /// gets non-blank text to have any effect.
        /// </summary>
        private bool FLoadXMLLanguage;

        public bool LoadXMLLanguage {
            get { return this.FLoadXMLLanguage; }
            set { this.FLoadXMLLanguage = value; }
        }

        /// <summary>
        /// Static, so entries saved through one editor can be read back through any other instance.
        /// </summary>
        static Dictionary<string, string> DictActualText
            = new Dictionary<string, string>();

        public bool LanguageLoaded {
            get { return this.FLanguageLoaded; }
            set { this.FLanguageLoaded = value; }
        }

        public event ZenmeMex.Common.BeforePopupButtonClickEventHandler BeforePopupButtonClick;
        public event ZenmeMex.Common.AfterPopupButtonClickEventHandler AfterPopupButtonClick;
        public event delegeate_bool CheckTextFromClipboardHasInvalidCharacters;

        public ActiproSyntaxEditor() : base() {
        }

        /// <summary>
        /// Returns null when nobody subscribes, so callers must check for null; otherwise it
        /// returns the same arguments the handlers received, so any changes they made are visible
        /// to the caller.
        /// </summary>
        public PopupButtonClickEventArgs BeforeMenuClick(TCommonPopupActions.Editor.EditorActions aEditorAction) {
            PopupButtonClickEventArgs lReturn = null;
            if (BeforePopupButtonClick != null) {
                lReturn = new PopupButtonClickEventArgs(false, aEditorAction);
                BeforePopupButtonClick(this, lReturn);
            }
            return lReturn;
        }

        /// <summary>
        /// Raised only when a handler is attached; the action's result is passed through unchanged
        /// inside the event arguments.
        /// </summary>
        public void AfterMenuClick(TCommonPopupActions.Editor.EditorActions aEditorAction, Object aResult) {
            if (AfterPopupButtonClick != null) {
                AfterPopupButtonClick(this, new PopupButtonClickResultEventArgs(aResult, aEditorAction));
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            bool lResult = false;

            // Only the exact Ctrl+V chord matches; Ctrl+Shift+V or Shift+Insert fall through to
            // the normal handling below.
            if (keyData == (Keys.V | Keys.Control)) {
                if (this.CheckTextFromClipboardHasInvalidCharacters != null) {
                    // When the check reports invalid characters, returning true marks the key as
                    // handled, so the base editor never pastes.
                    if (!this.CheckTextFromClipboardHasInvalidCharacters()) {
                        lResult = base.ProcessCmdKey(ref msg, keyData);
                    }
                    else {
                        // Let the ACO control in the tuning module handling it.
                        lResult = true;
                    }
                }
                else {
                    lResult = base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else {
                lResult = base.ProcessCmdKey(ref msg, keyData);
            }

            return lResult;
        }

        protected override void OnTextChanged(EventArgs e) {
            // The language is assigned before the base handler runs, so listeners of the change
            // already see highlighting set up.
            EnsureLanguageLoaded();
            base.OnTextChanged(e);
        }

        protected override void OnDocumentTextChanged(DocumentModificationEventArgs e) {
            // Covers edits made through the document model, which may not go through
            // OnTextChanged.
            this.EnsureLanguageLoaded();
            base.OnDocumentTextChanged(e);
        }

        /// <summary>
        /// Returns Color.Empty when the token has no highlighting style; a null token throws.
        /// </summary>
        public Color GetTokenHighlightForeColor(IToken aToken) {
            Color lResult = Color.Empty;
            if (aToken.HighlightingStyle != null) {
                lResult = aToken.HighlightingStyle.ForeColor;
            }

            return lResult;
        }

        public void EnsureLanguageLoaded() {
            if (!this.FLanguageLoaded) {
                var lText = this.Text;
                // Whitespace-only text such as "   " trims to empty, so no language is assigned
                // and the check repeats on the next change; testing for null first keeps Trim from
                // being called on null.
                if (!string.IsNullOrEmpty(lText) && !string.IsNullOrEmpty(lText.Trim())) {
                    if (FLoadXMLLanguage) {
                        this.Document.Language = SharedSyntaxLanguage.LoadXMLLanguage();
                    }
                    else {
                        this.Document.Language = SharedSyntaxLanguage.Get(TCommon.DatabaseType);
                    }

                    FLanguageLoaded = true;
                }
            }
        }

        public void SetBackgroundColor(Color aColor) {
            // If no renderer exists, a Visual Studio 2005 renderer is created; an existing
            // renderer of another type is kept, and the color is then not applied.
            ISyntaxEditorRenderer lRenderer = this.Renderer;
            if (lRenderer == null) {
                lRenderer = new VisualStudio2005SyntaxEditorRenderer();
            }

            this.Renderer = lRenderer;

            if (this.Renderer is VisualStudio2005SyntaxEditorRenderer) {
                VisualStudio2005SyntaxEditorRenderer lVisualStudio2005SyntaxEditorRenderer = (VisualStudio2005SyntaxEditorRenderer)this.Renderer;
                // One fill object is shared by the selection margin and the text area, so both
                // show the same color.
                SolidColorBackgroundFill lBackFill = new SolidColorBackgroundFill(aColor);
                lVisualStudio2005SyntaxEditorRenderer.SelectionMarginBackgroundFill = lBackFill;
                lVisualStudio2005SyntaxEditorRenderer.TextAreaBackgroundFill = lBackFill;                
            }
        }

        public String LoadActualText(String str) {
            String result = null;
            // Returns null when the key is absent; a null key makes the dictionary throw.
            DictActualText.TryGetValue(str, out result);
            return result;
        }

        public void SaveActualText(String str, String actual) {
            // Overwrites any text already saved under the same key.
            DictActualText[str] = actual;
        }

    }
}
