// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase (DevExpress, not served): a lookup's list:
// its rows come from DataSource; a value (ValueMember) shows as its row's DisplayMember.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object FDataSource;
        private string FDisplayMember = string.Empty, FValueMember = string.Empty;

        /// <summary>The rows; a new source (or member) makes the owning editor show its value from them.</summary>
        public object DataSource { get { return FDataSource; } set { FDataSource = value; RaisePropertiesChanged(); } }
        public string DisplayMember { get { return FDisplayMember; } set { FDisplayMember = value ?? string.Empty; RaisePropertiesChanged(); } }
        public string ValueMember { get { return FValueMember; } set { FValueMember = value ?? string.Empty; RaisePropertiesChanged(); } }

        internal IList Rows { get { return DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList; } }

        internal object Field(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor p = TypeDescriptor.GetProperties(row).Find(member, true);
            return p == null ? row : p.GetValue(row);
        }

        /// <summary>The row whose value member equals value, or null.</summary>
        public object GetDataSourceRowByKeyValue(object keyValue)
        {
            IList rows = Rows;
            if (rows == null) return null;
            foreach (object r in rows) if (Equals(Field(r, ValueMember), keyValue) || Equals(Field(r, ValueMember)?.ToString(), keyValue?.ToString())) return r;
            return null;
        }

        public object GetDisplayValueByKeyValue(object keyValue)
        {
            object r = GetDataSourceRowByKeyValue(keyValue);
            return r == null ? null : Field(r, DisplayMember);
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            object d = GetDisplayValueByKeyValue(editValue);
            return d == null ? (editValue == null || editValue is DBNull ? NullText : base.GetDisplayText(format, editValue)) : d.ToString();
        }
    }
}
