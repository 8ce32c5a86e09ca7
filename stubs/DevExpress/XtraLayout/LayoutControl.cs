// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress, not served): a panel that places each item's control at
// the item's design location and size (scaled to the control's size), inside the item's padding; hidden items hide
// their controls. Its layout (items' visibility and size) can be saved and restored.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        private LayoutControlGroup FRoot;

        public bool AllowCustomizationMenu { get; set; } = true;
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public OptionsFocus OptionsFocus { get; } = new OptionsFocus();

        public LayoutControlGroup Root
        {
            get { return FRoot; }
            set { FRoot = value; PerformLayout(); }
        }

        public void LayoutChanged() { PerformLayout(); }
        public void BeginInit() { }
        public void EndInit() { PerformLayout(); }

        private IEnumerable<BaseLayoutItem> Items(LayoutControlGroup g)
        {
            foreach (BaseLayoutItem i in g.Items)
            {
                i.Owner = this;
                yield return i;
                if (i is LayoutControlGroup sub) foreach (BaseLayoutItem c in Items(sub)) yield return c;
            }
        }

        /// <summary>
        /// Each control is placed by scaling its item's design rectangle to the client size, and no
        /// caption is drawn, unlike DevExpress, which shows each item's Text beside its control.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (FRoot == null) return;
            float sx = FRoot.Size.Width > 0 ? (float)ClientSize.Width / FRoot.Size.Width : 1, sy = FRoot.Size.Height > 0 ? (float)ClientSize.Height / FRoot.Size.Height : 1;
            foreach (LayoutControlItem i in Items(FRoot).OfType<LayoutControlItem>())
            {
                if (i.Control == null) continue;
                i.Control.Visible = i.IsVisible;
                var r = new Rectangle((int)(i.Location.X * sx) + i.Padding.Left, (int)(i.Location.Y * sy) + i.Padding.Top,
                    (int)(i.Size.Width * sx) - i.Padding.Left - i.Padding.Right, (int)(i.Size.Height * sy) - i.Padding.Top - i.Padding.Bottom);
                if (r.Width > 0 && r.Height > 0) i.Control.Bounds = r;
            }
        }

        public void SaveLayoutToXml(string path) { using (var fs = File.Create(path)) SaveLayoutToStream(fs); }
        public void RestoreLayoutFromXml(string path) { using (var fs = File.OpenRead(path)) RestoreLayoutFromStream(fs); }

        /// <summary>
        /// Only each item's name, visibility and size are written, unlike DevExpress, which saves
        /// much more of the layout.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("LayoutControl");
            doc.AppendChild(root);
            if (FRoot != null)
                foreach (BaseLayoutItem i in Items(FRoot))
                {
                    XmlElement e = doc.CreateElement("Item");
                    e.SetAttribute("Name", i.Name); e.SetAttribute("Visibility", i.Visibility.ToString());
                    e.SetAttribute("Width", i.Size.Width.ToString()); e.SetAttribute("Height", i.Size.Height.ToString());
                    root.AppendChild(e);
                }
            doc.Save(stream);
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            if (FRoot == null) return;
            Dictionary<string, BaseLayoutItem> byName = Items(FRoot).Where(i => i.Name.Length > 0).GroupBy(i => i.Name).ToDictionary(g => g.Key, g => g.First());
            foreach (XmlElement e in doc.GetElementsByTagName("Item"))
            {
                BaseLayoutItem i;
                if (!byName.TryGetValue(e.GetAttribute("Name"), out i)) continue;
                LayoutVisibility v;
                if (Enum.TryParse(e.GetAttribute("Visibility"), out v)) i.Visibility = v;
                int w, h;
                if (int.TryParse(e.GetAttribute("Width"), out w) && int.TryParse(e.GetAttribute("Height"), out h)) i.Size = new Size(w, h);
            }
            PerformLayout();
        }
    }
}
