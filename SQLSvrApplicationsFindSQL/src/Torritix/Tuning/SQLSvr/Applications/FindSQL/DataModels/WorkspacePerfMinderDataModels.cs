/*
 * Describes the columns of a data grid as objects that report changes through
 * RaisePropertyChanged, a method of the DataModel base class. ColumnDataModel holds the shared
 * settings, and each subclass picks its column kind by writing Settings in its own constructor.
 * The base constructor runs first, so a subclass value overwrites the base default. Every setter
 * compares the new value with the stored one and raises the change only when they differ, so
 * writing the same value again is silent.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    #region Using Directives.

    using System;
    using System.ComponentModel.Composition.Hosting;
    using System.Waf.Applications;
    using System.Windows.Input;

    #endregion

    #region ColumnDataModel
    /// <summary>
    /// Describes one grid column. Subclasses set Settings in their constructors to pick the column
    /// kind.
    /// </summary>
    public class ColumnDataModel : DataModel
    {
        /// <summary>
        /// Each constant matches its property's name and is the name passed to
        /// RaisePropertyChanged, so renaming a property means changing its constant as well.
        /// </summary>
        private const string C_Prop_Header = "Header";
        private const string C_Prop_FieldName = "FieldName";
        private const string C_Prop_AllowFocus = "AllowFocus";
        private const string C_Prop_Settings = "Settings";
        private const string C_Prop_SortOrder = "SortOrder";
        private const string C_Prop_Format = "Format";

        private object FHeader;
        private string FFieldName;
        private bool FAllowFocus;
        private ColumnSettingsType FSettings;
        private string FSortOrder;
        private ColumnSettingsFormat FFormat;

        public object Header
        {
            get { return FHeader; }
            set
            {
                // Header is an object, so this is a reference comparison; equal values in new
                // boxes still raise a change.
                if (FHeader != value)
                {
                    FHeader = value;
                    this.RaisePropertyChanged(C_Prop_Header);
                }
            }
        }

        /// <summary>
        /// Strings compare by content here, so setting an equal string that is a different instance
        /// raises nothing.
        /// </summary>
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

        /// <summary>
        /// A bool starts as false, so the base constructor's AllowFocus = false never raises;
        /// HyperlinkColumnDataModel and LookUpEditColumnDataModel set it to true, which does raise.
        /// </summary>
        public bool AllowFocus
        {
            get { return FAllowFocus; }
            set
            {
                if (FAllowFocus != value)
                {
                    FAllowFocus = value;
                    RaisePropertyChanged(C_Prop_AllowFocus);
                }
            }
        }

        /// <summary>
        /// The column kind is chosen only by this value: the base constructor writes Default, and
        /// each subclass constructor then overwrites it with its own kind.
        /// </summary>
        public ColumnSettingsType Settings
        {
            get { return FSettings; }
            set
            {
                if (FSettings != value)
                {
                    FSettings = value;
                    RaisePropertyChanged(C_Prop_Settings);
                }
            }
        }

        /// <summary>
        /// SortOrder is held as free text, and no default is set, so it stays null until assigned.
        /// </summary>
        public string SortOrder
        {
            get { return FSortOrder; }
            set
            {
                if (FSortOrder != value)
                {
                    FSortOrder = value;
                    RaisePropertyChanged(C_Prop_SortOrder);
                }
            }
        }

        /// <summary>
        /// Every constructor in this file that sets Format sets it to None, which equals the field
        /// default and therefore raises nothing.
        /// </summary>
        public ColumnSettingsFormat Format
        {
            get { return FFormat; }
            set
            {
                if (FFormat != value)
                {
                    FFormat = value;
                    RaisePropertyChanged(C_Prop_Format);
                }
            }
        }

        /// <summary>
        /// Defaults are assigned through the setters; AllowFocus and Format equal the field
        /// defaults and raise nothing.
        /// </summary>
        public ColumnDataModel()
        {
            AllowFocus = false;
            Settings = ColumnSettingsType.Default;
            Format = ColumnSettingsFormat.None;
        }
    }
    #endregion ColumnDataModel

    #region UnboundColumnDataModel
    /// <summary>
    /// Column with no bound field. UnboundType defaults to string and can be replaced after
    /// construction.
    /// </summary>
    public class UnboundColumnDataModel : ColumnDataModel
    {
        private const string C_Prop_UnboundType = "UnboundType";
        private const string C_Prop_Tag = "Tag";

        private Type FUnboundType;
        private object FTag;

        /// <summary>
        /// The runtime keeps one Type object per type, so assigning typeof(string) when it is
        /// already stored counts as no change.
        /// </summary>
        public Type UnboundType
        {
            get { return FUnboundType; }
            set
            {
                if (FUnboundType != value)
                {
                    FUnboundType = value;
                    RaisePropertyChanged(C_Prop_UnboundType);
                }
            }
        }

        /// <summary>
        /// Tag is compared by reference, like Header: an equal value in a new object still raises.
        /// </summary>
        public object Tag
        {
            get { return FTag; }
            set
            {
                if (FTag != value)
                {
                    FTag = value;
                    RaisePropertyChanged(C_Prop_Tag);
                }
            }
        }

        /// <summary>
        /// Construction order: the base constructor sets Settings to Default, then this one sets it
        /// to Unbound. UnboundType goes from null to string and raises once, while Format = None is
        /// unchanged and stays silent.
        /// </summary>
        public UnboundColumnDataModel()
        {
            Settings = ColumnSettingsType.Unbound;
            //default type
            UnboundType = typeof(string);
            Format = ColumnSettingsFormat.None;
        }
    }
    #endregion UnboundColumnDataModel

    #region UnboundPercentageColumnDataModel
    /// <summary>
    /// Unbound column shown as a percentage; ViewStyle starts at Value.
    /// </summary>
    public class UnboundPercentageColumnDataModel : UnboundColumnDataModel
    {
        private const string C_Prop_ViewStyle = "ViewStyle";

        private PercentageColumnViewStyle FViewStyle;

        /// <summary>
        /// This property is declared only here; other unbound columns have no ViewStyle.
        /// </summary>
        public PercentageColumnViewStyle ViewStyle
        {
            get { return FViewStyle; }
            set
            {
                if (FViewStyle != value)
                {
                    FViewStyle = value;
                    RaisePropertyChanged(C_Prop_ViewStyle);
                }
            }
        }

        /// <summary>
        /// Settings passes through three values in order: Default from ColumnDataModel, Unbound
        /// from UnboundColumnDataModel, and finally UnboundPercentage here.
        /// </summary>
        public UnboundPercentageColumnDataModel()
        {
            Settings = ColumnSettingsType.UnboundPercentage;
            ViewStyle = PercentageColumnViewStyle.Value;
            Format = ColumnSettingsFormat.None;
        }
    }
    #endregion UnboundPercentageColumnDataModel

    #region UnboundHyperlinkColumnDataModel
    /// <summary>
    /// Unbound hyperlink column. ViewDetailCommand is null until assigned.
    /// </summary>
    public class UnboundHyperlinkColumnDataModel : UnboundColumnDataModel
    {
        /// <summary>
        /// Each hyperlink and lookup class declares its own constant and property, because none of
        /// them shares a base that defines ViewDetailCommand.
        /// </summary>
        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";

        private ICommand FViewDetailCommand;

        /// <summary>
        /// Commands are compared by reference, so only a different command object raises the
        /// change.
        /// </summary>
        public ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        /// <summary>
        /// The base unbound constructor has already stored typeof(string), so assigning it again
        /// raises nothing; UnboundType stays string unless it is replaced after construction.
        /// </summary>
        public UnboundHyperlinkColumnDataModel()
        {
            Settings = ColumnSettingsType.UnboundHyperlink;
            Format = ColumnSettingsFormat.None;
            UnboundType = typeof(string);
        }
    }
    #endregion UnboundHyperlinkColumnDataModel

    #region HyperlinkColumnDataModel
    /// <summary>
    /// Bound hyperlink column that can take focus so the link can be activated.
    /// </summary>
    public class HyperlinkColumnDataModel : ColumnDataModel
    {
        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";

        private ICommand FViewDetailCommand;

        /// <summary>
        /// This bound column keeps its own command property, separate from the unbound hyperlink
        /// one, because the two classes have different base classes.
        /// </summary>
        public ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        /// <summary>
        /// Format is not set here, so it keeps the None written by the ColumnDataModel constructor.
        /// </summary>
        public HyperlinkColumnDataModel()
        {
            Settings = ColumnSettingsType.Hyperlink;
            AllowFocus = true;
        }
    }
    #endregion HyperlinkColumnDataModel
    #region LookUpEditColumnDataModel
    /// <summary>
    /// Lookup editor column that can take focus.
    /// </summary>
    public class LookUpEditColumnDataModel : ColumnDataModel
    {
        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";

        private ICommand FViewDetailCommand;
        private string FTest;

        /// <summary>
        /// Same pattern as the hyperlink columns: the change is raised only when a different
        /// command object is assigned.
        /// </summary>
        public ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        /// <summary>
        /// The getter always returns a fixed string, whatever was stored by the setter.
        /// </summary>
        public string Test 
        { 
            get 
            {
                return "TEST NO NULL"; 
            } 
            set 
            {
                // The comparison uses the stored field, so a change is raised when the stored
                // value changes, even though the value that listeners read back does not change.
                if (FTest != value)
                {
                    FTest = value;
                    RaisePropertyChanged("Test");
                }
            }
        }

        /// <summary>
        /// AllowFocus goes from the base false to true and raises a change; Format keeps the base
        /// None.
        /// </summary>
        public LookUpEditColumnDataModel()
        {
            Settings = ColumnSettingsType.LookUpEdit;
            AllowFocus = true;
        }
    }
    #endregion LookUpEditColumnDataModel

    #region ClassificationTypeColumnDataModel
    /// <summary>
    /// Only sets the column kind; other settings keep the base defaults.
    /// </summary>
    public class ClassificationTypeColumnDataModel : ColumnDataModel
    {

        public ClassificationTypeColumnDataModel()
        {
            Settings = ColumnSettingsType.ClassificationType;
        }
    }
    #endregion ClassificationTypeColumnDataModel

    #region ClassificationCountColumnDataModel
    /// <summary>
    /// Like ClassificationTypeColumnDataModel, this class sets only the column kind, and
    /// AllowFocus, Format and the other values keep the ColumnDataModel defaults.
    /// </summary>
    public class ClassificationCountColumnDataModel : ColumnDataModel
    {
        /// <summary>
        /// Settings goes from Default to ClassificationCount; no other property is touched.
        /// </summary>
        public ClassificationCountColumnDataModel()
        {
            Settings = ColumnSettingsType.ClassificationCount;
        }
    }
    #endregion ClassificationCountColumnDataModel
}
