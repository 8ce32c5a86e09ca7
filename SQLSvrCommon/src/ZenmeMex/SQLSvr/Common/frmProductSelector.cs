// Written for the build: no copy came with the source. The dialog of the general options page that
// picks which installed copy of the product is launched: it lists the copies, preselects the stored
// one (strRegValue, a product id) and hands back the chosen list index (-1 for none).
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmProductSelector : BaseXtraForm
    {
        private readonly ListBox lstProducts = new ListBox { Dock = DockStyle.Fill };
        private readonly List<ProductInfoRec> FProducts = new List<ProductInfoRec>();

        public string strRegValue = string.Empty;
        public int intSelectedIndex = -1;

        public frmProductSelector()
        {
            Text = "Select Product";
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { lstProducts, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) => intSelectedIndex = lstProducts.SelectedIndex;
        }

        public void AddProductToList(List<ProductInfoRec> aProducts)
        {
            foreach (ProductInfoRec info in aProducts)
            {
                FProducts.Add(info);
                lstProducts.Items.Add(info.strProductName + " " + info.strVersion + " (" + info.strBuildNumber + ")");
                if (info.strProductID == strRegValue)
                    lstProducts.SelectedIndex = lstProducts.Items.Count - 1;
            }
        }
    }
}
