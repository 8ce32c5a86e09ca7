// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupBase (DevExpress, not served): drop-down settings
// and events of a popup editor.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp, QueryCloseUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        public event EventHandler BeforePopup;

        public RepositoryItemPopupBase() { Buttons.Add(Buttons.Default = new EditorButton(ButtonPredefines.Combo)); }

        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool CloseOnLostFocus { get; set; } = true;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public Point PopupOffset { get; set; }
        public int PopupWidth { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public KeyShortcut CloseUpKey { get; set; }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();

        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); BeforePopup?.Invoke(sender, e); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal bool RaiseQueryCloseUp(object sender) { var e = new CancelEventArgs(); QueryCloseUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { CloseUp?.Invoke(sender, e); }
        internal void RaiseClosed(object sender, ClosedEventArgs e) { Closed?.Invoke(sender, e); }
    }
}
