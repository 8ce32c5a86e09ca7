/*
 * A base user control that records the scale factor Windows applies when the DPI differs from the
 * design DPI. The first time that factor is not 1, it rescales the auto-scroll minimum sizes and
 * split-panel minimum sizes across its control tree, then calls a hook for subclass-specific
 * fixes. It also tracks whether Load has run, resolves Transparent colors by walking up the parent
 * chain, gives a scrolling helper the first chance at command keys, and ignores
 * TargetInvocationException while disposing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common.Business;
using QM = ZenmeMex.MessageBox;

namespace ZenmeMex.Common
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class BaseXtraUserControl : XtraUserControl, IUseCustomFont
    {
        bool FParentDesignMode;
        /// <summary>
        /// Reassigned for each ancestor that GetParentDesignMode visits, so it ends up holding the
        /// last lookup.
        /// </summary>
        PropertyInfo FParentDesignModePropInfo;
        /// <summary>
        /// Stays at 1 x 1, meaning no scaling, until ScaleControl sees current scaling dimensions
        /// that differ from the designed ones.
        /// </summary>
        SizeF FAutoScaleFactor = new SizeF(1f, 1f);
        bool FIsLoaded;
        /// <summary>
        /// Ensures the corrective scaling runs at most once per instance, even though WinForms can
        /// call ScaleControl several times.
        /// </summary>
        bool FMarkScaleControl;
        /// <summary>
        /// The maximum number of ancestors GetParentDesignMode inspects.
        /// </summary>
        const int C_SearchParentLevel = 5;
        private IContainer components;

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected bool DesignMode {
            // Redeclared only to hide the property from the designer and from serialization; the
            // value still comes from the base control.
            get { return base.DesignMode; }
        }

        bool ParentDesignMode
        {
            get {
                // The field is reset on every read, so this property returns false whatever the
                // parents' state is.
                FParentDesignMode = false;
                return FParentDesignMode; 
            }
        }

        protected virtual Color ParentBackColor {
            get {
                Color result = Color.Empty;
                if (this.Parent != null) {
                    Control lParent = this.Parent;
                    // Climbs while the color is Transparent; for example, a Transparent parent
                    // inside a White panel yields White. A chain that is Transparent up to the top
                    // yields Transparent, and having no parent yields Color.Empty.
                    do {
                        result = lParent.BackColor;
                        lParent = lParent.Parent;
                    } while ((result == Color.Transparent) && (lParent != null));
                }

                return result;
            }
        }

        /// <summary>
        /// 表示控件是否已经Loaded。
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsLoaded {
            get {
                // Set in OnLoad only after base.OnLoad returns, so Load event handlers still read
                // false.
                return FIsLoaded;
            }
        }

        /// <summary>
        /// if auto scrollable, auto scroll min size should be scaled with the control. otherwise, scrollbar may in wrong position after scale control size.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SizeF QAutoScaleFactor
        {
            get
            {
                // Before any scaling this is 1 x 1; at 125% it would be about 1.25 x 1.25.
                return FAutoScaleFactor;
            }
        }

        /// <summary>
        /// 是否未使用Windows DPI缩放控件尺寸的标准倍数。
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsNotDefaultDPI
        {
            get {
                bool lReturn = false;
                // Exact float comparison, so any factor other than exactly 1 on either axis counts
                // as non-default.
                if ((FAutoScaleFactor.Width != 1.0) || (FAutoScaleFactor.Height != 1.0)) {
                    lReturn = true;
                }

                return lReturn;
            }
        }

        public BaseXtraUserControl()
            : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Each step catches only TargetInvocationException, so a failure while disposing
                // components does not prevent base disposal; any other exception still propagates.
                try
                {
                    components.Dispose();
                }
                catch (TargetInvocationException)
                {
                }
            }

            try
            {
                base.Dispose(disposing);
            }
            catch (TargetInvocationException)
            {
            }
        }

        private bool GetParentDesignMode() {
            bool lReturn = false;
            Control lParent = this.Parent;
            for (int date = 0; date < C_SearchParentLevel; date++) {
                if (lParent == null) {
                    break; 
                }

                if (lParent != null) {
                    // Control.DesignMode is protected, so it can only be read through reflection
                    // with the NonPublic flag.
                    FParentDesignModePropInfo = lParent.GetType().GetProperty("DesignMode", BindingFlags.Instance | BindingFlags.NonPublic);
                    lReturn = Convert.ToBoolean(FParentDesignModePropInfo.GetValue(lParent, null));
                }
                else {
                    lReturn = false;
                }

                // Stops at the first ancestor in design mode; the loop also stops at the top of
                // the tree or after C_SearchParentLevel steps.
                if (lReturn == true) {
                    break;
                }

                lParent = lParent.Parent;
            }

            return lReturn; 
        }

        protected virtual Color CorrectColor(Color aColor) {
            // Only Transparent is replaced, using the nearest non-transparent ancestor color;
            // every other color is returned unchanged.
            if (aColor == Color.Transparent) {
                return this.ParentBackColor; 
            }

            return aColor;
        }

        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            // The hook runs after the base first-load work, so subclasses override
            // AfterFirstLoaded instead of OnFirstLoad.
            this.AfterFirstLoaded();
        }

        protected virtual void AfterFirstLoaded() {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FIsLoaded = true;
        }

        /// <summary>
        /// Default implementation of the scaling control method is enabled.
        /// A subclass can also rewrite to customize implementations without invoking the parent class method。
        /// (目前，此属性仅用于重构的CustomerMgrViewer窗体。
        /// (该窗体涉及到对内部控件的单独缩放。)
        /// </summary>
        protected virtual bool DefaultHandleScacleControl {
            get {
                // Returning false skips HandleScaleControl, but CustomScaleControl is still
                // called.
                return true;
            }
        }

        /// <summary>
        /// 当DPI不等于100%时，Windows会缩放当前窗体的size，缩放比例为CurrentAutoScaleDimensions/AutoScaleDimensions.
        /// 这里通过记录真实比例，用于在CustomScaleControl方法中对正常锁放不到位的控件进行纠正。
        /// </summary>
        /// <param name="factor"></param>
        /// <param name="specified"></param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified) {
            // The factor is kept only when the dimensions really differ, so a call with equal
            // dimensions cannot overwrite a factor that was already recorded.
            if (this.CurrentAutoScaleDimensions != this.AutoScaleDimensions) {
                FAutoScaleFactor = factor;
            }

            // The base scales bounds first; the corrections below then adjust what that pass
            // leaves wrong.
            base.ScaleControl(factor, specified);

            if (IsNotDefaultDPI) {
                if (!FMarkScaleControl) {
                    if (DefaultHandleScacleControl) {
                        HandleScaleControl(this, factor);
                    }

                    // Called on the first non-default scaling even when the default handling is
                    // turned off.
                    this.CustomScaleControl(factor, specified);
                    FMarkScaleControl = true;
                }
            }
        }

        /// <summary>
        /// 支持ctrl a和ctrl v快捷键在scrollablecontrol控件上翻页滚动
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // If the helper handles the key, the base implementation never sees it.
            var handled = ZenmeMex.MessageBox.VPAT.HandleKeyScroll(this, keyData);
            if (!handled) {
                handled = base.ProcessCmdKey(ref msg, keyData);
            }
            return handled;
        }

        /// <summary>
        /// Handling non-standard scalings in subclasses
        /// </summary>
        /// <param name="aFactor"></param>
        /// <param name="aSpecified"></param>
        protected virtual void CustomScaleControl(SizeF aFactor, BoundsSpecified aSpecified) {
        }

        /// <summary>
        /// 使用自定义的Font（不是全局字体，可能有某些控件不使用）
        /// </summary>
        public virtual void UseCustomFont(CustomFontUserType type, Font font)
        {
        }

        #region Calc Text Size

        /// <summary>
        /// 获取某个文本在某个控件上显示时的大小。
        /// </summary>
        /// <param name="aText"></param>
        /// <param name="aControl"></param>
        /// <returns></returns>
        public Size GetTextSizeAtControl(String aText, Control aControl) {
            // Measured with the given control's font, not this control's; a null control throws.
            return TCommon.MeasureString(aText, aControl.Font).ToSize();
        }
        #endregion

        #region HandleScaleControl

        /// <summary>
        /// 指定控件及其所有的子控件大小重新缩放。
        /// </summary>
        /// <param name="aControl"></param>
        /// <param name="aAutoScaleFactor"></param>
        public static void HandleScaleControl(Control aControl, SizeF aAutoScaleFactor) {
            // The factor is applied to this control first, then recursively to its descendants.
            UpdateControlScaleFactor(aControl, aAutoScaleFactor);

            foreach (Control c in aControl.Controls) {
                // Nested BaseXtraUserControl children are skipped because each one scales its own
                // tree through its own ScaleControl override, so descending into them here would
                // apply the factor a second time.
                if (!(c is BaseXtraUserControl)) {
                    HandleScaleControl(c, aAutoScaleFactor);
                }
            }
        }

        private static void UpdateControlScaleFactor(Control aControl, SizeF aAutoScaleFactor) {
            // The else-if ensures a control is scaled by at most one of the two scrollable
            // branches.
            if (aControl is XtraScrollableControl) {
                XtraScrollableControl lControl = (XtraScrollableControl)aControl;
                lControl.AutoScrollMinSize = QM.DPI.Scale(lControl.AutoScrollMinSize, aAutoScaleFactor);
            }
            else if (aControl is ScrollableControl) {
                ScrollableControl lControl = (ScrollableControl)aControl;
                lControl.AutoScrollMinSize = QM.DPI.Scale(lControl.AutoScrollMinSize, aAutoScaleFactor);
            }

            if (aControl is SplitGroupPanel) {
                SplitGroupPanel lControl = (SplitGroupPanel)aControl;
                // Only the height of a split panel's minimum size is scaled; its width is kept.
                lControl.MinSize = QM.DPI.Scale(lControl.MinSize, aAutoScaleFactor, QM.BoundsScale.Height);
            }

        }

        #endregion

        /// <summary>
        /// Font-based auto-scaling makes the scale factor follow the ratio of current to designed
        /// font dimensions.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }

}
