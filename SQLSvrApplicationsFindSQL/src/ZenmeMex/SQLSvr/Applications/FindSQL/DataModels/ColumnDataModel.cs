/*
 * Describes grid columns as bindable objects. A base column holds the header, bound field name,
 * focus flag, settings kind, sort order and format. Each subclass adds what its kind needs, such
 * as an unbound value type, a percentage view style or a command for viewing details. Each
 * constructor stamps its own ColumnSettingsType after the base constructor has run, so the most
 * derived class decides the final Settings value. Every setter compares before assigning and
 * raises a change notification only on a real change.
 */
using System;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    /// <summary>
    /// The column display model
    /// </summary>
    public class ColumnDataModel : DataModel
    {
        #region Constants

        private const string C_Prop_Header = "Header";
        private const string C_Prop_FieldName = "FieldName";
        private const string C_Prop_AllowFocus = "AllowFocus";
        private const string C_Prop_Settings = "Settings";
        private const string C_Prop_SortOrder = "SortOrder";
        private const string C_Prop_Format = "Format";
        #endregion Constants

        #region Variables

        /// <summary>
        /// Typed as object, so the header may be text or other content. For object the setter's !=
        /// compares references, so assigning a boxed value equal to the old one still counts as a
        /// change.
        /// </summary>
        private object FHeader;
        private string FFieldName;
        private bool FAllowFocus;
        /// <summary>
        /// Tells the consumer which column kind to build; subclasses overwrite the Default set by
        /// the base constructor.
        /// </summary>
        private ColumnSettingsType FSettings;
        private string FSortOrder;
        private ColumnSettingsFormat FFormat;
        #endregion Variables

        public object Header
        {
            get { return FHeader; }
            set
            {
                if (FHeader != value)
                {
                    FHeader = value;
                    this.RaisePropertyChanged(C_Prop_Header);
                }
            }
        }

        public string FieldName
        {
            get { return FFieldName; }
            set
            {
                if (FFieldName != value)
                {
                    FFieldName = value;
                    this.RaisePropertyChanged(C_Prop_FieldName);
                }
            }
        }

        public bool AllowFocus
        {
            get { return FAllowFocus; }
            set
            {
                if (FAllowFocus != value)
                {
                    FAllowFocus = value;
                    this.RaisePropertyChanged(C_Prop_AllowFocus);
                }
            }
        }

        public ColumnSettingsType Settings
        {
            get { return FSettings; }
            set
            {
                if (FSettings != value)
                {
                    FSettings = value;
                    this.RaisePropertyChanged(C_Prop_Settings);
                }
            }
        }

        public string SortOrder
        {
            get { return FSortOrder; }
            set
            {
                if (FSortOrder != value)
                {
                    FSortOrder = value;
                    this.RaisePropertyChanged(C_Prop_SortOrder);
                }
            }
        }

        public ColumnSettingsFormat Format
        {
            get { return FFormat; }
            set
            {
                if (FFormat != value)
                {
                    FFormat = value;
                    this.RaisePropertyChanged(C_Prop_Format);
                }
            }
        }

        /// <summary>
        /// Runs first for every subclass, so these values are the starting point that subclass
        /// constructors then overwrite. Notifications raised here reach no listener, since nothing
        /// outside can subscribe before construction ends.
        /// </summary>
        public ColumnDataModel()
        {
            AllowFocus = false;
            Settings = ColumnSettingsType.Default;
            Format = ColumnSettingsFormat.None;
        }
    }

    /// <summary>
    /// The unbound column display model
    /// </summary>
    public class UnboundColumnDataModel : ColumnDataModel
    {
        #region Constants

        private const string C_Prop_UnboundType = "UnboundType";
        private const string C_Prop_Tag = "Tag";
        #endregion Constants

        #region Variables

        /// <summary>
        /// Value type the unbound column holds; the constructor starts it at string.
        /// </summary>
        private Type FUnboundType;
        /// <summary>
        /// An arbitrary object carried with the column; nothing in these classes reads it.
        /// </summary>
        private object FTag;
        #endregion Variables

        public Type UnboundType
        {
            get { return FUnboundType; }
            set
            {
                if (FUnboundType != value)
                {
                    FUnboundType = value;
                    this.RaisePropertyChanged(C_Prop_UnboundType);
                }
            }
        }

        public object Tag
        {
            get { return FTag; }
            set
            {
                if (FTag != value)
                {
                    FTag = value;
                    this.RaisePropertyChanged(C_Prop_Tag);
                }
            }
        }

        /// <summary>
        /// Example of the chain: the base sets Default, None and focus off, then this sets Unbound
        /// and typeof(string). AllowFocus stays false because nothing here touches it.
        /// </summary>
        public UnboundColumnDataModel()
        {
            Settings = ColumnSettingsType.Unbound;
            UnboundType = typeof(string);
            Format = ColumnSettingsFormat.None;
        }
    }

    /// <summary>
    /// Unbound column shown as a percentage; it keeps the string UnboundType set by
    /// UnboundColumnDataModel's constructor.
    /// </summary>
    public class UnboundPercentageColumnDataModel : UnboundColumnDataModel
    {
        #region Constants

        private const string C_Prop_ViewStyle = "ViewStyle";
        #endregion Constants

        #region Variables

        /// <summary>
        /// How the percentage is drawn; starts as Value.
        /// </summary>
        private PercentageColumnViewStyle FViewStyle;
        #endregion Variables

        public PercentageColumnViewStyle ViewStyle
        {
            get { return FViewStyle; }
            set
            {
                if (FViewStyle != value)
                {
                    FViewStyle = value;
                    this.RaisePropertyChanged(C_Prop_ViewStyle);
                }
            }
        }

        public UnboundPercentageColumnDataModel()
        {
            // Overwrites the Unbound kind set by the parent constructor, which has already run at
            // this point.
            Settings = ColumnSettingsType.UnboundPercentage;
            ViewStyle = PercentageColumnViewStyle.Value;
            Format = ColumnSettingsFormat.None;
        }
    }

    /// <summary>
    /// The unbound hyperlink column display model
    /// </summary>
    public class UnboundHyperlinkColumnDataModel : UnboundColumnDataModel
    {
        #region Constants

        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";
        #endregion Constants

        #region Variables

        /// <summary>
        /// Command supplied from outside for viewing details; this class only stores it and
        /// announces changes.
        /// </summary>
        private System.Windows.Input.ICommand FViewDetailCommand;
        #endregion Variables

        public  System.Windows.Input.ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        /// <summary>
        /// Sets UnboundHyperlink after the parent set Unbound. Restating None and typeof(string)
        /// leaves the values the parents already gave.
        /// </summary>
        public UnboundHyperlinkColumnDataModel()
        {
            Settings = ColumnSettingsType.UnboundHyperlink;
            Format = ColumnSettingsFormat.None;
            UnboundType = typeof(string);
        }
    }

    /// <summary>
    /// The hyperlink column display model
    /// </summary>
    public class HyperlinkColumnDataModel : ColumnDataModel
    {
        #region Constants

        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";
        #endregion Constants

        #region Variables

        /// <summary>
        /// Same command slot as the unbound hyperlink column, but this class derives from
        /// ColumnDataModel, so it binds to a field instead of carrying an UnboundType.
        /// </summary>
        private System.Windows.Input.ICommand FViewDetailCommand;
        #endregion Variables

        public System.Windows.Input.ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        /// <summary>
        /// Hyperlink columns turn AllowFocus on, overriding the false set by the base constructor;
        /// Format stays None from the base.
        /// </summary>
        public HyperlinkColumnDataModel()
        {
            Settings = ColumnSettingsType.Hyperlink;
            AllowFocus = true;
        }
    }

    /// <summary>
    /// The look-up edit column display model
    /// </summary>
    public class LookUpEditColumnDataModel : ColumnDataModel
    {
        #region Constants

        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";
        #endregion Constants

        #region Variables
        /// <summary>
        /// Command for viewing details, stored and announced like the hyperlink columns' command.
        /// </summary>
        private System.Windows.Input.ICommand FViewDetailCommand;
        #endregion Variables

        public System.Windows.Input.ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        private string FTest;
        public string Test
        {
            get { return "TEST NO NULL"; }
            set
            {
                if (FTest != value)
                {
                    FTest = value;
                    this.RaisePropertyChanged("Test");
                }
            }
        }

        /// <summary>
        /// Look-up edit columns also turn AllowFocus on over the base default.
        /// </summary>
        public LookUpEditColumnDataModel()
        {
            Settings = ColumnSettingsType.LookUpEdit;
            AllowFocus = true;
        }
    }
}
