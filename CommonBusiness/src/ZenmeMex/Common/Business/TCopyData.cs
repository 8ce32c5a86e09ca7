using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Timers;

namespace ZenmeMex.Common.Business {
   /// <summary>
   /// TCopyData.
   /// The COPYDATASTRUCT structure contains data to be passed to another 
   /// application by the WM_COPYDATA message.
   /// typedef struct tagCOPYDATASTRUCT {  // cds 
   ///    DWORD dwData; // user-defined data 
   ///    DWORD cbData; // size of data 
   ///    PVOID lpData; // pointer to data 
   /// } COPYDATASTRUCT;
   /// </summary>
   public class TCopyData : TBaseCopyData {
      #region private fields
      private ICopyDataControl FCopyDataControl;

      #endregion

      #region public properties

      public System.IntPtr Handle {
         get {
            return FCopyDataControl.Handle;
         }
      }

      public object Parent {
         get {
            return FCopyDataControl.ParentControl;
         }
         set {
            FCopyDataControl.ParentControl = value;
         }
      }

      public String Text {
         get {
            return FCopyDataControl.Text;
         }
         set {
            FCopyDataControl.Text = value;
         }
      }

      #endregion

      #region Constructor/Destructor

      /// <summary>
      /// The control is linked to this object before it is shown. Its window handle becomes
      /// SelfHandle, the handle sent with mtCopyDataHandle.
      /// </summary>
      public TCopyData(ICopyDataControl aCopyDataControl) {
         FCopyDataControl = aCopyDataControl;
         FCopyDataControl.BaseCopyData = this;
         FCopyDataControl.Show();
         SelfHandle = FCopyDataControl.Handle;
      }

      ~TCopyData() {
         Dispose(false);

      }
      #endregion

      /// <summary>
      /// Reaches the message queue's Detach through the copy-data object the control holds, which
      /// the constructor set to this instance.
      /// </summary>
      internal void Detach() {
         if (FCopyDataControl != null && FCopyDataControl.BaseCopyData != null) {
            FCopyDataControl.BaseCopyData.Detach();
         }
      }
      /// <summary>
      /// Closes the window before the base class stops the heartbeat and the queue. The base call
      /// runs even on repeat calls and checks the disposed flag itself.
      /// </summary>
      protected override void Dispose(bool disposing) {

         // Check to see if Dispose has already been called.
         if (!disposed) {
            // If disposing equals true, dispose all managed 
            // and unmanaged resources.
            if (disposing) {
               // Dispose managed resources.
               if (FCopyDataControl != null) {
                  FCopyDataControl.Close();
                  FCopyDataControl = null;
               }
            }
         }

         base.Dispose(disposing);
      }
   }
}
