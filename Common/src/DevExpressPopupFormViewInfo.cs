/*
 * Popup view info that lets the owning editor choose on which side of the popup the size grip is
 * drawn.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;

namespace ZenmeMex.Common
{
    public class DevExpressPopupFormViewInfo : CustomBlobPopupFormViewInfo
    {
        private DevExpressPopupContainerForm FContainerForm;
        private PopupContainerFormSizeGripPosition FSizeGripPosition;
        /// <summary>
        /// The grip position is captured once here, so a later change on the editor only takes
        /// effect when a new view info is created.
        /// </summary>
        public DevExpressPopupFormViewInfo(DevExpressPopupContainerForm form, PopupContainerFormSizeGripPosition aSizeGripPosition): base(form)
        {
            FContainerForm = form;
            FSizeGripPosition = aSizeGripPosition;
        }

        protected override bool IsLeftSizeGrip
        {
            get
            {
                bool tmpValue = false;

                // Default defers to the base decision, while Left and Right force the side. Any
                // other enum value throws with a resource message instead of choosing a side.
                switch (FSizeGripPosition)
                {
                    case PopupContainerFormSizeGripPosition.Default:
                        tmpValue = base.IsLeftSizeGrip;
                        break;
                    case PopupContainerFormSizeGripPosition.Left:
                        tmpValue = true;
                        break;
                    case PopupContainerFormSizeGripPosition.Right:
                        tmpValue = false;
                        break;
                    default:
                        throw new Exception(rcDevExpressCommonControls.UnhandlePopupContainerFormSizeGripPositionAtDevExpressPopupFormViewInfoIsLeftSizeGripProperty);
                }

               return tmpValue;
            }
        }
    }
}
