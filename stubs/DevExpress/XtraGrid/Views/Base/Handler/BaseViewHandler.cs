// Stand-in for DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler (DevExpress, not served): turns a grid's mouse
// and key input into view actions; the base raises the view's events.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Base.Handler
{
    /// <summary>
    /// Passes each mouse and key input straight to the view's matching raise method, and a
    /// left-button mouse-up also raises Click.
    /// </summary>
    public abstract class BaseViewHandler
    {
        protected BaseViewHandler(BaseView view) { View = view; }

        public BaseView View { get; private set; }

        protected internal virtual void OnMouseDown(MouseEventArgs e) { View.RaiseMouseDown(e); }
        protected internal virtual void OnMouseUp(MouseEventArgs e) { View.RaiseMouseUp(e); if (e.Button == MouseButtons.Left) View.RaiseClick(e); }
        protected internal virtual void OnMouseMove(MouseEventArgs e) { View.RaiseMouseMove(e); }
        protected internal virtual void OnMouseWheel(MouseEventArgs e) { View.RaiseMouseWheel(e); }
        protected internal virtual void OnMouseLeave(EventArgs e) { View.RaiseMouseLeave(e); }
        protected internal virtual void OnDoubleClick(MouseEventArgs e) { View.RaiseDoubleClick(e); }
        protected internal virtual void OnKeyDown(KeyEventArgs e) { View.RaiseKeyDown(e); }
        protected internal virtual void OnKeyUp(KeyEventArgs e) { View.RaiseKeyUp(e); }
        protected internal virtual void OnKeyPress(KeyPressEventArgs e) { View.RaiseKeyPress(e); }
    }
}
