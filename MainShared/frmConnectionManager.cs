using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.Common;

namespace ZenmeMex.Main
{
    /// <summary>
    /// What the connection manager needs of an edition's connection layer (its TConnectionManager): the fields of a
    /// login, and the saved profiles read, saved, removed and connected through the layer.
    /// </summary>
    public abstract class TConnectionLayer
    {
        /// <summary>The captions of a login's fields; the field "Password" is masked.</summary>
        public abstract string[] Fields { get; }

        /// <summary>The values a field takes from a drop-down; null for typed text.</summary>
        public virtual string[] Choices(int aField) { return null; }

        public abstract List<string> Profiles();
        public abstract string Display(string aProfile);

        /// <summary>The fields' values of a saved profile.</summary>
        public abstract string[] Read(string aProfile);

        /// <summary>
        /// Saves the profile that the fields' values make (its password with it); its profile string, or null with the
        /// layer's reason when the layer refuses it.
        /// </summary>
        public abstract string Save(string[] aValues, out string aError);

        public abstract void Remove(string aProfile);

        /// <summary>Opens a session for a saved profile: "" when it opens, else the layer's error.</summary>
        public abstract string Connect(string aProfile);
    }

    /// <summary>
    /// The connection manager of both editions: the saved profiles, each added, changed or removed from the fields of
    /// its login, and a connect that checks the chosen one. The profile chosen when it closes is the one to use.
    /// </summary>
    public class frmConnectionManager : Form
    {
        private readonly TConnectionLayer FLayer;
        private readonly ListBox lstProfiles = new ListBox { Name = "lstProfiles", Location = new Point(12, 12), Size = new Size(220, 160), IntegralHeight = false };
        private readonly List<Control> FEditors = new List<Control>();
        private readonly Label lblResult = new Label { Name = "lblResult", Location = new Point(12, 180), Size = new Size(500, 44) };
        private List<string> FProfiles;

        public frmConnectionManager(TConnectionLayer aLayer)
        {
            FLayer = aLayer;
            Text = "Connection Manager";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(524, 266);
            Controls.AddRange(new Control[] { lstProfiles, lblResult });
            for (int i = 0; i < aLayer.Fields.Length; i++)
            {
                string[] vChoices = aLayer.Choices(i);
                Control vEditor = vChoices == null ? new TextBox { UseSystemPasswordChar = aLayer.Fields[i] == "Password" }
                    : (Control)new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                if (vChoices != null)
                {
                    ((ComboBox)vEditor).Items.AddRange(vChoices);
                    ((ComboBox)vEditor).SelectedIndex = 0;
                }
                vEditor.Name = "edt" + aLayer.Fields[i].Replace(" ", "");
                vEditor.SetBounds(332, 12 + 28 * i, 180, 21);
                FEditors.Add(vEditor);
                Controls.Add(new Label { Text = aLayer.Fields[i], Location = new Point(244, 15 + 28 * i), AutoSize = true });
                Controls.Add(vEditor);
            }
            string[] vButtons = { "Add", "Change", "Remove", "Connect", "Close" };
            EventHandler[] vClicks = { (s, e) => { string vProfile = Save(); if (vProfile != null) Fill(vProfile); }, (s, e) => Change(), (s, e) => Remove(), (s, e) => Connect(), (s, e) => Close() };
            for (int i = 0; i < vButtons.Length; i++)
            {
                Button vButton = new Button { Name = "btn" + vButtons[i], Text = vButtons[i], Location = new Point(12 + 102 * i, 232), Size = new Size(92, 23) };
                vButton.Click += vClicks[i];
                Controls.Add(vButton);
            }
            lstProfiles.SelectedIndexChanged += (s, e) => ShowProfile();
            Fill(null);
        }

        /// <summary>The chosen profile's string; null when none is chosen.</summary>
        public string Selected
        {
            get { return lstProfiles.SelectedIndex < 0 ? null : FProfiles[lstProfiles.SelectedIndex]; }
        }

        private string[] Values
        {
            get { return FEditors.Select(c => c.Text.Trim()).ToArray(); }
        }

        /// <summary>Lists the saved profiles and chooses aProfile among them.</summary>
        private void Fill(string aProfile)
        {
            FProfiles = FLayer.Profiles();
            lstProfiles.Items.Clear();
            lstProfiles.Items.AddRange(FProfiles.Select(FLayer.Display).ToArray());
            lstProfiles.SelectedIndex = FProfiles.FindIndex(p => string.Equals(p, aProfile, StringComparison.OrdinalIgnoreCase));
        }

        private void ShowProfile()
        {
            lblResult.Text = "";
            if (Selected != null)
            {
                string[] vValues = FLayer.Read(Selected);
                for (int i = 0; i < FEditors.Count; i++)
                    FEditors[i].Text = vValues[i];
            }
        }

        /// <summary>Saves the profile the fields give; null, with the layer's reason in the status line, when it refuses it.</summary>
        private string Save()
        {
            string vError;
            string vProfile = FLayer.Save(Values, out vError);
            if (vProfile == null)
                ShowResult(vError);
            return vProfile;
        }

        /// <summary>Saves the chosen profile as the fields now give it; a changed profile string replaces the old one.</summary>
        private void Change()
        {
            string vOld = Selected;
            if (vOld == null)
                return;
            string vProfile = Save();
            if (vProfile == null)
                return;
            if (!string.Equals(vOld, vProfile, StringComparison.OrdinalIgnoreCase))
                FLayer.Remove(vOld);
            Fill(vProfile);
        }

        private void Connect()
        {
            if (Selected == null)
                return;
            Cursor = Cursors.WaitCursor;
            string vError = FLayer.Connect(Selected);
            Cursor = Cursors.Default;
            ShowResult(vError, "Connected to " + FLayer.Display(Selected) + ".");
        }

        /// <summary>The status line: an error in red, else what went well in green.</summary>
        private void ShowResult(string aError, string aDone = "")
        {
            lblResult.ForeColor = aError == "" ? Color.DarkGreen : Color.Red;
            lblResult.Text = aError == "" ? aDone : aError;
        }

        /// <summary>Removes the chosen profile; the fields and the status line are cleared.</summary>
        private void Remove()
        {
            if (Selected != null)
                FLayer.Remove(Selected);
            Fill(null);
            lblResult.Text = "";
            foreach (Control vEditor in FEditors)
                if (vEditor is ComboBox)
                    ((ComboBox)vEditor).SelectedIndex = 0;
                else
                    vEditor.Text = "";
        }

        /// <summary>Opens the manager over the program's window; the profile chosen when it closes, null for none.</summary>
        public static string Choose(TConnectionLayer aLayer)
        {
            using (frmConnectionManager vDialog = new frmConnectionManager(aLayer))
            {
                vDialog.ShowDialog(MainChildForm.Form);
                return vDialog.Selected;
            }
        }
    }
}
