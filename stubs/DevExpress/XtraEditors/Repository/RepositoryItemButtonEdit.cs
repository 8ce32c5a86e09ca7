// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (DevExpress, not served): the buttons of a
// button editor and their click event.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }

        public EditorButtonCollection Buttons { get; private set; }

        /// <summary>Between BeginInit and EndInit a designer's AddRange gives all the buttons, the default one too.</summary>
        public override void BeginInit() { base.BeginInit(); Buttons.Initializing = true; }
        public override void EndInit() { Buttons.Initializing = false; base.EndInit(); }
        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsStyle { get; set; }

        protected internal override Control CreateEditor() { return new ButtonEdit(this); }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
    }
}
