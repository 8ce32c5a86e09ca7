// Stand-in for DevExpress.XtraEditors.ButtonEdit (DevExpress, not served): a TextEdit with its editor buttons as small
// WinForms buttons inside the box's edge; a click raises ButtonClick with the button.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> FButtons = new List<Button>();

        public ButtonEdit() : this(null) { }

        internal ButtonEdit(RepositoryItem properties) : base(properties)
        {
            Properties.Buttons.Changed += (s, e) => BuildButtons();
            BuildButtons();
        }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
        /// <summary>
        /// Nothing here raises ButtonPressed, because a click raises only ButtonClick; DevExpress
        /// raises ButtonPressed when a button is pressed down.
        /// </summary>
        public event ButtonPressedEventHandler ButtonPressed { add { Properties.ButtonPressed += value; } remove { Properties.ButtonPressed -= value; } }

        internal override bool ReadOnlyByStyle { get { return Properties.TextEditStyle != TextEditStyles.Standard; } }

        /// <summary>Raises ButtonClick for a button, as a click on it does.</summary>
        public void PerformClick(EditorButton button) { OnClickButton(button); }

        protected virtual void OnClickButton(EditorButton button) { Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button)); }

        private void BuildButtons()
        {
            foreach (Button b in FButtons) { Controls.Remove(b); b.Dispose(); }
            FButtons.Clear();
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton eb = Properties.Buttons[i];
                // Shows only the EditorButton's Image or else its Text, with no predefined glyph,
                // whereas DevExpress draws the glyph that the button's Kind names.
                var b = new Button
                {
                    Text = eb.Image != null ? string.Empty : eb.Text, Image = eb.Image, Visible = eb.Visible, Enabled = eb.Enabled,
                    Dock = eb.IsLeft ? DockStyle.Left : DockStyle.Right, Width = eb.Width > 0 ? eb.Width : 18, FlatStyle = FlatStyle.Flat,
                    Cursor = Cursors.Default, TabStop = false, Font = new Font(Font.FontFamily, 6f), Tag = eb
                };
                b.FlatAppearance.BorderSize = 0;
                b.Click += (s, e) => { Focus(); OnClickButton(eb); };
                FButtons.Add(b);
                Controls.Add(b);
            }
        }
    }
}
