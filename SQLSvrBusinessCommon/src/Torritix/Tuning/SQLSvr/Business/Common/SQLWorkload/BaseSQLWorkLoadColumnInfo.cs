/*
 * Holds a registry of column definitions keyed by name, which the subclass fills during
 * construction and callers then query by name or by group. The constructor creates the dictionary
 * and hands AddColumnInfo to the abstract InitColumnList, so every definition passes through its
 * null and name checks. The name lookups return a single attribute, or an empty value when the
 * name is absent. GetColumnDefList lazily builds per-group lists from the same dictionary and
 * caches them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Torritix.Tuning.Common.Foundation.Utils;

namespace Torritix.Tuning.SQLSvr.Business.Common.SQLWorkload {
  public abstract class BaseSQLWorkLoadColumnInfo {

    /// <summary>
    /// Keyed by each definition's Name; filled through AddColumnInfo.
    /// </summary>
    readonly Dictionary<String, SQLWorkLoadColumnDefinition> FColumnList;
    /// <summary>
    /// Maps a group id to its members. It is created on the first GetColumnDefList call, and
    /// entries are never rebuilt, so each reflects the column list as it stood when that group was
    /// first requested.
    /// </summary>
    Dictionary<String, List<SQLWorkLoadColumnDefinition>> FGroupedColumnList;

    private Dictionary<String, SQLWorkLoadColumnDefinition> ColumnList {
      get { return FColumnList; }
    }

    protected BaseSQLWorkLoadColumnInfo() {
      // The dictionary must be assigned before InitColumnList adds to it. The override runs before
      // the subclass constructor body, so it can rely on the subclass's field initializers but not
      // on state set in that body.
      FColumnList = new Dictionary<String, SQLWorkLoadColumnDefinition>();

      InitColumnList(AddColumnInfo);
    }

    protected abstract void InitColumnList(Action<SQLWorkLoadColumnDefinition> aInputColumnInfoAction);

    private void AddColumnInfo(SQLWorkLoadColumnDefinition aDefinition) {
      if (aDefinition == null) {
        throw new ArgumentNullException("Cannot input a null SQLWorkLoadColumnDefinition object.");
      }

      if (String.IsNullOrEmpty(aDefinition.Name)) {
        throw new InvalidOperationException("The SQLWorkLoadColumnDefinition's Name cannot be null or empty.");
      }

      // Dictionary.Add throws ArgumentException on a duplicate name, so each column name can be
      // registered only once.
      FColumnList.Add(aDefinition.Name, aDefinition);
    }

    public String GetColumnDisplayName(String aName) {
      String result = String.Empty;

      // An absent name yields String.Empty rather than an exception; the sibling getters follow
      // the same pattern.
      if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName)) {
        result = ColumnList[aName].DisplayName;
      }

      return result;
    }

    public String GetColumnGroupName(String aName) {
      String result = String.Empty;

      if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName)) {
        result = ColumnList[aName].GroupName;
      }

      return result;
    }

    public String GetColumnSecondGroupName(String aName) {
      String result = String.Empty;

      if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName)) {
        result = ColumnList[aName].SecondGroupName;
      }

      return result;
    }

    public Type GetColumnDataType(String aName) {
      Type result = null;

      if (CollectionUtils.HasElement(ColumnList) && ColumnList.ContainsKey(aName)) {
        result = ColumnList[aName].DataType;
      }

      return result;
    }

    public SQLWorkLoadColumnDefinition GetColumnDef(String aName) {
      SQLWorkLoadColumnDefinition result = null;

      if (CollectionUtils.HasElement(ColumnList)) {
        // This indexes directly, so when the list has elements an unknown name throws
        // KeyNotFoundException instead of returning null.
        result = ColumnList[aName];
      }

      return result;
    }

    public ReadOnlyCollection<SQLWorkLoadColumnDefinition> GetColumnDefList(String aGroupID) {
      ReadOnlyCollection<SQLWorkLoadColumnDefinition> result = null;

      if (FGroupedColumnList == null) {
        FGroupedColumnList = new Dictionary<String, List<SQLWorkLoadColumnDefinition>>();
      }

      if (FGroupedColumnList.ContainsKey(aGroupID)) {
        // A read-only wrapper over the cached list, so callers cannot change the cache through it.
        result = FGroupedColumnList[aGroupID].AsReadOnly();
      }
      else {
        // The first request for a group filters all definitions by GroupName. A group with no
        // members is cached as an empty list, so later calls return the same empty result.
        var list = new List<SQLWorkLoadColumnDefinition>(from def in FColumnList.Values
                                                         where def.GroupName == aGroupID
                                                         select def);

        FGroupedColumnList.Add(aGroupID, list);

        result = list.AsReadOnly();
      }

      return result;
    }

  }

}
