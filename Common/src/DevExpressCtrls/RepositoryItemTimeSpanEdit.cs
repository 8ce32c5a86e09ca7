// Written for the build: no copy came with the source. The Properties of TimeSpanEdit (registered under the editor
// name "TimeSpanEdit") and the mask manager whose core is CustomDateTimeMaskManagerCore, both named by TimeSpanEdit.cs.
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace ZenmeMex.Common.DevExpressCtrls
{
    public class RepositoryItemTimeSpanEdit : RepositoryItemTimeEdit
    {
        public const string TimeSpanEditName = DevExpressTimeSpanEditConst.TimeSpanEdit;

        public RepositoryItemTimeSpanEdit() { Mask.EditMask = DevExpressTimeSpanEditConst.HHMmSs; }

        public static void RegisterTimeSpanEdit()
        {
            if (!EditorRegistrationInfo.Default.Editors.Contains(TimeSpanEditName))
                EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(TimeSpanEditName, typeof(TimeSpanEdit), typeof(RepositoryItemTimeSpanEdit), null, null, true));
        }

        public override string EditorTypeName { get { return TimeSpanEditName; } }

        /// <summary>A standard one-letter time format (or none) stands for hours:minutes:seconds.</summary>
        public string GetFormatMaskAccessFunction(string editMask, CultureInfo culture)
        {
            return string.IsNullOrEmpty(editMask) || editMask.Length == 1 ? DevExpressTimeSpanEditConst.HHMmSs : editMask;
        }
    }

    public class CustomDateTimeMaskManager : DateTimeMaskManager
    {
        public CustomDateTimeMaskManager(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
            : base(mask, isOperatorMask, culture, allowNull) { }

        protected override DateTimeMaskManagerCore CreateCore(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull)
        {
            return new CustomDateTimeMaskManagerCore(mask, isOperatorMask, culture, allowNull);
        }
    }
}
