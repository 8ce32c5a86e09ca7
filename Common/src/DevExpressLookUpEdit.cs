/*
 * Extends the lookup editor so its dropdown can keep a per-editor layout. Before the popup opens,
 * it can widen the popup's minimum width to the editor's width and load a saved layout named by
 * LayoutFileName from a file, a common location or a ResourceManager; after the popup closes, it
 * saves the layout back. In the two file modes, the first opening takes a snapshot of the current
 * layout as XML, and that snapshot is reapplied whenever a load fails. UseLayout can only be on
 * while LayoutFileName is set, and the LayoutFileName setter recomputes UseLayout, so the later of
 * the two assignments decides. The class also applies a shared font to its appearances when the
 * custom font mechanism asks it to.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.Common.Business;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

namespace ZenmeMex.Common
{
    public class DevExpressLookUpEdit : LookUpEdit, ILookUpEditLayout, IUseCustomFont
    {

        /// <summary>
        /// Backing flag for UseLayout; both setters keep it false whenever FLayoutFileName is null
        /// or empty.
        /// </summary>
        private bool FUseLayout;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Selects where DoShowPopup loads the layout and where OnPopupClosed saves it; the default
        /// is CommonFile, matching the field initializer.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(TLoadLayoutType.CommonFile)]
        public TLoadLayoutType LoadLayoutType
        {
            get
            {
                return FLoadLayoutType;
            }
            set
            {
                FLoadLayoutType = value;
            }
        }

        [Browsable(true)]
        [Category("Quest")]
        [Description("Allow set the min width when show the PopupForm. The min width is the LookUpEdit's width.")]
        [DefaultValue(true)]
        public virtual bool AutoSetPopupFormMinWidth
        {
            get
            {
                return FAutoSetPopupFormMinWidth;
            }
            set
            {
                FAutoSetPopupFormMinWidth = value;
            }
        }
        /// <summary>
        /// Snapshot taken on the first popup in File or CommonFile mode, before any stored layout
        /// is applied. It is reused as the fallback whenever a later load reports failure and is
        /// never retaken afterwards.
        /// </summary>
        private XmlDocument FDefaultLayout;

        private ResourceManager FLayoutResourceManager;
        [Browsable(false)]
        [DefaultValue(null)]
        public ResourceManager LayoutResourceManager
        {
            get
            {
                return FLayoutResourceManager;
            }
            set
            {
                FLayoutResourceManager = value;
            }
        }

        private string FLayoutFileName = string.Empty;
        [Browsable(false)]
        [Category("Quest")]
        [Description("Using the file name to save layout file. The file name mush has extension name.")]
        [DefaultValue(typeof(string), "")]
        public string LayoutFileName
        {
            get
            {
                return FLayoutFileName;
            }
            set
            {
                FLayoutFileName = value;
                // Trimming happens before the UseLayout test, so a whitespace-only name such as "
                // " becomes empty and turns layout handling off, while " a.xml " is stored as
                // "a.xml" and turns it on.
                if (!string.IsNullOrEmpty(FLayoutFileName))
                {
                    FLayoutFileName = FLayoutFileName.Trim();
                }
                // This overwrites any earlier UseLayout assignment, so setting UseLayout to false
                // and then assigning a non-empty name leaves layout handling on.
                FUseLayout = !string.IsNullOrEmpty(FLayoutFileName);
            }
        }
        [Browsable(false)]
        [Category("Quest")]
        [Description("Allow save and load the LookUpEdit layout.")]
        [DefaultValue(false)]
        public bool UseLayout
        {
            get
            {
                return FUseLayout;
            }
            set
            {
                FUseLayout = value;
                // Enabling has no effect until a file name exists; assigning LayoutFileName
                // afterwards recomputes this flag anyway.
                if (string.IsNullOrEmpty(FLayoutFileName))
                {
                    FUseLayout = false;
                }
            }
        }
        public DevExpressLookUpEdit()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            //Unsubscribe from CustomFontUtil.
            CustomFontUtil.Unsubscribe(this);

            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        //Implementation of IUseCustomFont interface.
        public void UseCustomFont(CustomFontUserType type, Font font)
        {
            // Only the FormTreeList user type is handled; any other type leaves every font
            // unchanged. The same font object goes to the control, its normal appearance and its
            // read-only, focused, dropdown and disabled appearances, so the text looks the same in
            // every state.
            if (type == CustomFontUserType.FormTreeList)
            {
                this.Properties.Appearance.Font = this.Font = font;

                AppearanceObject appear = this.Properties.AppearanceReadOnly;
                appear.Font = font;

                appear = this.Properties.AppearanceFocused;
                appear.Font = font;

                appear = this.Properties.AppearanceDropDown;
                appear.Font = font;

                appear = this.Properties.AppearanceDisabled;
                appear.Font = font;
            }
        }

        protected override void DoShowPopup()
        {
            // Keeps the configured minimum height and replaces only the width. With the editor 200
            // wide and a minimum of 120×300, the popup minimum becomes 200×300, so the dropdown is
            // never narrower than the editor.
            if (FAutoSetPopupFormMinWidth)
                this.Properties.PopupFormMinSize = new Size(this.Width, this.Properties.PopupFormMinSize.Height);
            if (UseLayout)
            {
                // The first switch takes the fallback snapshot before the second switch can
                // overwrite the popup with a stored layout; reversing them would capture the
                // stored layout as the default.
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.File:
                    case TLoadLayoutType.CommonFile:
                        if (FDefaultLayout == null)
                        {
                            FDefaultLayout = SaveLoadLayout.SaveToXml(this);
                        }
                        break;
                    default:
                        break;
                }
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.File:
                        // A false result means no stored layout was applied, so the snapshot
                        // restores the layout the editor had at its first popup.
                        if (!SaveLoadLayout.LoadPopupEditor(this, LayoutFileName))
                        {
                            if (FDefaultLayout != null)
                            {
                                SaveLoadLayout.LoadFromXml(this, FDefaultLayout);
                            }

                        }
                        break;
                    case TLoadLayoutType.CommonFile:
                        if (!SaveLoadLayout.LoadPopupEditorInCommon(this, LayoutFileName))
                        {
                            if (FDefaultLayout != null)
                            {
                                SaveLoadLayout.LoadFromXml(this, FDefaultLayout);
                            }
                        }
                        break;
                    case TLoadLayoutType.ResourceFile:
                        // Resource mode has no fallback snapshot. It needs LayoutResourceManager
                        // assigned beforehand and ignores whether the load succeeded.
                        if (FLayoutResourceManager == null)
                            throw new NullReferenceException(rcDevExpressCommonControls.LayoutResourceManagerIsNull);
                        SaveLoadLayout.LoadPopupEditor(FLayoutResourceManager, this, LayoutFileName);
                        break;
                    default:
                        break;
                }
            }
            // Layout work finishes before the base class opens the popup, so the popup appears
            // with the loaded layout.
            base.DoShowPopup();
        }

        protected override void OnPopupClosed(PopupCloseMode closeMode)
        {
            // The base close handling runs first, then the current layout is saved. ResourceFile
            // mode saves with the same call as File mode, because DoShowPopup only reads from the
            // ResourceManager.
            base.OnPopupClosed(closeMode);
            if (UseLayout)
            {
                switch (LoadLayoutType)
                {
                    case TLoadLayoutType.CommonFile:
                        {
                            SaveLoadLayout.SavePopupEditorInCommon(this, LayoutFileName);
                            break;
                        }
                    case TLoadLayoutType.File:
                    case TLoadLayoutType.ResourceFile:
                        {
                            SaveLoadLayout.SavePopupEditor(this, LayoutFileName);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        #region Private

        /// <summary>
        /// On by default, so every popup is widened to at least the editor's width unless this is
        /// turned off.
        /// </summary>
        protected bool FAutoSetPopupFormMinWidth = true;
        private TLoadLayoutType FLoadLayoutType = TLoadLayoutType.CommonFile;

        #endregion
    }

}
