// Stand-in for Actipro UIStudio Dock (not served by any registry): the manager of a host's tool windows. Windows
// register by setting their DockManager; on EndInit it docks the host's containers (the first fills, the others
// line up on the left at their windows' docked width). The layout file keeps each window's text, visibility and
// docked size by key.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace ActiproSoftware.UIStudio.Dock
{
    public class DockManager : Component, ISupportInitialize
    {
        private readonly List<ToolWindow> FToolWindows = new List<ToolWindow>();

        public DockManager() { }
        public DockManager(IContainer container) { container?.Add(this); }

        public ContainerControl HostContainerControl { get; set; }
        public DocumentMdiStyle DocumentMdiStyle { get; set; }
        public FormWindowState DefaultMdiWindowState { get; set; }
        public TabStrip.TabStripRenderer TabbedMdiContainerTabStripRenderer { get; set; }
        public TabStrip.TabStripRenderer ToolWindowContainerTabStripRenderer { get; set; }
        public bool ToolWindowsCanClose { get; set; } = true;
        public bool ToolWindowsCanFloat { get; set; } = true;

        public IList<ToolWindow> ToolWindows { get { return FToolWindows.AsReadOnly(); } }

        internal void Register(ToolWindow window) { if (!FToolWindows.Contains(window)) FToolWindows.Add(window); }
        internal void Unregister(ToolWindow window) { FToolWindows.Remove(window); }

        /// <summary>
        /// The layout here holds only each window's key, text, visibility and docked size;
        /// Actipro's layout data also records where each window is docked, floated or tabbed.
        /// </summary>
        public XmlDocument ToolWindowLayoutData
        {
            get
            {
                var doc = new XmlDocument();
                XmlElement root = doc.CreateElement("ToolWindowLayout");
                doc.AppendChild(root);
                foreach (ToolWindow w in FToolWindows)
                {
                    XmlElement e = doc.CreateElement("ToolWindow");
                    e.SetAttribute("Key", w.Key);
                    e.SetAttribute("Text", w.Text);
                    e.SetAttribute("Visible", w.Visible ? "True" : "False");
                    e.SetAttribute("DockedWidth", w.DockedSize.Width.ToString());
                    e.SetAttribute("DockedHeight", w.DockedSize.Height.ToString());
                    root.AppendChild(e);
                }
                return doc;
            }
            set
            {
                foreach (XmlElement e in value.GetElementsByTagName("ToolWindow"))
                {
                    ToolWindow w = FToolWindows.FirstOrDefault(t => t.Key == e.GetAttribute("Key"));
                    if (w == null) continue;
                    w.Text = e.GetAttribute("Text");
                    w.Visible = e.GetAttribute("Visible") != "False";
                    int lWidth, lHeight;
                    if (int.TryParse(e.GetAttribute("DockedWidth"), out lWidth) && int.TryParse(e.GetAttribute("DockedHeight"), out lHeight))
                        w.DockedSize = new Size(lWidth, lHeight);
                }
            }
        }

        public void SaveToolWindowLayoutToFile(string path) { ToolWindowLayoutData.Save(path); }

        public void LoadToolWindowLayoutFromFile(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            ToolWindowLayoutData = doc;
        }

        void ISupportInitialize.BeginInit() { }

        /// <summary>
        /// EndInit only makes the first container fill and docks the rest to the left; Actipro's
        /// manager places containers on any side.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            if (HostContainerControl == null) return;
            List<Control> lContainers = HostContainerControl.Controls.Cast<Control>()
                .Where(c => (c is ToolWindowContainer || c is DockContainerContainer) && c.Dock == DockStyle.None).ToList();
            for (int i = 0; i < lContainers.Count; i++)
            {
                if (i > 0) lContainers[i].Width = DockedSizeOf(lContainers[i]).Width;
                lContainers[i].Dock = i == 0 ? DockStyle.Fill : DockStyle.Left;
            }
        }

        /// <summary>The docked size of the first tool window inside c.</summary>
        internal static Size DockedSizeOf(Control c)
        {
            if (c is ToolWindow w) return w.DockedSize;
            foreach (Control child in c.Controls)
            {
                Size s = DockedSizeOf(child);
                if (!s.IsEmpty) return s;
            }
            return Size.Empty;
        }
    }
}
