/*
 * Binds color-edit panels to stored color settings, each setting identified by a key of type T.
 * Setup records a panel with its label, caption, change callback and two keys. It then subscribes
 * to the panel's events and loads the stored color into the panel. A color change saves the new
 * value and then runs the callback. Closing the popup saves the panel's custom colors, and opening
 * it loads them back from a comma-separated string. The load and save methods do nothing here, so
 * a subclass has to supply the real storage.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Drawing;
using System.ComponentModel;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class BaseColorEditHelper<T>
    {
        /// <summary>
        /// One registered panel with its label, keys and callback. An event handler finds the entry
        /// again by comparing panel references.
        /// </summary>
        private class Entry
        {
            public DevExpressColorEditPanel ColorEditPanel { get; set; }
            public LabelControl Label { get; set; }
            public string Caption { get; set; }
            public T ParamColor { get; set; }
            public T ParamCustomColor { get; set; }
            public Action OnChange { get; set; }
        }

        /// <summary>
        /// Protected, so a helper can only be created through a subclass.
        /// </summary>
        protected BaseColorEditHelper()
        {
        }

        /// <summary>
        /// The base version does nothing. A subclass overrides it to store the ARGB value under the
        /// key.
        /// </summary>
        public virtual void SaveColorToReg(T key, int color)
        {
        }

        public virtual void SaveCustomColorToReg(T key, string customcolor)
        {
        }

        /// <summary>
        /// The base version returns 0, which Setup passes to Color.FromArgb, giving fully
        /// transparent black.
        /// </summary>
        public virtual int LoadColorFromReg(T key)
        {
            return 0;
        }

        public virtual string LoadCustomColorFromReg(T key)
        {
            return null;
        }

        /// <summary>
        /// Searches the list in order by reference. It returns the first entry for the panel, or
        /// null when none was registered.
        /// </summary>
        private Entry FindEntry(DevExpressColorEditPanel cep)
        {
            foreach (Entry entry in Entries)
            {
                if (entry.ColorEditPanel == cep)
                {
                    return entry;
                }
            }
            return null;
        }

        public void Setup(DevExpressColorEditPanel cep, LabelControl lbl, string caption, Action onChange, T paramkeyColor, T paramkeyCustomColor)
        {
            Entry entry = new Entry();
            entry.ColorEditPanel = cep;
            entry.Label = lbl;
            entry.Caption = caption;
            entry.ParamColor = paramkeyColor;
            entry.ParamCustomColor = paramkeyCustomColor;
            entry.OnChange = onChange;

            // The entry is added before the panel is subscribed, so an event raised later can find
            // it.
            Entries.Add(entry);

            Subscribe(cep);

            cep.Color = Color.FromArgb(LoadColorFromReg(paramkeyColor));
            lbl.Text = caption;
        }

        private void Subscribe(DevExpressColorEditPanel cep)
        {
            cep.ColorChanged += colorEditPanel_ColorChanged;
            cep.QueryCloseUp += colorEditPanel_QueryCloseUp;
            cep.QueryPopUp += colorEditPanel_QueryPopup;
        }

        private void colorEditPanel_ColorChanged(object sender, EventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            Entry entry = FindEntry(cep);
            // The color is saved before the callback runs.
            SaveColorToReg(entry.ParamColor, cep.Color.ToArgb());
            entry.OnChange();
        }

        private void colorEditPanel_QueryCloseUp(object sender, CancelEventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            Entry entry = FindEntry(cep);
            SaveCustomColorToReg(entry.ParamCustomColor, cep.GetCustomColors());
        }

        private void colorEditPanel_QueryPopup(object sender, CancelEventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            Entry entry = FindEntry(cep);
            // Splitting a stored string such as "A,B,,C" gives three items, because
            // RemoveEmptyEntries drops the empty segment.
            cep.SetCustomColors(SplitColorsString(LoadCustomColorFromReg(entry.ParamCustomColor)));
        }

        private static string[] SplitColorsString(string str)
        {
            return str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Per helper instance, so entries live only as long as the helper that set them up.
        /// </summary>
        private List<Entry> Entries = new List<Entry>();
    }
}
