using System;
using System.Collections.Generic;
using DevExpress.Utils;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using DevExpress.Utils.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Collections;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 標頭按鈕
    /// </summary>
	[Serializable]
	[TypeConverter(typeof(ListItemConverter))]
    public class HeadButton : DevExpress.Utils.Design.ICaptionSupport,ISerializable
	//ICaptionSupport:用於設計時，類似Image,Caption設計時，接受返回物件的Caption屬性
	{
        #region 變數宣告
        protected string FCaption;
		protected bool FEnabled;
		protected Image FImage;
		protected HorzAlignment FImageAlignment;
		protected bool FIsLeft;
		protected Padding FMargin;
		protected object FTag;
        protected String FToolTip;
		protected bool FVisible;
		protected int FWidth;
        protected TFontLineStyle FFontLineStyle;
        protected Font FFont;
        protected Color FForeColor;
		protected Color FUnderLineForeColor;

        /// <summary>
        /// Default width after Reset is -1, not this constant.
        /// </summary>
        public const int C_DefaultWidth = 50;
        /// <summary>
        /// Prefix for DisplayCaption when Caption is empty; at index 2 it gives "HeadButton2".
        /// </summary>
        public const string C_DefaultCaption = "HeadButton";
        #endregion
        #region ICaptionSupport示意，可以忽略
        /// <summary>
        /// Copied only by Assign, and read by ButtonCollection.AddRange to drop default buttons.
        /// Its setter raises no Changed event.
        /// </summary>
        protected bool FIsDefaultButton;
		/// <summary>
		/// Raised by every notifying setter and by Reset. The owning ButtonCollection subscribes on
		/// insert and forwards each change as a Refresh.
		/// </summary>
		public event EventHandler Changed;
		/// <summary>
		/// Specifies whether the current button is one of the editor's default buttons.
		/// </summary>
		[Browsable(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsDefaultButton
        {
            get { return FIsDefaultButton; }
            set { FIsDefaultButton = value; }
        }
        #endregion
        /// <summary>
        /// Gets the buttons collection that owns the current button.
        /// </summary>
        [Browsable(false), Description("Gets the buttons collection that owns the current button.")]
        public BaseButtonCollection Collection { get { return FCollection; } }

        #region 變數宣告
        /// <summary>
        /// Collection and both indexes change only through SetCollection and SetIndex, which the
        /// owning collection calls.
        /// </summary>
        private BaseButtonCollection FCollection;
		private int FIndex;
		private int FOldIndex;

		private bool FFocused;
		#endregion

		/// <summary>
		/// Gets the index of the current button.
		/// </summary>
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				// -1 means not yet known, so the index is looked up lazily. This lookup calls
				// SetIndex, so OldIndex becomes -1 afterwards; for example, after SetCollection
				// gives Old 3 and Index -1, reading Index gives Old -1.
				if(FIndex == -1 && Collection != null) SetIndex(Collection.IndexOf(this));
				return FIndex;
			}
		}
		/// <summary>
		/// Gets the button old index.
		/// </summary>
		[Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int OldIndex { get { return FOldIndex; } }
        /// <summary>
        /// Gets or sets a value that indicates whether the current button has focus.
        /// </summary>
        [Browsable(false), 
			DefaultValue(false),
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Focused
        {
            get { return FFocused; }
            set
            {
                // Focus is not copied by Assign; the change is raised only so views can repaint.
                if (FFocused != value)
                {
                    FFocused = value;
                    OnChanged();
                }
            }
        }
		
		/// <summary>
		/// Gets or sets a value representing the space between the button edges and its content.
		/// </summary>
		[
			Localizable(true),
			DefaultValue(typeof(Padding), "0, 0, 0, 0"),
		]
        public Padding Margin
		{
			get { return FMargin; }
			set
			{
				if(FMargin != value)
				{
					FMargin = value;
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets editor button caption text.
		/// </summary>
		[
			DefaultValue(""),
			Localizable(true),
			Description("Gets or sets editor button caption text.")
		]
        public virtual string Caption
        {
            get { return FCaption; }
            set
            {
                // The setter stores null as an empty string. Constructors write FCaption directly
                // and can still leave it null.
                if (value == null) value = "";
                if (Caption != value)
                {
                    FCaption = value;
                    OnChanged();
                }
            }
        }
        string ICaptionSupport.Caption
        {
            get { return Caption; }
        }
        /// <summary>
        /// Gets or sets the Boolean value that determines whether a user can perform actions on the current editor button.
        /// </summary>
        [
			DefaultValue(true),
			Description("Gets or sets the Boolean value that determines whether a user can perform actions on the current editor button.")
		]
        public virtual bool Enabled
		{
			get { return FEnabled; }
			set
			{
				if(Enabled != value)
				{
					FEnabled = value;
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets a custom image to display on the button.
		/// </summary>
		[DefaultValue(null), 
			Description("Gets or sets a custom image to display on the button.")]
        public virtual Image Image
        {
            get { return FImage; }
            set
            {
                if (Image != value)
                {
                    // The stored image always goes through MakeTransparent here and in the
                    // constructors; Assign copies the source's stored image as is.
                    FImage = DevExpress.Utils.Controls.ImageHelper.MakeTransparent(value);
                    OnChanged();
                }
            }
        }
		/// <summary>
		/// Gets or sets the alignment of the image displayed within the button.
		/// </summary>
		[DefaultValue(HorzAlignment.Default), 
			Description("Gets or sets the alignment of the image displayed within the button.")]
        public virtual HorzAlignment ImageAlignment
        {
            get { return FImageAlignment; }
            set
            {
                if (ImageAlignment != value)
                {
                    FImageAlignment = value;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that identifies the current button.
        /// </summary>
        [
			DefaultValue(null),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			Description("Gets or sets a value that identifies the current button."),
			TypeConverter(typeof(DevExpress.Utils.Editors.ObjectEditorTypeConverter)),
			Editor(typeof(DevExpress.Utils.Editors.UIObjectEditor), typeof(System.Drawing.Design.UITypeEditor))
		]
        public object Tag
        {
            get { return FTag; }
            set
            {
                // Compared by reference, so assigning an equal but different boxed value still
                // raises Changed.
                if (FTag != value)
                {
                    FTag = value;
                    OnChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the button's regular tooltip.
        /// </summary>
        [
			Description("Gets or sets the button's regular tooltip."),
			DefaultValue(""),
		]
        public virtual string ToolTip
        {
            get { return FToolTip; }
            set
            {
                if (ToolTip != value)
                {
                    FToolTip = value;
                    OnChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the visibility status of the current button.
        /// </summary>
        [
			Description("Gets or sets the visibility status of the current button."),
			DefaultValue(true),
		]
        public virtual bool Visible
		{
			get { return FVisible; }
			set
			{
				if(Visible != value)
				{
					FVisible = value;
					OnChanged();
				}
			}
		}
        /// <summary>
        /// Gets or sets the button's width.
        /// </summary>
        [
			Description("Gets or sets the button's width."),
			DefaultValue(-1),
		]
        public virtual int Width
        {
            get { return FWidth; }
            set
            {
                // -1 is the Reset value; no range is enforced.
                if (Width != value)
                {
                    FWidth = value;
                    OnChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the location of the button within the current HeadButton control.
        /// </summary>
        [
			Description("Gets or sets the location of the button within the current HeadButton control."),
            DefaultValue(true),
        ]
        public bool IsLeft
        {
            get { return FIsLeft; }
            set
            {
                if (FIsLeft != value)
                {
                    FIsLeft = value;
                    OnChanged();
                }
            }
        }
		/// <summary>
		/// Gets or sets the editor display font line style.
		/// </summary>
		[
			DefaultValue(TFontLineStyle.UserFont),
			Description("Gets or sets the editor display font line style.")
		]
        public virtual TFontLineStyle FontLineStyle
		{
			get { return FFontLineStyle; }
			set
			{
				if(FFontLineStyle != value)
				{
					FFontLineStyle = value;
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the font used to paint the text.
		/// </summary>
        [Description("Gets or sets the font used to paint the text.")]
        [TypeConverter(typeof(DevExpress.Utils.Design.FontTypeConverter))]
        public Font Font
        {
            get { return FFont; }
            set
            {
                if (FFont != value)
                {
                    FFont = value;
                    OnChanged();
                }
            }
        }
        /// <summary>
        /// Gets or sets the editor content's foreground color.
        /// </summary>
        [
        	Description("Gets or sets the editor content's foreground color."),
			DefaultValue(typeof(Color), "Black"),
        ]
        public Color ForeColor
		{
			get { return FForeColor; }
			set
			{
				if(FForeColor != value)
				{
					FForeColor = value;
					OnChanged();
				}
			}
		}
		/// <summary>
		/// Gets or sets the editor content's foreground color when display under line. Default is use the ForeColor.
		/// </summary>
		[
			Description("Gets or sets the editor content's foreground color when display under line. Default is use the ForeColor."),
			DefaultValue(typeof(Color), "Empty"),
		]
        public Color UnderLineForeColor
		{
			get { return FUnderLineForeColor; }
			set
			{
				if(FUnderLineForeColor != value)
				{
					FUnderLineForeColor = value;
					OnChanged();
				}
			}
		}

		/// <summary>
		/// Gets a display caption.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string DisplayCaption
		{
			// Reading Index may trigger the lazy lookup. A button outside any collection with an
			// empty caption shows "HeadButton-1".
			get { return (string.IsNullOrEmpty(Caption) ? C_DefaultCaption + Index : Caption); }
		}

        /// <summary>
        /// Deserialization first gets the Reset defaults through this(), then the serializer writes
        /// the stored values over them.
        /// </summary>
        internal HeadButton(SerializationInfo si, StreamingContext context)
        : this()
        {
            UniversalSerializer.DeserializeObject(this, si);
        }

        /// <summary>
		/// Initializes a new instance of the HeadButton class with default settings.
		/// </summary>
        public HeadButton()
        {
            // Index -1 means not in a collection. Reset runs last and raises Changed, which has no
            // subscribers yet.
            FIndex = FOldIndex = -1;
            FCollection = null;
            FFocused = false;
            Reset();
        }

        /// <summary>
		/// Initializes a new instance of the HeadButton class with a specific spacing.
		/// </summary>
        public HeadButton(Padding margin)
            : this()
        {
            // Constructors write fields directly, so the values they pass in raise no Changed
            // event.
            FMargin = margin;
        }

        /// <summary>
		/// Initializes a new instance of the HeadButton class with specified label and tooltip.
		/// </summary>
        public HeadButton(String caption, string toolTip)
            : this()
        {
            FCaption = caption;
            FToolTip = toolTip;
        }
        /// <summary>
		/// Initializes a new instance of the HeadButton class with specified caption and image.
		/// </summary>
        public HeadButton(String caption, Image image)
            : this()
        {
            FCaption = caption;
            FImage = DevExpress.Utils.Controls.ImageHelper.MakeTransparent(image);
        }

        /// <summary>
		/// Initializes a new instance of the HeadButton class with a set of properties.
		/// </summary>
        public HeadButton(string caption, int width, bool enabled, bool visible, bool isLeft, Padding margin, HorzAlignment imageAlignment, Image image, string toolTip, object tag)
            : this()
        {
            // Font, line style and both fore colors are not parameters here and keep their Reset
            // values.
            FCaption = caption;
            FEnabled = enabled;
            FIsLeft = isLeft;
            FMargin = margin;
            FTag = tag;
            FToolTip = toolTip;
            FVisible = visible;
            FWidth = width;
            FImage = DevExpress.Utils.Controls.ImageHelper.MakeTransparent(image);
            FImageAlignment = imageAlignment;
        }
        /// <summary>
        /// Initializes a new instance of the HeadButton class with a set of properties.
        /// </summary>
        public HeadButton(String caption, int width, bool enabled, bool visible, bool isLeft, Padding margin, HorzAlignment imageAlignment, Image image, string toolTip, object tag, TFontLineStyle aFontLineStyle, Font aFont, Color aForeColor)
            : this()
        {
            FCaption = caption;
            FEnabled = enabled;
            FIsLeft = isLeft;
            FMargin = margin;
            FTag = tag;
            FToolTip = toolTip;
            FVisible = visible;
            FWidth = width;
            FImage = DevExpress.Utils.Controls.ImageHelper.MakeTransparent(image);
            FImageAlignment = imageAlignment;

            // UnderLineForeColor is not a parameter and stays Color.Empty from Reset.
            FFontLineStyle = aFontLineStyle;
            FFont = aFont;
            FForeColor = aForeColor;
        }

		/// <summary>
		/// Clearing the index makes Index look itself up in the new collection. Passing null
		/// detaches the button, and Index then stays -1.
		/// </summary>
		internal void SetCollection(BaseButtonCollection collection)
		{
			FCollection = collection;
			SetIndex(-1);
		}

		internal void SetIndex(int index)
		{
			// OldIndex always holds the value from before the latest SetIndex.
			FOldIndex = FIndex;
			FIndex = index;
		}

		/// <summary>
		/// Fires the Changed event.
		/// </summary>
		protected virtual void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
		/// <summary>
		/// Assigns the properties of a specified HeadButton object to this HeadButton object.
		/// </summary>
		/// <param name="source">A source HeadButton object whose properties should be assigned to this HeadButton object.</param>
		public virtual void Assign(HeadButton source)
		{
			// Copies fields directly and raises no Changed event. The target keeps its own
			// collection, indexes, focus and subscribers. Image, Font and Tag references are
			// shared with the source.
			FIsDefaultButton = source.IsDefaultButton;
			FCaption = source.Caption;
			FEnabled = source.Enabled;
			FImage = source.Image;
			FImageAlignment = source.ImageAlignment;
			FIsLeft = source.IsLeft;
			FMargin = source.Margin;
			FTag = source.Tag;
			FToolTip = source.ToolTip;
			FVisible = source.Visible;
			FWidth = source.Width;
			FFontLineStyle = source.FontLineStyle;
			FFont = source.Font;
			FForeColor = source.ForeColor;
			FUnderLineForeColor = source.UnderLineForeColor;
		}
		/// <summary>
		/// Sets default values for the current button.
		/// </summary>
		public virtual void Reset()
		{
			// Unlike Assign, Reset raises Changed once at the end, so an owning collection
			// refreshes.
			FIsDefaultButton = false;
			FCaption = "";
			FVisible = FEnabled = true;
			FImage = null;
			FImageAlignment = HorzAlignment.Default;
			FIsLeft = true;
			FMargin = Padding.Empty;
			FTag = null;
			FToolTip = "";
			FWidth = -1;
			FFontLineStyle = TFontLineStyle.UserFont;
			FFont = TCommon.DefaultFont;
			FForeColor = Color.Black;
            FUnderLineForeColor = Color.Empty;

            OnChanged();
		}

        void ISerializable.GetObjectData(SerializationInfo si, StreamingContext context)
        {
            // Pairs with the internal deserialization constructor; both go through
            // UniversalSerializer.
            UniversalSerializer.SerializeObject(this, si);
        }

        /// <summary>
        /// Gets a string that represents the current HeadButton.
        /// </summary>
        /// <returns>A string that represents the HeadButton.</returns>
        public override string ToString()
        {
            return DisplayCaption;
        }
	}
    /// <summary>
    /// Untyped base collection for head buttons. Add and Insert skip a button already present;
    /// AddRange adds without checking.
    /// </summary>
    [
		ListBindable(false),
		TypeConverter(typeof(UniversalCollectionTypeConverter))
	]
    public class BaseButtonCollection : System.Collections.CollectionBase
    {
        #region 變數宣告
        public event CollectionChangeEventHandler CollectionChanged;
        /// <summary>
        /// Nesting depth of BeginUpdate; only the call that brings it back to zero raises a
        /// Refresh.
        /// </summary>
        private int FLockUpdate;
        [Browsable(false)]
        public virtual bool HasChildren
        {
            get
            {
                Boolean liRtn;
                liRtn = false;
                if (Count > 0)
                    liRtn = true;

                return liRtn;
            }
        }
        #endregion
        /// <summary>
        /// Calls must be paired. The counter does not hold back Add or Remove events raised inside
        /// the block; it only adds one Refresh at the end.
        /// </summary>
        protected virtual void BeginUpdate()
        {
            FLockUpdate++;
        }
        protected virtual void EndUpdate()
        {
            FLockUpdate--;
            if (FLockUpdate == 0)
                OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
        }
        /// <summary>
        /// CollectionBase calls this before clearing. Removing from the end keeps the remaining
        /// positions valid and fires a removal for each item, so the list is empty when the base
        /// clear runs.
        /// </summary>
        protected override void OnClear()
        {
            if (Count == 0) return;
            BeginUpdate();
            try
            {
                for (int n = Count - 1; n >= 0; n--)
                    RemoveAt(n);

            }
            finally
            {
                EndUpdate();
            }
        }
        protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            if (CollectionChanged != null)
                CollectionChanged(this, e);
        }
        /// <summary>
        /// A button already present returns its existing index and is not added twice.
        /// </summary>
        public virtual int Add(object button)
        {
            int res = IndexOf(button);
            if (res == -1)
                res = List.Add(button);

            return res;
        }
        public virtual void AddRange(object[] buttons)
        {
            BeginUpdate();
            try
            {
                foreach (object button in buttons)
                    List.Add(button);

            }
            finally
            {
                EndUpdate();
            }
        }
        public virtual bool Contains(object button)
        {
            return List.Contains(button);
        }
        public virtual int IndexOf(object button)
        {
            return List.IndexOf(button);
        }
        public virtual void Insert(int index, object button)
        {
            if (!Contains(button))
                List.Insert(index, button);
        }
    }

    /// <summary>
    /// Typed collection. It subscribes to each inserted button's Changed event, keeps every Index
    /// in step with its position, and forwards all changes as CollectionChanged.
    /// </summary>
    public class ButtonCollection<TButton> : BaseButtonCollection where TButton : HeadButton
	{
        /// <summary>
        /// Gets a button at the specified position.
        /// </summary>
        [Description("Gets a button at the specified position.")]
        public TButton this[int index]
        {
            // An element that is not a TButton reads as null.
            get { return ConvertToButton(List[index]); }
        }
        [Browsable(false)]
        public virtual int VisibleCount
        {
            get
            {
                var res = Count;
                int n = 0;

                if (res == 0) return 0;
                for (int i = 0; i < res; i++)
                {
                    if (this[i].Visible) n++;
                }
                return n;
            }
        }
        /// <summary>
        /// Runs after every insert and remove, because the positions after the changed slot shift.
        /// </summary>
        protected void UpdateIndexes()
        {
            for (int n = Count - 1; n >= 0; n--)
                this[n].SetIndex(n);
        }

        /// <summary>
        /// Same removal order as the base, so each button is unsubscribed and detached before the
        /// clear.
        /// </summary>
        protected override void OnClear()
        {
            if (Count == 0) return;
            BeginUpdate();
            try
            {
                for (int n = Count - 1; n >= 0; n--)
                    RemoveAt(n);

            }
            finally
            {
                EndUpdate();
            }
        }
        protected virtual void OnButton_Changed(object sender, EventArgs e)
        {
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, sender));
        }
        /// <summary>
        /// The button is subscribed and attached before renumbering, so handlers of the Add
        /// notification see it already linked and indexed.
        /// </summary>
        protected override void OnInsertComplete(int index, object item)
        {
            (item as TButton).Changed += new EventHandler(OnButton_Changed);
            (item as TButton).SetCollection(this);
            UpdateIndexes();
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));

        }
        /// <summary>
        /// Unsubscribes with an equal delegate. The removed button is detached and keeps Index -1,
        /// while the remaining buttons are renumbered.
        /// </summary>
        protected override void OnRemoveComplete(int index, object item)
        {
            (item as TButton).Changed -= new EventHandler(OnButton_Changed);
            (item as TButton).SetCollection(null);
            UpdateIndexes();
            OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
        }
        public virtual TButton ConvertToButton(object aObj)
        {
            TButton lType;
            lType = default(TButton);
            if ((aObj is TButton) && (aObj != null))
                lType = (TButton)aObj;

            return lType;
        }
        public virtual int Add(TButton button)
        {
            int res = IndexOf(button);
            if (res == -1)
                res = List.Add(button);

            return res;
        }
        public virtual void AddRange(TButton[] buttons)
        {
            BeginUpdate();
            try
            {
                // Default buttons are removed first. Their indexes are collected in ascending
                // order and removed from the highest, so the earlier positions stay valid; for
                // defaults at 0 and 2, 2 goes before 0.
                var list = new System.Collections.Generic.List<int>();
                foreach (HeadButton button in this)
                {
                    if (button.IsDefaultButton)
                        list.Add(button.Index);
                }
                for (int i = list.Count - 1; i >= 0; i--)
                    RemoveAt(list[i]);
                // New buttons are added without a duplicate check.
                foreach (TButton button in buttons)
                    List.Add(button);

            }
            finally
            {
                EndUpdate();
            }
        }
        public virtual void Assign(ButtonCollection<TButton> collection)
        {
            BeginUpdate();
            try
            {
                // Clear fires a removal for each old button; the single Refresh comes from the
                // outer EndUpdate.
                this.Clear();
                for (int i = 0; i < collection.Count; i++)
                {
                    TButton button = collection[i];
                    // Each copy is a new instance of the source's runtime type, which therefore
                    // needs a public parameterless constructor. Assign on the copy raises no
                    // Changed; the Add notification covers it.
                    TButton newButton = (TButton)Activator.CreateInstance(button.GetType());

                    newButton.Assign(button);
                    this.Add(newButton);
                }
            }
            finally
            {
                EndUpdate();
            }
        }
        public virtual bool Contains(TButton button)
        {
            return List.Contains(button);
        }
        /// <summary>
        /// Gets the index of a specific button in a collection.
        /// </summary>
        /// <param name="button">A HeadButton object whose index is to be determined.</param>
        /// <returns>An integer value indicating the specified button's index.</returns>
        public virtual int IndexOf(TButton button)
        {
            return List.IndexOf(button);
        }

        public virtual void Insert(int index, TButton button)
        {
            if (!Contains(button))
                List.Insert(index, button);
        }
	}
    public class HeadButtonCollection : ButtonCollection<HeadButton>
    {
    }

    /// <summary>
    /// Lets the designer write a button as a call to its parameterless constructor. With isComplete
    /// false, the properties are serialized separately afterwards.
    /// </summary>
    internal sealed class ListItemConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }


        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // Assumes the value's type has a public parameterless constructor; otherwise
                // GetConstructor returns null.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor
                    (value.GetType().GetConstructor(Type.EmptyTypes), null, false);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
