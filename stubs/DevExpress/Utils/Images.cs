// Stand-in for DevExpress.Utils.Images (DevExpress, not served): the images of an ImageCollection, by index or key.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    public class Images
    {
        private readonly ImageCollection FOwner;
        private readonly List<Image> FList = new List<Image>();
        private readonly List<string> FKeys = new List<string>();

        internal Images(ImageCollection owner) { FOwner = owner; }

        public int Count { get { return FList.Count; } }

        public Image this[int index] { get { return index >= 0 && index < FList.Count ? FList[index] : null; } }
        public Image this[string key] { get { return this[FKeys.IndexOf(key)]; } }

        public int Add(Image image) { FList.Add(image); FKeys.Add(string.Empty); return FList.Count - 1; }

        public void SetKeyName(int index, string key)
        {
            while (FList.Count <= index) Add(new Bitmap(FOwner.ImageSize.Width, FOwner.ImageSize.Height));
            FKeys[index] = key;
        }
    }
}
