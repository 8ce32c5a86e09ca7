// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress, not served): the settings and events of an
// editor, shared by a standalone editor and by the in-place editors a grid creates from it.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Leave, Enter, DoubleClick, Click;
        public event CancelEventHandler Validating;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown, MouseUp;
        public event EventHandler MouseLeave, MouseHover;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        internal event EventHandler PropertiesChanged;

        private BorderStyles FBorderStyle;
        private bool FReadOnly;

        public string Name { get; set; } = string.Empty;
        /// <summary>The editor these settings belong to (for shared settings, the editor that last used them).</summary>
        public System.Windows.Forms.Control OwnerEdit { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get { return FBorderStyle; } set { FBorderStyle = value; PropertiesChanged?.Invoke(this, EventArgs.Empty); } }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; PropertiesChanged?.Invoke(this, EventArgs.Empty); } }
        public bool AllowFocused { get; set; } = true;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ExportMode ExportMode { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public virtual string EditorTypeName { get { return GetType().Name.Replace("RepositoryItem", string.Empty); } }

        /// <summary>The editor control a grid cell is edited with (using these settings).</summary>
        protected internal virtual Control CreateEditor() { return new TextEdit(); }

        /// <summary>The text shown for value.</summary>
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = (format ?? DisplayFormat).GetDisplayText(editValue);
            if (CustomDisplayText == null) return text;
            var e = new CustomDisplayTextEventArgs(editValue, text);
            CustomDisplayText(this, e);
            return e.DisplayText;
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// This stub's Assign has an empty body and copies nothing, whereas the DevExpress Assign
        /// copies the given item's settings into this one.
        /// </summary>
        public virtual void Assign(RepositoryItem item) { }

        internal void RaiseMouseLeave(object sender) { MouseLeave?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseMouseHover(object sender) { MouseHover?.Invoke(sender, EventArgs.Empty); }
        internal void RaisePropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseDoubleClick(object sender) { DoubleClick?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { Validating?.Invoke(sender, e); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
        internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
        internal bool HasCustomDisplayText { get { return CustomDisplayText != null; } }
    }
}
