/*
 * Abstracts a window tied to a TBaseCopyData, exposing its handle, owning control and caption, and
 * letting callers show or close it.
 */
using System;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The abstract interface for CopyData.
    /// </summary>
    public interface ICopyDataControl
    {
        IntPtr Handle { get; }
        TBaseCopyData BaseCopyData { get; set; }
        object ParentControl { get; set; }
        string Text { get; set; }
        void Show();
        void Close();
    }
}
