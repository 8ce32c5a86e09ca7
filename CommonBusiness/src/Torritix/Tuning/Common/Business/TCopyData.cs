using System;
using System.Collections.Generic;
using System.Timers;

using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Implement copy data
    /// </summary>
    public class TCopyData : TBaseCopyData
    {
        // Copy data control
        private ICopyDataControl FCopyDataControl;

        /// <summary>
        /// Window's message is distributed to here.
        /// </summary>
        public IntPtr Handle
        {
            // Reads after Dispose throw, because the control reference is nulled there.
            get { return FCopyDataControl.Handle; }
        }

        /// <summary>
        /// Messages is delivered after creator is set.
        /// </summary>
        public object Parent
        {
            set { FCopyDataControl.ParentControl = value; }
            get { return FCopyDataControl.ParentControl; }

        }

        /// <summary>
        /// Tips add when go to processing queue.
        /// Main can initial Handshake when get message '0.5'.
        /// PlugIn can inital Handshake when get message '0'.
        /// </summary>
        public String Text
        {
            set { FCopyDataControl.Text = value; }
            get { return FCopyDataControl.Text; }
        }

        /// <summary>
        /// The control must create its window in Show, because SelfHandle is read from it right
        /// after. The back-reference is set first so the control can route messages to this
        /// instance.
        /// </summary>
        public TCopyData(ICopyDataControl aCopyDataControl)
        {
            FCopyDataControl = aCopyDataControl;
            FCopyDataControl.BaseCopyData = this;
            FCopyDataControl.Show();

            SelfHandle = FCopyDataControl.Handle;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~TCopyData()
        {
            Dispose(false);
        }

        protected override void Dispose(Boolean disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    if(FCopyDataControl != null)
                    {
                        FCopyDataControl.Close();
                        // The control is closed but not disposed here, and the base then stops the
                        // heartbeat and queue. Because the order is reversed, the timer can still
                        // fire after Close until the base stops it.
                        FCopyDataControl = null;
                    }
                }
            }

            // Call base class Dispose().
            base.Dispose(disposing);
        }

        /// <summary>
        /// When Plug-Ins are detach, Message Queue is delected from 
        /// SendCopyData control.
        /// </summary>
        new internal void Detach()
        {
            // This routes through the control's BaseCopyData, which may be another TBaseCopyData
            // instance, and calls the base Detach rather than recursing into this one.
            if (FCopyDataControl != null && FCopyDataControl.BaseCopyData != null)
            {
                FCopyDataControl.BaseCopyData.Detach();
            }
        }
    }
}
