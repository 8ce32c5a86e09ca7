// Stand-in for the QExplain4 ActiveX plan viewer's property editor (the maker's COM control, not served): a text box,
// put on the given parent window, where the columns XML is edited as text.
using System;
using System.Windows.Forms;

namespace QExplain4
{
    public class PropertyEditor : IPropertyEditor
    {
        private readonly TextBox FText = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Visible = false };

        public void InitalizeProperties(string columnsXml, bool reset) { FText.Text = columnsXml ?? string.Empty; }

        public void SetTheParent(uint parentHandle)
        {
            Control lParent = Control.FromHandle(new IntPtr(parentHandle));
            if (lParent != null) lParent.Controls.Add(FText);
        }

        public void SetSize(int width, int height) { FText.SetBounds(0, 0, width, height); }
        public void MakeVisible() { FText.Visible = true; FText.BringToFront(); }
        public string GetPropertyResults() { return FText.Text; }
    }
}
