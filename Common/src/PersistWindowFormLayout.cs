/*
 * Saves and restores a form's position, size and window state in the registry. Assigning
 * ParentForm hooks the form's Load, Move, Resize and Closing events. Move and Resize keep the
 * Normal-state bounds and window state in fields, and the first Load reads stored values over
 * them, fits the rectangle onto a screen and applies it. Closing writes the fields back to an
 * explicit RegistryKey if set, otherwise to RegistryPath under HKEY_CURRENT_USER; a non-empty path
 * or non-null key clears the other. EndInit seeds the fields from the form and forces Normal
 * state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using Microsoft.Win32;

namespace ZenmeMex.Common
{
	/// <summary>
	/// Control use for automatically save and restore a form's position size and window state.
	/// </summary>
	[Description("Control use for automatically save and restore a form's position size and window state.")]
	public class PersistWindowFormLayout : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
        #region Variables
        private Form FParentForm;        
        private string FRegPath = string.Empty;
        private RegistryKey FRegKey;

        /// <summary>
        /// Left, top, width and height of the form in its Normal state. Move and Resize update them
        /// only while the form is Normal, so a maximized form still keeps its restore bounds.
        /// </summary>
        private int FNormalLeft;
        private int FNormalTop; 
        private int FNormalWidth;
        private int FNormalHeight; 
        private FormWindowState FWindowState;
        private bool FAllowSaveMinimized;
        private bool FHasRestoreLayout;
        /// <summary>
        /// True while RestoreFormLayout sets Location, Size and WindowState, so OnMove and OnResize
        /// ignore the events those assignments raise.
        /// </summary>
        private bool FUpdatingLayout;

        private Screen FDisplayScreen;
        #endregion 

        #region Constants
        /// <summary>
        /// Registry value names under the chosen key; the four bounds are stored as integers and
        /// the window state as its enum name.
        /// </summary>
        private const string C_Key_Left = "Form Layout - Left";
        private const string C_Key_Top = "Form Layout - Top";
        private const string C_Key_Width = "Form Layout - Width";
        private const string C_Key_Height = "Form Layout - Height";
        private const string C_Key_WindowState = "Form Layout - WindowState";
        #endregion Constants

        #region Properties
        [Category("Quest")]
        [Description("Gets or sets the form instance which want to save layout.")]
        [Browsable(true)]
        [DefaultValue(null)]
        public Form ParentForm
        {
            get { return FParentForm; }
            // Moves the four event subscriptions from the old form to the new one and clears
            // FHasRestoreLayout so the new form restores on its own Load. Width and height are
            // seeded from the new form; left and top are not.
            set
            {
                if (FParentForm != value)
                {
                    if (FParentForm != null)
                    {
                        FParentForm.Closing -= new System.ComponentModel.CancelEventHandler(OnClosing);
                        FParentForm.Resize -= new System.EventHandler(OnResize);
                        FParentForm.Move -= new System.EventHandler(OnMove);
                        FParentForm.Load -= new System.EventHandler(OnLoad);
                    }
                    FParentForm = value;
                    FHasRestoreLayout = false;
                    if (FParentForm != null)
                    {
                        FParentForm.Closing += new System.ComponentModel.CancelEventHandler(OnClosing);
                        FParentForm.Resize += new System.EventHandler(OnResize);
                        FParentForm.Move += new System.EventHandler(OnMove);
                        FParentForm.Load += new System.EventHandler(OnLoad);

                        FNormalWidth = FParentForm.Width;
                        FNormalHeight = FParentForm.Height;
                    }
                }
            }
        }

        [Browsable(false)]
        [DefaultValue("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string RegistryPath
        {
            get { return FRegPath; }
            // A non-empty path drops any RegistryKey so the path is used; assigning an empty path
            // leaves an existing key in place.
            set
            {
                if (FRegPath != value)
                {
                    FRegPath = value;
                    if (!string.IsNullOrEmpty(FRegPath))
                    {
                        FRegKey = null;
                    }
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RegistryKey RegistryKey
        {
            get { return FRegKey; }
            // A non-null key clears RegistryPath, so RestoreFormLayout and OnClosing read and
            // write through this key instead of a path.
            set
            {
                if (FRegKey != value)
                {
                    FRegKey = value;

                    if (FRegKey != null)
                    {
                        FRegPath = string.Empty;
                    }
                }
            }
        }

        [Category("Quest")]
        [Description("Gets or sets a value indicating whether save the minimized state.")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool AllowSaveMinimized
        {
            get { return FAllowSaveMinimized; }
            set { FAllowSaveMinimized = value; }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Screen DisplayScreen
        {
            // Null until SupportMultipleMointors runs; after that it is the first screen accepted
            // by its edge test, or the primary screen.
            get
            {
                return FDisplayScreen;
            }
        }
        #endregion 

        #region Constructor
        public PersistWindowFormLayout()
		{

		}
        #endregion 

        #region Methods

        private void InitByForm()
        {
            if (FParentForm != null)
            {
                FNormalLeft = FParentForm.Left;
                FNormalTop = FParentForm.Top;
                FNormalWidth = FParentForm.Width;
                FNormalHeight = FParentForm.Height;
                FWindowState = FParentForm.WindowState;
            }
        }
      
        /// <summary>
        /// Throws unless a RegistryKey or a non-empty RegistryPath is set. The key wins over the
        /// path, and a path is opened read-only under HKEY_CURRENT_USER. When that subkey is
        /// missing, the fields keep what EndInit and the form events gave them.
        /// </summary>
        private void RestoreFormLayout()
        {
            if (string.IsNullOrEmpty(RegistryPath) && RegistryKey == null)
            {
                throw new Exception(rcCommon.RestoreFormLayoutException);
            }

            FUpdatingLayout = true;
            try
            {
                if (RegistryKey != null)
                {
                    LoadLayout(RegistryKey);
                }
                else
                {
                    using (RegistryKey lRegKey = Registry.CurrentUser.OpenSubKey(RegistryPath))
                    {
                        if (lRegKey != null)
                        {
                            LoadLayout(lRegKey);
                        }
                    }
                }

                // The loaded bounds are fitted to a screen before use; Location is applied before
                // Size, and WindowState last.
                Rectangle lRect = SupportMultipleMointors();
                this.FParentForm.Location = new Point(lRect.Left, lRect.Top);
                this.FParentForm.Size = new Size(lRect.Width, lRect.Height);
                this.FParentForm.WindowState = FWindowState;
            }
            finally
            {
                // Set in finally, so a failed load, such as a stored value that is not an int,
                // still marks the form restored and OnLoad will not retry it.
                this.FHasRestoreLayout = true;
                this.FUpdatingLayout = false;
            }
        }

        public Rectangle SupportMultipleMointors()
        {
            this.FDisplayScreen = Screen.PrimaryScreen;
            Rectangle lRect = new Rectangle(FNormalLeft, FNormalTop, FNormalWidth, FNormalHeight);
            bool lIsInScreen = false;

            // A screen accepts the rectangle when its left is not past the working area's right
            // and its top is not past its bottom; only those two edges are compared, and the first
            // accepting screen wins.
            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                Rectangle desktopLoc = Screen.AllScreens[i].WorkingArea;

                if (lRect.Left <= desktopLoc.Right && lRect.Top <= desktopLoc.Bottom)
                {
                    lIsInScreen = true;
                    this.FDisplayScreen = Screen.AllScreens[i];
                    break; 
                }
            }

            // With no accepting screen, the rectangle is shrunk to the primary working area and
            // shifted back inside it. An 800-wide form at Left 2500, on a lone screen whose
            // working area spans X 0 to 1920, has Right 3300 and ends at X 2500 - (3300 - 1920) =
            // 1120.
            if (!lIsInScreen)
            {
                if (lRect.Width > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    lRect.X = Screen.PrimaryScreen.WorkingArea.X;
                    lRect.Width = Screen.PrimaryScreen.WorkingArea.Width;
                }
                if (lRect.Height > Screen.PrimaryScreen.WorkingArea.Height)
                {
                    lRect.Y = Screen.PrimaryScreen.WorkingArea.Y;
                    lRect.Height = Screen.PrimaryScreen.WorkingArea.Height;
                }
                if (lRect.Right > Screen.PrimaryScreen.WorkingArea.Right)
                {
                    lRect.X = lRect.X - (lRect.Right - Screen.PrimaryScreen.WorkingArea.Right);
                }
                if (lRect.Bottom > Screen.PrimaryScreen.WorkingArea.Bottom)
                {
                    lRect.Y = lRect.Y - (lRect.Bottom - Screen.PrimaryScreen.WorkingArea.Bottom);
                }
            }

            return lRect;
        }

        /// <param name="aKey"></param>
        public void SaveLayout(RegistryKey aKey)
        {
            // Writes the cached fields, not the form's live bounds, so the saved values come from
            // the last Normal-state move and resize.
            aKey.SetValue(C_Key_Left,this.FNormalLeft);
            aKey.SetValue(C_Key_Top, this.FNormalTop);
            aKey.SetValue(C_Key_Width,this.FNormalWidth);
            aKey.SetValue(C_Key_Height, this.FNormalHeight);
            aKey.SetValue(C_Key_WindowState, Enum.GetName(typeof(FormWindowState), this.FWindowState));
        }

        /// <param name="aKey"></param>
        public void LoadLayout(RegistryKey aKey)
        {
            // Each missing value falls back to the form's current value, so ParentForm must be
            // set. The int casts throw if a stored value has another type, and an unknown
            // WindowState name makes Enum.Parse throw.
            this.FNormalLeft = (int)aKey.GetValue(C_Key_Left, this.FParentForm.Left);
            this.FNormalTop = (int)aKey.GetValue(C_Key_Top, this.FParentForm.Top);
            this.FNormalWidth = (int)aKey.GetValue(C_Key_Width, this.FParentForm.Width);
            this.FNormalHeight = (int)aKey.GetValue(C_Key_Height, this.FParentForm.Height);
            object lValue = aKey.GetValue(C_Key_WindowState, Enum.GetName(typeof(FormWindowState), this.FWindowState));
            this.FWindowState = (FormWindowState) Enum.Parse(typeof(FormWindowState), lValue.ToString());
        }
        #endregion 

        #region Event Procedures
        private void OnResize(object sender, EventArgs e)
        {
            // Sizes taken while maximized or minimized are ignored, so the stored size is the
            // restore size.
            if (!FUpdatingLayout && FParentForm.WindowState == FormWindowState.Normal)
            {
                FNormalWidth = FParentForm.Width;
                FNormalHeight = FParentForm.Height;
            }
        }
       
        private void OnMove(object sender, EventArgs e)
        {
            if (!FUpdatingLayout)
            {
                if (FParentForm.WindowState == FormWindowState.Normal)
                {
                    FNormalLeft = FParentForm.Left;
                    FNormalTop = FParentForm.Top;
                }
                // The window state is recorded on every move outside a restore, even when the
                // position is not; OnResize does not record it.
                FWindowState = FParentForm.WindowState;
            }
        }
       
        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Nothing is saved unless a key or path is set. A minimized state is written as Normal
            // unless AllowSaveMinimized is true.
            if (!string.IsNullOrEmpty(this.RegistryPath) || this.RegistryKey != null)
            {
                //If the minimize state value should save.
                if (!AllowSaveMinimized)
                {
                    if (FWindowState == FormWindowState.Minimized)
                    {
                        FWindowState = FormWindowState.Normal;
                    }
                }

                if (this.RegistryKey != null)
                {
                    SaveLayout(this.RegistryKey);
                }
                else
                {
                    // CreateSubKey opens the path under HKEY_CURRENT_USER for writing, creating it
                    // if needed.
                    using (RegistryKey lRegKey = Registry.CurrentUser.CreateSubKey(FRegPath))
                    {
                        SaveLayout(lRegKey);
                    }
                }
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Restores only once per assigned ParentForm, since only the ParentForm setter resets
            // the flag.
            if (!FHasRestoreLayout)
            {
                RestoreFormLayout();
            }
        }
        #endregion

        #region ISupportInitialize Methods
        /// <summary>
        /// Does nothing; only EndInit acts.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // Copies the form's current bounds and state as fallbacks for LoadLayout, then forces
            // Normal. ParentForm must already be set, or the WindowState assignment throws.
            InitByForm();
            this.FParentForm.WindowState = FormWindowState.Normal;
        }
        #endregion
    }
}
