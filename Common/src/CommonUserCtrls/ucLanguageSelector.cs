/*
 * Builds the lookup drop-down of UI languages. InitLanguageSet scans the subfolders of the
 * application's startup folder, keeps those whose names are known culture names, and adds a row
 * for each one the DisplayLanguages flags allow; en-US is added first from its flag alone, with no
 * folder needed. It binds the rows with CultureName as the value and the native name as the shown
 * text. It runs in the constructor and again whenever a new DisplayLanguages object is assigned.
 * LanguageDropDownOptions holds the per-language flags and an All flag kept in step with them, and
 * its converter turns those flags into and out of a semicolon-separated string for the property
 * grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace ZenmeMex.Common.CommonUserCtrls
{
    public partial class ucLanguageSelector : BaseXtraUserControl
    {
        #region Delegate and Events

        public delegate void ChangedEventHandler();

        #endregion
        #region Field Declaration

        /// <summary>
        /// Cache of every culture .NET reports, keyed by culture name; it stays null until
        /// LanguageCultureList is first read.
        /// </summary>
        Dictionary<string, LanguageSet> FLanguageCultureList;

        #endregion

        #region Property Declaration

        [Description("Expand to see the languages selected to be shown in the component dropdown.")]
        [TypeConverter(typeof(LanguageDropDownOptionsConverter))]
        [Browsable(true)]
        [Category("Languages")]
        [DefaultValue(true)]
        public LanguageDropDownOptions DisplayLanguages
        {
            get { return FLanguageDropDownOptions; }
            // Only assigning a whole options object (from the designer or from ConvertFrom)
            // rebuilds the list; changing one flag on the current object does not call
            // InitLanguageSet.
            set
            {
                FLanguageDropDownOptions = value;
                InitLanguageSet();
            }
        }

        /// <summary>
        /// Every flag starts true, so a new control offers all four languages if their folders
        /// exist.
        /// </summary>
        LanguageDropDownOptions FLanguageDropDownOptions = new LanguageDropDownOptions();

        public Dictionary<string, LanguageSet> LanguageCultureList
        {
            get
            {
                // Filled once on first read, and later reads return the same dictionary.
                if (FLanguageCultureList == null)
                {
                    FLanguageCultureList = new Dictionary<string, LanguageSet>();

                    foreach(CultureInfo Culture in CultureInfo.GetCultures(CultureTypes.AllCultures))
                    {
                        // Arguments go in the order name, English name, native name, so
                        // LanguageDisplayName_Foreign holds the culture's native name.
                        FLanguageCultureList.Add(Culture.Name, new LanguageSet(Culture.Name, Culture.EnglishName, Culture.NativeName));
                    }                                 
                }

                return FLanguageCultureList;
            }
        }

        #endregion

        #region Constructor/Destructor

        public ucLanguageSelector()
        {
            // Must run first, because InitLanguageSet writes to lkpLanguage, which
            // InitializeComponent creates.
            InitializeComponent();

            // To ensure that the languages installed on the PC beehind the currently being used are reflected.
            InitLanguageSet();
        }

        #endregion

        #region Method Declaration

        /// <summary>
        /// Returns true only for one of four fixed names whose flag is set; a folder such as fr-FR
        /// gives false even if it exists, so its row is never added.
        /// </summary>
        private bool IsSelectedLanguage(string aCultureName)
        {
            bool IsShow = false;

            // Only these four culture names can pass. zh-CHS is the folder name here, not the
            // zh-CN value stored in the row.
            if ((DisplayLanguages.English && aCultureName == "en-US") ||
                (DisplayLanguages.Japanese && aCultureName == "ja-JP") ||
                (DisplayLanguages.Korean && aCultureName == "ko-KR") ||
                (DisplayLanguages.SimplifiedChinese && aCultureName == "zh-CHS"))
            {
                IsShow = true;
            }

            return IsShow;
        }

        // Add Installed language cultures to the drop-down.
        private void InitLanguageSet()
        {
            // The column names must match the field names given to the lookup's columns in
            // InitializeComponent, or those columns show nothing.
            DataTable dtb = new DataTable();
            dtb.Columns.Add("LanguageName_Foreign");
            dtb.Columns.Add("LanguageName_CurrentUICulture");
            dtb.Columns.Add("CultureName");
            DataRow dr;

            // This row needs no satellite folder, so English can be offered even when no language
            // folders are present.
            if (IsSelectedLanguage("en-US"))
            {
                dr = dtb.NewRow();
                dr["LanguageName_Foreign"] = new CultureInfo("en-US").NativeName;
                dr["LanguageName_CurrentUICulture"] = rcCommon.EnglishUnitedStates;
                dr["CultureName"] = "en-US";
                dtb.Rows.Add(dr);
            }

            // GetDirectories returns full paths; the next line removes the startup path and the
            // backslashes, so "<startup>\ja-JP" becomes "ja-JP".
            foreach (string SubDirectory in Directory.GetDirectories(Application.StartupPath))
            {
                string DirectoryName = SubDirectory.Replace(Application.StartupPath, String.Empty).Trim('\\');
                // Checking directory name is equal to one of culture name.
                if (LanguageCultureList.ContainsKey(DirectoryName) && DirectoryName != "en-US")
                {
                    // The row is built before the flag check and is only kept if the check below
                    // passes; en-US is left out above so it is not added twice.
                    dr = dtb.NewRow();
                    switch(DirectoryName)
                    {
                        // The zh-CHS folder is stored as the zh-CN culture value, and both of its
                        // names come from resource strings rather than from the cached culture
                        // data.
                        case "zh-CHS":
                            dr["CultureName"] = "zh-CN";
                            dr["LanguageName_Foreign"] = rcCommon.ChineseSimplified_ZhCN;
                            dr["LanguageName_CurrentUICulture"] = rcCommon.ChineseSimplified;
                            break;
                        case "ko-KR":
                            // Korean takes its native name from the culture cache but its
                            // current-UI name from a resource string instead of the English name.
                            dr["CultureName"] = LanguageCultureList[DirectoryName].LanguageCultureName;
                            dr["LanguageName_Foreign"] = LanguageCultureList[DirectoryName].LanguageDisplayName_Foreign;
                            dr["LanguageName_CurrentUICulture"] = rcCommon.KoreanKorea;
                            break;
                        default:
                            // Of the folders that can pass the check below, only ja-JP reaches
                            // this branch, and both of its names come from the culture cache.
                            dr["CultureName"] = LanguageCultureList[DirectoryName].LanguageCultureName;
                            dr["LanguageName_Foreign"] = LanguageCultureList[DirectoryName].LanguageDisplayName_Foreign;
                            dr["LanguageName_CurrentUICulture"] = LanguageCultureList[DirectoryName].LanguageDisplayName_English;
                            break;
                    }

                    if (IsSelectedLanguage(DirectoryName))
                    {
                        dtb.Rows.Add(dr);
                    }
                }
            }

            // With CultureName as the value member, the edit value of a chosen row is a culture
            // string such as "zh-CN", while the list shows the native name.
            lkpLanguage.Properties.DataSource = dtb;
            lkpLanguage.Properties.DisplayMember = "LanguageName_Foreign";
            lkpLanguage.Properties.ValueMember = "CultureName";

            // Hides the column headers, so the drop-down shows only the data rows.
            lkpLanguage.Properties.ShowHeader = false;
        }

        #endregion

        #region LanguageSet`structure

        /// <summary>
        /// One cache entry per culture; the three fields match the order of the constructor
        /// arguments.
        /// </summary>
        public struct LanguageSet
        {
            public string LanguageCultureName;
            public string LanguageDisplayName_English;
            public string LanguageDisplayName_Foreign;

            public LanguageSet(string aLanguageCultureName, string aLanguageDisplayName_English, string aLanguageDisplayName_Foreign)
            {
                LanguageCultureName = aLanguageCultureName;
                LanguageDisplayName_English = aLanguageDisplayName_English;
                LanguageDisplayName_Foreign = aLanguageDisplayName_Foreign;
            }
        }

        #endregion

        /// <summary>
        /// Designer-editable set of flags for the four languages; All is derived from them, not
        /// stored on its own.
        /// </summary>
        public class LanguageDropDownOptions
        {
            #region Field Declaration

            private bool FShowAll = true;
            private bool FShowEnglish = true;
            private bool FShowSimplifiedChinese = true;
            private bool FShowJapanese = true;
            private bool FShowKorean = true;
            /// <summary>
            /// Each options object keeps its own converter, used only by ToString to show the
            /// settings as text.
            /// </summary>
            private LanguageDropDownOptionsConverter FLanguageDropDownOptionsConverter = new LanguageDropDownOptionsConverter();

            #endregion

            #region Property Declaration

            [DefaultValue(true)]
            public bool All
            {
                get { return FShowAll; }
                // Setting All to true forces the four flags to true; setting it to false leaves
                // them as they are, so All reads false until the next language setter recomputes
                // it, perhaps back to true.
                set
                {
                    FShowAll = value;
                    UpdateValueForOtherLanguages(value);
                }
            }

            [DefaultValue(true)]
            public bool English
            {
                get { return FShowEnglish; }
                set
                {
                    // Every language setter recomputes All as the AND of the four flags, so
                    // clearing English also clears All.
                    FShowEnglish = value;
                    UpdateValueForALL();
                }
            }

            [DefaultValue(true)]
            public bool Korean
            {
                get { return FShowKorean; }
                set
                {
                    FShowKorean = value;
                    UpdateValueForALL();
                }
            }

            [DefaultValue(true)]
            public bool Japanese
            {
                get { return FShowJapanese; }
                set
                {
                    FShowJapanese = value;
                    UpdateValueForALL();
                }
            }

            [DefaultValue(true)]
            public bool SimplifiedChinese
            {
                get { return FShowSimplifiedChinese; }
                set
                {
                    FShowSimplifiedChinese = value;
                    UpdateValueForALL();
                }
            }

            #endregion

            #region Method Declaration

            /// <summary>
            /// Gives the same text the property grid shows, such as "All" or "English;Korean;".
            /// </summary>
            public override string ToString()
            {
                return FLanguageDropDownOptionsConverter.ConvertTo(this, typeof(string)).ToString();
            }

            private void UpdateValueForALL()
            {
                FShowAll = FShowEnglish && FShowJapanese && FShowKorean && FShowSimplifiedChinese;
            }

            private void UpdateValueForOtherLanguages(bool aValueForAll)
            {
                // Acts only when All is true; a false All clears no language.
                if (FShowAll)
                {
                    FShowEnglish = FShowJapanese = FShowKorean = FShowSimplifiedChinese = true;
                }
            }

            #endregion
        }

        /// <summary>
        /// Deriving from ExpandableObjectConverter lets the property grid expand DisplayLanguages
        /// to show each flag beside the summary string.
        /// </summary>
        public class LanguageDropDownOptionsConverter : ExpandableObjectConverter
        {
            #region Field Declaration

            const string C_ALL = "All";
            const string C_ENGLISH = "English";
            const string C_JAPANESE = "Japanese";
            const string C_KOREAN = "Korean";
            const string C_SIMCHINESE = "SimplifiedChinese";
            const char C_SEPARATOR = ';';

            #endregion

            #region Method Declaration

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(string))
                {
                    return true;
                }

                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                string Options = string.Empty;
                if (destinationType == typeof(string) && value is LanguageDropDownOptions)
                {
                    LanguageDropDownOptions LanguageOptions = (LanguageDropDownOptions)value;

                    // All wins: when it is set, the output is just "All". Otherwise each set flag
                    // adds its name and a semicolon, so English and Korean give "English;Korean;"
                    // and no flags give an empty string.
                    if (LanguageOptions.All)
                    {
                        Options = C_ALL;
                    }
                    else
                    {
                        if (LanguageOptions.English)
                        {
                            Options += C_ENGLISH + ";";
                        }
                        if (LanguageOptions.Japanese)
                        {
                            Options += C_JAPANESE + ";";
                        }
                        if (LanguageOptions.Korean)
                        {
                            Options += C_KOREAN + ";";
                        }
                        if (LanguageOptions.SimplifiedChinese)
                        {
                            Options += C_SIMCHINESE + ";";
                        }
                    }

                    return Options;
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(string))
                {
                    return true;
                }

                return base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                string Options;
                LanguageDropDownOptions LanguageOptions = null;

                Options = value as string;

                // A null or non-string value returns null rather than an options object. An empty
                // value gives options with every flag cleared.
                if (Options != null)
                {
                    LanguageOptions = new LanguageDropDownOptions();
                    // Only the exact text "All" turns on every flag; any other text is read as a
                    // list of names.
                    if (Options == C_ALL)
                    {
                        LanguageOptions.All = LanguageOptions.English = LanguageOptions.Japanese = LanguageOptions.Korean = LanguageOptions.SimplifiedChinese = true;
                    }
                    else
                    {
                        // A trailing separator leaves an empty last entry, which matches no case
                        // and is ignored; unknown or differently cased names are ignored too,
                        // since the switch compares exactly.
                        string[] LanguageSet = Options.Split(C_SEPARATOR);
                        // Everything is cleared first so that only the listed names end up true;
                        // each language setter then recomputes All, so a list naming all four
                        // languages ends with All true.
                        LanguageOptions.All = LanguageOptions.English = LanguageOptions.Japanese = LanguageOptions.Korean = LanguageOptions.SimplifiedChinese = false;
                        foreach (string Language in LanguageSet)
                        {
                            switch (Language)
                            {
                                case C_ENGLISH:
                                    LanguageOptions.English = true;
                                    break;
                                case C_JAPANESE:
                                    LanguageOptions.Japanese = true;
                                    break;
                                case C_KOREAN:
                                    LanguageOptions.Korean = true;
                                    break;
                                case C_SIMCHINESE:
                                    LanguageOptions.SimplifiedChinese = true;
                                    break;
                            }
                        }
                    }
                }

                return LanguageOptions;
            }

            #endregion
        }
    }
}
