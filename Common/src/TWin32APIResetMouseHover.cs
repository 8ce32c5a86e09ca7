using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Wraps user32 TrackMouseEvent to request hover tracking again on a control's window.
    /// </summary>
    public static class TWin32APIResetMouseHover
    {
        [DllImport("user32.dll")]
        private static extern bool TrackMouseEvent(
            ref TRACKMOUSEEVENTSTRUCT lpEventTrack
            );

        //結構 定義
        //struct TrackMouseEvent 
        //begin
        //  cbSize: DWORD; 表示此結構大小
        //  dwFlags: DWORD; 行為參數，可設置一或多個旗號常值組合
        //  hwndTrack: HWND; Tracking 的目標視窗代號 handle
        //  dwHoverTime: DWORD; 滑鼠停駐時間
        //end 
        public struct TRACKMOUSEEVENTSTRUCT
        {
            public int cbSize;
            public int dwFlags;
            public IntPtr hwndTrack;
            public int dwHoverTime;
        }

   
        /// <summary>
        /// 本方法主要由TWin32API的 TrackMouseEvent 控制項，目的在於計時器設置時間過後，強制鼠標移開後再移回到 任一控制項
        /// 即可觸發 OnMouseEnter 相關事件。
        /// </summary>
        /// <param name="control"></param>
        public static void ResetMouseHover(Control control)
        {
            //Sets Data  
            TRACKMOUSEEVENTSTRUCT tm;
            tm = new TRACKMOUSEEVENTSTRUCT();
            // cbSize must hold the marshaled size of the struct for the call to accept it.
            tm.cbSize = Marshal.SizeOf(typeof(TRACKMOUSEEVENTSTRUCT));
            // Reading Handle creates the window handle if the control does not have one yet.
            tm.hwndTrack = control.Handle;
            // Uses the system hover delay so the hover fires after the same wait as elsewhere in
            // Windows.
            tm.dwHoverTime = System.Windows.Forms.SystemInformation.MouseHoverTime;
            tm.dwFlags = 0x1;                  
      
            //Calls win32  
            if (FWindows)
                TrackMouseEvent(ref tm);
            else
                // Off Windows (Mono) user32 has no TrackMouseEvent; Mono's own window driver re-arms the hover.
                FMonoResetMouseHover.Invoke(null, new object[] { tm.hwndTrack });
        }

        private static readonly bool FWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
        private static readonly System.Reflection.MethodInfo FMonoResetMouseHover = FWindows ? null
            : typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("ResetMouseHover", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);


     }
}
