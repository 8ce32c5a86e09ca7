/*
 * Hyperlink-style editor with a public field holding a HeadButton.
 */
using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
	public class HeadButtonInnerEditor :DevExpressHyperLinkEdit
    {
        public HeadButton InnerHeadButton;

		public HeadButtonInnerEditor() 
		{
        
		}
	}
}
