/*
 * Holds the description of one workload column: its key, display text, data type, two group labels
 * and a usable flag. Overloaded constructors fill in defaults and all chain to the six-argument
 * one, and the properties have private setters, so a definition cannot be changed after it is
 * built.
 */
using System;
using System.Diagnostics;

namespace ZenmeMex.SQLSvr.Business.Common.SQLWorkload
{
    /// <summary>
    /// In the debugger the object shows as, for example, "Name = dbid".
    /// </summary>
    [DebuggerDisplay("Name = {Name}")]
    public class SQLWorkLoadColumnDefinition
    {
        #region Public Properties

        /// <summary>
        /// 字段数据类型
        /// </summary>
        public Type DataType { get; private set; }

        /// <summary>
        /// 字段名称
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// 字段显示名称
        /// </summary>
        public string DisplayName { get; private set; }

        /// <summary>
        /// 字段分组
        /// </summary>
        public string GroupName { get; private set; }

        /// <summary>
        /// 字段二级分组
        /// </summary>
        public string SecondGroupName
        {
            get;
            private set;
        }

        /// <summary>
        /// 字段是否可用（false 表示隐藏）
        /// </summary>
        public bool Useable
        {
            get;
            private set;
        }
        #endregion

        #region Life Cycle

        /// <summary>
        /// With only a name, DisplayName equals Name, DataType is string, both groups are
        /// string.Empty and Useable is true.
        /// </summary>
        public SQLWorkLoadColumnDefinition(string aName) : this(aName, aName, typeof(string), string.Empty, string.Empty, true)
        {
        }

        /// <summary>
        /// new SQLWorkLoadColumnDefinition("dbid", false) gives Name and DisplayName "dbid", a
        /// string type, empty groups and Useable false. This is the overload the column lists use
        /// for hidden columns.
        /// </summary>
        public SQLWorkLoadColumnDefinition(string aName, bool aUseable)
            : this(aName, aName, typeof(string), string.Empty, string.Empty, aUseable)
        {
        }

        public SQLWorkLoadColumnDefinition(string aName, string aDisplayName)
            : this(aName, aDisplayName, typeof(string), string.Empty, string.Empty, true)
        {
        }

        public SQLWorkLoadColumnDefinition(string aName, string aDisplayName, Type aDataType)
            : this(aName, aDisplayName, aDataType, string.Empty, string.Empty, true)
        {
        }

        /// <summary>
        /// Grouped but without a type, so the column stays string-typed.
        /// </summary>
        public SQLWorkLoadColumnDefinition(string aName, string aDisplayName, string aGroupName, string aSecondGroupName)
            : this(aName, aDisplayName, typeof(string), aGroupName, aSecondGroupName, true)
        {
        }

        public SQLWorkLoadColumnDefinition(string aName, string aDisplayName, Type aDataType, string aGroupName, string aSecondGroupName)
            : this(aName, aDisplayName, aDataType, aGroupName, aSecondGroupName, true)
        {
        }


        /// <summary>
        /// The values are stored as given with no checks, so a null name, display name or type is
        /// kept as null.
        /// </summary>
        public SQLWorkLoadColumnDefinition(string aName, string aDisplayName, Type aDataType, string aGroupName, string aSecondGroupName, bool aUseable)
        {
            Name = aName;

            DisplayName = aDisplayName;

            DataType = aDataType;

            GroupName = aGroupName;

            SecondGroupName = aSecondGroupName;

            Useable = aUseable;
        }
        #endregion
    }
}
