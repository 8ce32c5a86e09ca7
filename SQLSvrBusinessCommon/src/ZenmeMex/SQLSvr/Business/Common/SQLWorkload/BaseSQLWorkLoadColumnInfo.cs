using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.Common.Foundation.Utils;

namespace ZenmeMex.SQLSvr.Business.Common.SQLWorkload
{
    /// <summary>
    /// the abstract class which has the common functionality for SQLWorkLoadColumnInfo.
    /// Since the SQLWorkLoad's structure might be changed, This design can make the EndUsedSQL and 
    /// CurrentTunedSQL have more flexibility to handle their own structure changes (especially for EndUsedSQL).
    /// But also we want both EndUsedSQL and CurrentTunedSQL to show and sort their columns by the same structure,
    /// So this design can have a high flexibility to both of these two objects.
    /// 
    /// To proper implement this base class:
    /// 1) create a concret class inherit from this base class;
    /// 2) override the InitColumnList() and pass each SQLWorkLoadColumnDefinition to the given action;
    /// 3) Define "public string ColumnXXXDisplayName" properties by invoking GetColumnDisplayName in that class;
    /// 4) Define "public SQLWorkLoadColumnDefinition ColumnXXX" properties by invoking GetColumnDef in that class;
    /// </summary>
    public abstract class BaseSQLWorkLoadColumnInfo
    {
        /// <summary>
        /// To make binding of this object more flexible, we need have two ways to define
        /// how we list our columnGroupDefinition.
        /// The FColumnList is one of them. Which provides a common way to let user get the 
        /// specified columnGroupDefinition object by the index.
        /// </summary>
        private readonly Dictionary<string, SQLWorkLoadColumnDefinition> FColumnList;
       
        /// <summary>
        /// To make binding of this object more flexible, we need have two ways to define
        /// how we list our columnGroupDefinition.
        /// The FGroupedColumnList is one of them. Which provides a common way to let user get the 
        /// specified list of columnGroupDefinition object which catagorized by their group info.
        /// This kind of information can really help the client bind the combobox.datagridview.treeview 
        /// or even more complicated control very flexible.
        /// </summary>
        private Dictionary<string, List<SQLWorkLoadColumnDefinition>> FGroupedColumnList;

        /// <summary>
        /// Called from the base constructor, so overrides run before the derived constructor body
        /// and cannot rely on its fields.
        /// </summary>
        protected abstract void InitColumnList( Action<SQLWorkLoadColumnDefinition> aInputColumnInfoAction);

        /// <summary>
        /// Although there's  no meaning for define a public Column[WhatsoEvver], But we need to store _ALL_ our column 
        /// definition into a  ReadOnlyCollection for furture use.
        /// So here comes a FColumnList, which will store all SQLWorkLoadColumnDefinitions defined in each Class.
        /// </summary>
        private Dictionary<string,SQLWorkLoadColumnDefinition> ColumnList
        {
            get
            {
                return FColumnList;
            }
        }

        protected BaseSQLWorkLoadColumnInfo()
        {
            FColumnList = new Dictionary<string, SQLWorkLoadColumnDefinition>();

            // Runs last so the dictionary exists before derived code adds columns through
            // AddColumnInfo.
            InitColumnList( AddColumnInfo );

        }

        private void AddColumnInfo(SQLWorkLoadColumnDefinition aDefinition)
        {
            if (aDefinition == null)
            {
                throw new ArgumentNullException("Cannot input a null SQLWorkLoadColumnDefinition object.");
            }
            if (string.IsNullOrEmpty(aDefinition.Name))
            {
                throw new InvalidOperationException("The SQLWorkLoadColumnDefinition's Name cannot be null or empty.");
            }

            // Dictionary.Add throws ArgumentException on a duplicate name, so each column name may
            // be defined only once.
            FColumnList.Add(aDefinition.Name, aDefinition);
        }

        /// <summary>
        /// get the display name (in string format) by a given column name.
        /// if there's no any column in the column list group, string.empty will be returned;
        /// if there's a column found in inner column list with the given name, the display name will be returned -
        /// even when the display name is a empty string.
        /// if the given aName is null or empty, string.empty will be return as well;
        /// </summary>
        /// <param name="aName"></param>
        /// <returns></returns>
        public string GetColumnDisplayName(string aName)
        {
            string lResult = string.Empty;

            if (!string.IsNullOrEmpty(aName) && CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName))
            {
                lResult = ColumnList[aName].DisplayName;
            }

            return lResult;
        }

        public string GetColumnGroupName(string aName)
        {
            string lResult = string.Empty;

            // A null aName makes ContainsKey throw ArgumentNullException, unlike
            // GetColumnDisplayName, which checks for it first.
            if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName))
            {
                lResult = ColumnList[aName].GroupName;
            }

            return lResult;
        }

        public string GetColumnSecondGroupName(string aName)
        {
            string lResult = string.Empty;

            if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName))
            {
                lResult = ColumnList[aName].SecondGroupName;
            }

            return lResult;
        }

        public Type GetColumnDataType(string aName)
        {
            Type lResult = null;

            // An unknown name returns null rather than throwing.
            if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName))
            {
                lResult = ColumnList[aName].DataType;
            }

            return lResult;
        }

        public SQLWorkLoadColumnDefinition GetColumnDef(string aName)
        {
            SQLWorkLoadColumnDefinition lResult = null;

            if ( CollectionUtils.HasElement( ColumnList ) )
            {
                // An unknown name throws KeyNotFoundException here; only an empty list returns
                // null.
                lResult = ColumnList[aName];
            }

            return lResult;
        }

        public ReadOnlyCollection<SQLWorkLoadColumnDefinition> GetColumnDefList(string aGroupID)
        {
            ReadOnlyCollection<SQLWorkLoadColumnDefinition> lResult = null;

            // Created lazily on first request and then kept as a cache.
            if ( FGroupedColumnList == null )
                FGroupedColumnList = new Dictionary<string, List<SQLWorkLoadColumnDefinition>>();

            // A cached group is never rebuilt; columns are only added during construction, so the
            // cache stays current.
            if (FGroupedColumnList.ContainsKey(aGroupID))
            {
                lResult = FGroupedColumnList[aGroupID].AsReadOnly();
            }
            else
            {
                // Groups by GroupName only; SecondGroupName is not used. An unknown group caches
                // and returns an empty list.
                var lQuery = from def in FColumnList.Values
                             where def.GroupName == aGroupID
                             select def;

                List<SQLWorkLoadColumnDefinition> lDefList = new List<SQLWorkLoadColumnDefinition>(lQuery);
                FGroupedColumnList.Add(aGroupID, lDefList);
                lResult = lDefList.AsReadOnly();

            }
            return lResult;
        }


    }
}
