// Stand-in for DevExpress.Xpf.Docking.DockLayoutManager: shows its root group; saves and restores the visibility and
// size of its named groups and panels as XML.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : ContentControl
    {
        private IEnumerable<FrameworkElement> NamedItems()
        {
            var lPending = new Stack<object>();
            lPending.Push(Content);
            while (lPending.Count > 0)
            {
                var lItem = lPending.Pop() as FrameworkElement;
                if (lItem == null) continue;
                if (!string.IsNullOrEmpty(lItem.Name)) yield return lItem;
                if (lItem is ItemsControl) foreach (var lChild in ((ItemsControl)lItem).Items) lPending.Push(lChild);
                if (lItem is ContentControl) lPending.Push(((ContentControl)lItem).Content);
            }
        }

        /// <summary>
        /// Only the name, visibility, width and height of named elements are saved. The real
        /// manager's layout XML also holds the docking structure, and that is not restored here.
        /// </summary>
        public void SaveLayoutToXml(string aPath)
        {
            new XElement("Layout", NamedItems().Select(i => new XElement("Item", new XAttribute("Name", i.Name),
                new XAttribute("Visibility", i.Visibility), new XAttribute("Width", i.Width), new XAttribute("Height", i.Height))))
                .Save(aPath);
        }

        public void RestoreLayoutFromXml(Stream aStream)
        {
            var lItems = NamedItems().ToDictionary(i => i.Name);
            foreach (var lSaved in XElement.Load(aStream).Elements("Item"))
            {
                FrameworkElement lItem;
                if (!lItems.TryGetValue((string)lSaved.Attribute("Name"), out lItem)) continue;
                lItem.Visibility = (Visibility)System.Enum.Parse(typeof(Visibility), (string)lSaved.Attribute("Visibility"));
                lItem.Width = (double)lSaved.Attribute("Width");
                lItem.Height = (double)lSaved.Attribute("Height");
            }
        }
    }
}
