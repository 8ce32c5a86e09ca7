// Stand-in for DevExpress.XtraPrinting.Control.PrintControl (DevExpress, not served): the page view of a print preview
// (the document view's page control) that runs preview commands; ShowMarginsWizard turns the page margins' display on.
// It draws the printing system's pages itself, one below the other on a grey ground, so a document shows on screen
// without an installed printer (the WinForms preview control of the base asks the printer for its pages).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.DocumentView.Controls;

namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : ViewControl
    {
        private const int Gap = 12;
        private float FZoom = 1f;
        private bool FFitWidth = true, FFitPage;

        public PrintControl()
        {
            Controls.Remove(Preview);
            AutoScroll = true;
            DoubleBuffered = true;
            BackColor = Color.Gray;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public new PrintingSystemBase PrintingSystem { get { return base.PrintingSystem; } set { base.PrintingSystem = value; Relayout(); } }
        public bool ShowPageMargins { get; set; }

        /// <summary>The pages' scale (1 = one screen pixel a hundredth of an inch); setting it ends fitting.</summary>
        public float Zoom { get { return FZoom; } set { FZoom = Math.Max(0.1f, value); FFitWidth = FFitPage = false; Relayout(); } }

        /// <summary>Scales the pages so that a whole page shows.</summary>
        public void ZoomWholePage() { FFitPage = true; FFitWidth = false; Relayout(); }

        /// <summary>Scales the pages to the view's width.</summary>
        public void ZoomPageWidth() { FFitWidth = true; FFitPage = false; Relayout(); }

        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.ShowMarginsWizard) { ShowPageMargins = true; Invalidate(); }
        }

        private Size PageSize { get { return PrintingSystemBase.PageSize; } }
        private int PageCount { get { return PrintingSystem == null ? 0 : PrintingSystem.PageCount(PageSize.Height - 2 * PrintingSystemBase.PageMargin); } }

        private void Relayout()
        {
            int w = ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth, h = ClientSize.Height - 2 * Gap;
            if (FFitWidth && w > 0) FZoom = (float)w / PageSize.Width;
            if (FFitPage && w > 0 && h > 0) FZoom = Math.Min((float)w / PageSize.Width, (float)h / PageSize.Height);
            Size p = ScaledPage;
            AutoScrollMinSize = new Size(p.Width + 2 * Gap, PageCount * (p.Height + Gap) + Gap);
            Invalidate();
        }

        private Size ScaledPage { get { return new Size((int)(PageSize.Width * FZoom), (int)(PageSize.Height * FZoom)); } }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (FFitWidth || FFitPage) Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PrintingSystem == null) return;
            Size p = ScaledPage;
            int m = PrintingSystemBase.PageMargin;
            var margins = new RectangleF(m, m, PageSize.Width - 2 * m, PageSize.Height - 2 * m);
            for (int i = 0; i < PageCount; i++)
            {
                var r = new Rectangle(AutoScrollPosition.X + Math.Max(Gap, (ClientSize.Width - p.Width) / 2), AutoScrollPosition.Y + Gap + i * (p.Height + Gap), p.Width, p.Height);
                if (!r.IntersectsWith(e.ClipRectangle)) continue;
                e.Graphics.FillRectangle(Brushes.White, r);
                e.Graphics.DrawRectangle(Pens.Black, r);
                var state = e.Graphics.Save();
                e.Graphics.SetClip(r);
                e.Graphics.TranslateTransform(r.X, r.Y);
                e.Graphics.ScaleTransform(FZoom, FZoom);
                if (ShowPageMargins) e.Graphics.DrawRectangle(Pens.LightGray, Rectangle.Round(margins));
                PrintingSystem.DrawPage(e.Graphics, i, margins);
                e.Graphics.Restore(state);
            }
        }
    }
}
