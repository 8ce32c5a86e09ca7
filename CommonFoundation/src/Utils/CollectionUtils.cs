/*
 * LINQ-style extension methods. Single and SingleOrDefault overloads find an IUniqueID element
 * either by ID string or by Equals against another IUniqueID, so with BaseUniqueID elements both
 * ways compare IDs. AddRange appends to a Collection<T> one element at a time. The HasElement
 * overloads report whether a collection or sequence is non-null and non-empty.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenmeMex.Common.Foundation.Utils
{
    public static class CollectionUtils
    {
        /// <summary>
        /// 多型态(IUniqueID)的集合物件依条件搜尋特定集合值的多型泛型方法
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="aSource">集合物件本身</param>
        /// <param name="aUniqueID">搜尋的條件</param>
        /// <returns>搜尋結果</returns>
        public static TSource Single<TSource>(this IEnumerable<TSource> aSource, string aUniqueID)
            where TSource : IUniqueID
        {
            // Enumerable.Single throws InvalidOperationException when no element, or more than
            // one, has this ID. The ID test is string ==, so it is ordinal and case-sensitive, and
            // a null aUniqueID matches elements whose ID is null.
            var result = (IUniqueID)aSource.Single(e => e.ID == aUniqueID);

            if (result == null) return default(TSource);

            return (TSource)result;
        }

        /// <summary>
        /// 多型态(IUniqueID)的集合物件依条件搜尋特定集合值的多型泛型方法
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="aSource">集合物件本身</param>
        /// <param name="aUniqueID">搜尋的條件</param>
        /// <returns>搜尋結果</returns>
        public static TSource Single<TSource>(this IEnumerable<TSource> aSource, IUniqueID aUniqueID)
            where TSource : IUniqueID
        {
            if (aUniqueID == null) throw new System.ArgumentNullException();

            // Each element's own Equals decides the match. For BaseUniqueID elements, any
            // IUniqueID with the same ID matches, not only the same instance.
            var result = (IUniqueID)aSource.Single(e => e.Equals(aUniqueID));

            if (result == null) return default(TSource);

            return (TSource)result;
        }

        /// <summary>
        /// 多型态(IUniqueID)的集合物件依条件搜尋特定集合值的多型泛型方法
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="aSource">集合物件本身</param>
        /// <param name="aUniqueID">搜尋的條件</param>
        /// <returns>搜尋結果，假如未有符合條件之值，可能為Null</returns>
        public static TSource SingleOrDefault<TSource>(this IEnumerable<TSource> aSource, string aUniqueID)
            where TSource : IUniqueID
        {
            // No match gives default(TSource), but two or more elements with the same ID still
            // throw InvalidOperationException; for example, two items with ID "A".
            var result = (IUniqueID)aSource.SingleOrDefault(e => e.ID == aUniqueID);

            if (result == null) return default(TSource);

            return (TSource)result;
        }

        /// <summary>
        /// 多型态(IUniqueID)的集合物件依條件搜尋特定集合值的泛型方法
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="aSource">集合物件本身</param>
        /// <param name="aUniqueID">搜尋的條件</param>
        /// <returns>搜尋結果，假如未有符合條件之值，可能為Null</returns>
        public static TSource SingleOrDefault<TSource>(this IEnumerable<TSource> aSource, IUniqueID aUniqueID)
            where TSource : IUniqueID
        {
            if (aUniqueID == null) throw new System.ArgumentNullException();

            // Same as the string overload: a null aUniqueID is rejected first, no match gives
            // default, and several matches throw.
            var result = (IUniqueID)aSource.SingleOrDefault(e => e.Equals(aUniqueID));

            if (result == null) return default(TSource);

            return (TSource)result;
        }

        /// <summary>
        /// 将指定集合的元素添加到Collection(Of T)的末尾。
        /// </summary>
        /// <typeparam name="TSource"></typeparam>
        /// <param name="aSource">A Collection(Of T)</param>
        /// <param name="aItems">集合。其元素应添加到Collection(Of T)的末尾。 集合本身不能为Null，但它可以包含为Null的元素（如果类型T为引用类型）。</param>
        public static void AddRange<TSource>(this Collection<TSource> aSource, IEnumerable<TSource> aItems)
        {
            if (aSource == null)
            {
                throw new System.ArgumentNullException(rcCommonFoundation.AddRangeException);
            }

            // Elements are added one at a time with Add. On an ObservableCollection, each one
            // therefore raises its own change event.
            foreach (TSource tElement in aItems)
            {
                aSource.Add(tElement);
            }
        }

        /// <summary>
        /// 检查集合对象是否包含元素
        /// </summary>
        /// <param name="source">集合对象</param>
        /// <returns>是否含有元素</returns>
        public static bool HasElement(this ICollection source)
        {
            // Null and zero Count both give false.
            if (source != null && source.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 检查集合对象是否包含元素
        /// </summary>
        /// <param name="source">集合对象</param>
        /// <returns>是否含有元素</returns>
        public static bool HasElement(this IEnumerable source)
        {
            if (source != null)
            {
                // Only one MoveNext is taken. On a lazy LINQ query, that runs the query just far
                // enough to find a first element.
                IEnumerator tEnumerator = source.GetEnumerator();

                if (tEnumerator != null)
                {
                    if (tEnumerator.MoveNext())
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
