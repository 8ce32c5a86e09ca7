using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Reflection helpers that resolve members by name. Each lookup can be memoized in a dictionary
    /// the caller supplies, or recomputed on every call when that dictionary is null.
    /// </summary>
    public static class ReflectionUtil
    {
      public static BindingFlags ANY_INSTANCE_FIELDS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

      /// <summary>
      /// Walks a dotted name to a value, then yields Count items from it through its int indexer.
      /// Yields nothing if the path fails, the value is null or there is no Count. Count must be an
      /// int.
      /// </summary>
      public static IEnumerable<object> IndexerItems(Dictionary<string, MemberInfo> cache, object obj, string name)
      {
        object realObj;
        MemberInfo multiItemMI;
        object multiItem;
        if (DotFindPropertyOrField(cache, obj, name, out realObj, out multiItemMI, out multiItem) && multiItem != null)//the found member may hold null
        {
          var multiItemType = multiItem.GetType();   //Exact type that implements the dictionary property, waf example
          MemberInfo countMI = GetMostDerivedPropertyOrField(multiItemType, cache, name: "Count");
          if (countMI != null)
          {
            int count = (int)countMI.GetValue(multiItem);
            //get public PropertyInfo Item(int);
            PropertyInfo itemPI = GetMostDerivedPropertyOrField(multiItemType, cache, name: "Item", indexer: new[] { typeof(int) }) as PropertyInfo;
            // With a Count but no Item(int) indexer, nothing is yielded.
            if (itemPI != null)
            {
              for (int i = 0; i < count; i++)
              {
                yield return itemPI.GetValue(multiItem, new object[] { i });
              }
            }
            yield break;
          }
        }
      }

      /// <summary>
      /// Return the MemberInfo for name on obj
      /// </summary>
      /// <param name="cache">Cache of Type.FullName, MemberInfo pairs</param>
      /// <param name="obj">the object to start looking at</param>
      /// <param name="name">the name of the method/property/field to get, include '.' for nested props/fields</param>
      /// <returns>true if name is found</returns>
      public static bool DotFindPropertyOrField(Dictionary<string, MemberInfo>
        cache, object obj, string name, out object actualObj, out MemberInfo actualMI, out object actualValue)
      {
        actualObj = null;
        actualMI = null;
        actualValue = null;

        // For "A.B.C", actualObj ends as the value of A.B, actualMI as C and actualValue as the
        // value of C.
        string[] names = name.Split('.');
        foreach (var n in names)
        {
          // A null partway through gives false, but a null final value still gives true with
          // actualValue null.
          if (obj == null) return false;//handle null in chain: Doc.Strat.Name when Doc.Strat = null

          // Any exception from a getter counts as not found.
          try
          {
            //always use MIME.GetValue() to get the type; MemberInfo might be PropertyInfo or FieldInfo
            MemberInfo mi = GetMostDerivedPropertyOrField(type: obj.GetType(), cache: cache, name: n);
            if (mi == null) return false;
            actualObj = obj;//the object whose property or field follows
            actualMI = mi;
            obj = mi.GetValue(obj); //the member value is the object that the next property/field is on
          }
          catch { return false; }
        }
        actualValue = obj;
        return true;
      }

      /// <summary>
      /// Returns the instance fields of obj whose type is subtype or derives from it
      /// </summary>
      /// <param name="cache">Cache of Type.FullName, FieldInfo pairs - optional</param>
      /// <param name="subtype">all returned fields will be of this type or a subtype</param>
      /// <returns>list of all public and non-public instance fields on obj that are of type subtype or a subtype of subtype</returns>
      public static List<FieldInfo> GetDeclaredFieldsByType(Dictionary<string, List<FieldInfo>> cache, object obj, Type subtype)
      {
        Type ot = obj.GetType();
        // The key joins the object type and subtype, so one object type asked about two subtypes
        // gets two entries.
        string otFN = ot.FullName + "|" + subtype.FullName;
        List<FieldInfo> returnedFields;
        
        if (cache == null || !cache.TryGetValue(otFN, out returnedFields))
        {
          returnedFields = new List<FieldInfo>();

          FieldInfo[] allFs = ot.GetFields(ReflectionUtil.ANY_INSTANCE_FIELDS);
          foreach (FieldInfo fi in allFs)
          {
            if (subtype.IsAssignableFrom(fi.FieldType)) returnedFields.Add(fi);
          }
          // The same list instance is cached and returned, so callers share it and must not modify
          // it.
          if (cache != null) cache[otFN] = returnedFields;
        }
        return returnedFields;
      }

      /// <summary>
      /// Finds the property or field with the most derived type, the best we can do in C# w/o CLR support for hide-by-name-and-signature
      /// </summary>
      public static MemberInfo GetMostDerivedPropertyOrField(this Type type, Dictionary<string, MemberInfo> cache, string name, Type[] indexer = null)
      {
        MemberInfo mi = null;
        
        string cacheKey = type.FullName + "|" + name;
        if (cache == null || !cache.TryGetValue(cacheKey, out mi))
        {
          mi = GetMostDerived(type, name, indexer);
          // A null result is cached too, so a missing member is not searched for again.
          if (cache != null) cache[cacheKey] = mi;
        }
        return mi;
      }

      /// <summary>
      /// Finds the property or field with the most derived type, the best we can do in C#
      /// </summary>
      public static MemberInfo GetMostDerived(Type type, string name, Type[] indexer = null)
      {
        MemberInfo mi = null;

        Type currentType = type;
        // An AmbiguousMatchException makes the search retry on the base type; any other outcome,
        // found or not, ends the loop.
        do
        {
          try
          {
            if (indexer != null) mi = currentType.GetProperty(name, indexer);
            else mi = currentType.GetProperty(name);
          }
          catch (AmbiguousMatchException)//AmbiguousMatchException if this is an indexer property
          {
            currentType = currentType.BaseType;
            continue;
          }
          break;
        } while (mi == null);

        // Instance fields, public or not, are tried only when no property matched. A property
        // therefore wins over a field of the same name.
        if (mi == null)
        {
          currentType = type;
          do
          {
            try { mi = currentType.GetField(name, ANY_INSTANCE_FIELDS); }
            catch (AmbiguousMatchException)
            {
              currentType = currentType.BaseType;
              continue;
            }
            break;
          } while (mi == null);
        }
        return mi;
      }

      /// <summary>
      /// name is the instance read from. Properties are read without index arguments, and members
      /// that are neither field nor property give null.
      /// </summary>
      public static object GetValue(this MemberInfo mi, object name)
      {
        switch (mi.MemberType)
        {
          case MemberTypes.Field:
            return ((FieldInfo)mi).GetValue(name);
          case MemberTypes.Property:
            return ((PropertyInfo)mi).GetValue(name, null);
        }
        return null;
      }

      public static void SetValue(this MemberInfo mi, object name, object value)
      {
        switch (mi.MemberType)
        {
          case MemberTypes.Field:
            ((FieldInfo)mi).SetValue(name, value);
            break;
          case MemberTypes.Property:
            ((PropertyInfo)mi).SetValue(name, value, null);
            break;
        }
      }

      /// <summary>
      /// Every field counts as settable. A property counts only with a public setter.
      /// </summary>
      public static bool CanSet(MemberInfo mi)
      {
        switch (mi.MemberType)
        {
          case MemberTypes.Field:
            return true;
          case MemberTypes.Property:
            return ((PropertyInfo)mi).GetSetMethod() != null;
        }
        return false;
      }
    }
}
