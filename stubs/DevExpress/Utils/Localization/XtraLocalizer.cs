// Stand-in for DevExpress.Utils.Localization.XtraLocalizer<T> (DevExpress, not served): gives the text of each string
// id of a product. No vendor string table ships, so the default text is the id's name in words ("MenuColumnBestFit"
// gives "Menu Column Best Fit").
using System.Text;

namespace DevExpress.Utils.Localization
{
    public abstract class XtraLocalizer<T> where T : struct
    {
        public virtual string Language { get { return "English"; } }

        public virtual string GetLocalizedString(T id)
        {
            string name = id.ToString();
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (c == '_') { sb.Append(' '); continue; }
                if (i > 0 && char.IsUpper(c) && char.IsLower(name[i - 1])) sb.Append(' ');
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
