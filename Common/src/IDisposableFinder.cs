/*
 * Uses reflection to scan every type in every assembly loaded into the current AppDomain and lists
 * where disposable objects appear. It finds public or prefixed classes that implement IDisposable
 * but are not Components, disposable fields of prefixed classes (split three ways by whether the
 * owner and the field type derive from Component), and disposable local variables of their
 * methods. FindIDisposable drives the scan and fills sorted string-keyed dictionaries, with
 * IsUnignorableIDisposable as the shared filter and StoreField filing each field.
 * WriteResultToFile then writes five tab-separated text files at fixed paths. Nothing is kept
 * between calls, so each call rescans and overwrites the files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.DatabaseAccess;

namespace ZenmeMex.Common
{
    #region <IDisposableFinder> to find all classes that are both public and must implement IDisposable
    public static class IDisposableFinder
    {
        // 本法多半是靜態輔助，次要是輔助開發之用

        #region Type Def
        private class StrDict<T1> : System.Collections.Generic.SortedDictionary<string, T1>
        {
            /// <summary>
            /// Keys are sorted by the default string comparer, so every report lists classes,
            /// fields, methods and types in sorted order rather than in the order reflection
            /// returns them.
            /// </summary>
            public StrDict() { }
        }
        #endregion

        #region USE System.Reflection
        // https://stackoverflow.com/questions/658733/getting-all-types-that-implement-an-interface
        // https://stackoverflow.com/questions/2728561/is-it-possible-to-get-a-list-of-c-sharp-classes-in-an-assembly-that-are-derived

        private static Type TypeIDisposable = typeof(IDisposable);
        /// <summary>
        /// Component is used twice: to keep designer components out of the first report, and to
        /// split fields by owner type and field type.
        /// </summary>
        private static Type TypeComponent = typeof(System.ComponentModel.Component);
        private static Type TypeIContainer = typeof(System.ComponentModel.IContainer);
        /// <summary>
        /// Any type assignable to IEnumerator is filtered out, even when it also implements
        /// IDisposable.
        /// </summary>
        private static Type TypeIEnumerator = typeof(System.Collections.IEnumerator);
        /// <summary>
        /// Delegate classes, whose base type is MulticastDelegate, are skipped in the field and
        /// method scan.
        /// </summary>
        private static Type TypeMulticastDelegate = typeof(System.MulticastDelegate);
        /// <summary>
        /// DataTable and DataSet are excluded only by exact type equality, so a class derived from
        /// either still passes the filter.
        /// </summary>
        private static Type TypeDataTable = typeof(System.Data.DataTable);
        private static Type TypeDataSet = typeof(System.Data.DataSet);

        /// <summary>
        /// True for a type assignable to IDisposable that is not IDisposable itself, not assignable
        /// to IEnumerator, and not exactly DataTable or DataSet. For example, a field declared as
        /// IDisposable is ignored, while a field declared as a class that implements it is kept.
        /// Interfaces deriving from IDisposable, such as IContainer, also pass.
        /// </summary>
        private static bool IsUnignorableIDisposable(Type t)
        {
            return TypeIDisposable != t && TypeIDisposable.IsAssignableFrom(t)
                       && !TypeIEnumerator.IsAssignableFrom(t) && TypeDataTable != t && TypeDataSet != t;
        }




        /// <summary>
        /// Each full name is processed once across all assemblies. An assembly whose types cannot
        /// all be loaded makes GetTypes throw, which ends the scan before any file is written.
        /// </summary>
        public static void FindIDisposable()
        {
            // Type Filter & count 型態過濾
            int countField = 0;
            int countLocal = 0;

            // 參考後判斷 之物件結構
            StrDict<Type> AllKnownTypes = new StrDict<Type>();

            // 最後結果
            StrDict<Type> DisposableTypes = new StrDict<Type>();
            // Owner class full name, then field name, then field type, for owners that do not
            // derive from Component.
            StrDict<StrDict<Type>> AnyFieldsOfNonControl = new StrDict<StrDict<Type>>();
            // Component-derived owners whose disposable field type is not itself a Component.
            StrDict<StrDict<Type>> NonControlFieldsOfControl = new StrDict<StrDict<Type>>();
            // Component-derived owners whose disposable field type is also a Component.
            StrDict<StrDict<Type>> ControlFieldsOfControl = new StrDict<StrDict<Type>>();  // Control's child
            // Class full name, then method name, then local type short name, then one
            // LocalVariableInfo. Two locals with the same type name in one method collapse into
            // one entry, and overloads share one method entry.
            StrDict<StrDict<StrDict<LocalVariableInfo>>> LocalVar = new StrDict<StrDict<StrDict<LocalVariableInfo>>>();

            // Only assemblies already loaded when this is called are scanned; assemblies loaded
            // later are not seen.
            foreach (System.Reflection.Assembly aAssembly in System.AppDomain.CurrentDomain.GetAssemblies())
            {
                // Get Type
                foreach (System.Type t in aAssembly.GetTypes())
                {
                    string FullName = t.FullName;
                    // The first assembly that supplies a full name wins, and a later type with the
                    // same full name is skipped along with its fields and locals.
                    if (!AllKnownTypes.ContainsKey(FullName))
                    {
                        AllKnownTypes[FullName] = t;

                        // The isQuest Namespace
                        bool isQuest = FullName.StartsWith("Quest");

                        // Public or in Quest
                        if (t.IsPublic || isQuest)
                        {
                            // Must be  class, and IDisposable, but not a Control
                            if (t.IsClass && IsUnignorableIDisposable(t) && !TypeComponent.IsAssignableFrom(t))
                            {
                                // IsPublic is false for nested types, so a nested class reaches
                                // this list only through the name prefix.
                                DisposableTypes[FullName] = t;
                                countField++;
                            }
                        }

                        // Check Field of Class or not
                        if (isQuest && t.IsClass && t.BaseType != TypeMulticastDelegate && !FullName.Contains("<"))
                        {
                            // Get Field
                            foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                            {
                                // Without DeclaredOnly, GetFields also returns inherited
                                // non-private instance fields, so a base class field can be listed
                                // again under each derived prefixed class.
                                Type fieldT = field.FieldType;
                                if (IsUnignorableIDisposable(fieldT))
                                {
                                    // The designer container field named components, typed exactly
                                    // IContainer, is expected and skipped. Any other IContainer
                                    // field is still reported.
                                    if (TypeIContainer == fieldT && field.Name == "components")
                                    { } // That's expect
                                    else
                                    {
                                        // For example, a Form-derived class holding a Windows
                                        // Forms Timer goes to ControlFieldsOfControl and one
                                        // holding a Font goes to NonControlFieldsOfControl. A
                                        // plain class holding either goes to
                                        // AnyFieldsOfNonControl.
                                        if (TypeComponent.IsAssignableFrom(t))
                                        {
                                            // Control's field
                                            if (TypeComponent.IsAssignableFrom(fieldT)) countField = StoreField(countField, ControlFieldsOfControl, FullName, field);
                                            else countField = StoreField(countField, NonControlFieldsOfControl, FullName, field);
                                        }
                                        else countField = StoreField(countField, AnyFieldsOfNonControl, FullName, field);
                                    }
                                }
                            }

                            // Get method Local Var.
                            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                            {
                                // GetMethods also returns inherited methods, so this check keeps
                                // each method under the class that declares it. Constructors are
                                // not returned by GetMethods, so their locals are not scanned.
                                if (m.DeclaringType == t)
                                {
                                    // Methods with no IL body, such as abstract or extern ones,
                                    // return null here, hence the check.
                                    MethodBody localVar = m.GetMethodBody();
                                    if (localVar != null && localVar.LocalVariables != null)
                                        foreach (LocalVariableInfo v in localVar.LocalVariables)
                                        {
                                            if (IsUnignorableIDisposable(v.LocalType))
                                            {
                                                // Build
                                                if (!LocalVar.ContainsKey(FullName))
                                                    LocalVar[FullName] = new StrDict<StrDict<LocalVariableInfo>>();
                                                if (!LocalVar[FullName].ContainsKey(m.Name))
                                                    LocalVar[FullName][m.Name] = new StrDict<LocalVariableInfo>();
                                                // Keyed by the short type name, so a later local of
                                                // the same type name in the same method replaces the
                                                // earlier one.
                                                LocalVar[FullName][m.Name][v.LocalType.Name] = v;

                                                // This is counted for every matching local,
                                                // including ones whose entry was just replaced.
                                                countLocal++;
                                            }
                                        }
                                }
                            }
                        }
                    }
                }

            }

            // Runs only after every assembly has been scanned, so the files reflect the whole
            // AppDomain at once.
            WriteResultToFile(DisposableTypes, AnyFieldsOfNonControl, NonControlFieldsOfControl, ControlFieldsOfControl, LocalVar);
        }


        /// <summary>
        /// Writes the results to file.
        /// </summary>
        /// <param name="DisposableTypes">The disposable types.</param>
        /// <param name="AnyFieldsOfNonControl">The any fields of non control.</param>
        /// <param name="NonControlFieldsOfControl">The non control fields of control.</param>
        /// <param name="ControlFieldsOfControl">The control fields of control.</param>
        /// <param name="LocalVar">The local var.</param>
        private static void WriteResultToFile(StrDict<Type> DisposableTypes, StrDict<StrDict<Type>> AnyFieldsOfNonControl,
            StrDict<StrDict<Type>> NonControlFieldsOfControl, StrDict<StrDict<Type>> ControlFieldsOfControl, StrDict<StrDict<StrDict<System.Reflection.LocalVariableInfo>>> LocalVar)
        {
            // The capacity is only a size hint, and the builder grows as needed.
            StringBuilder sb = new StringBuilder(DisposableTypes.Count * 20);
            foreach (KeyValuePair<String, Type> pair in DisposableTypes)
            {
                sb.AppendLine(pair.Key);
            }
            // WriteAllText creates or overwrites the file. A failed write, such as a denied write
            // at the drive root, throws and prevents the later files from being written.
            System.IO.File.WriteAllText(@"C:\D1 - IDisposableTypesExceptControl.txt", sb.ToString());

            sb = new StringBuilder(AnyFieldsOfNonControl.Count * 30);
            foreach (KeyValuePair<String, StrDict<Type>> clsPair in AnyFieldsOfNonControl)
            {
                // Each owner line is followed by one indented line per field, giving the field
                // type's full name and then the field name, separated by tabs.
                sb.AppendLine(clsPair.Key + "\t  \t  ");
                foreach (KeyValuePair<String, Type> pair in clsPair.Value)
                {
                    sb.AppendLine(" \t " + pair.Value.FullName + "\t " + pair.Key);
                }
            }
            System.IO.File.WriteAllText(@"C:\D2 - OurNonControlClass_WithIDisposableField.txt", sb.ToString());

            sb = new StringBuilder(NonControlFieldsOfControl.Count * 30);
            foreach (KeyValuePair<String, StrDict<Type>> clsPair in NonControlFieldsOfControl)
            {
                sb.AppendLine(clsPair.Key + "\t  \t  ");
                foreach (KeyValuePair<String, Type> pair in clsPair.Value)
                {
                    sb.AppendLine(" \t " + pair.Value.FullName + "\t " + pair.Key);
                }
            }
            System.IO.File.WriteAllText(@"C:\D3 - OurControls_WithNonControlIDisposableField.txt", sb.ToString());

            sb = new StringBuilder(ControlFieldsOfControl.Count * 30);
            foreach (KeyValuePair<String, StrDict<Type>> clsPair in ControlFieldsOfControl)
            {
                sb.AppendLine(clsPair.Key + "\t  \t  ");
                foreach (KeyValuePair<String, Type> pair in clsPair.Value)
                {
                    sb.AppendLine(" \t " + pair.Value.FullName + "\t " + pair.Key);
                }
            }
            System.IO.File.WriteAllText(@"C:\D4 - OurControls_WithChildControls.txt", sb.ToString());

            // 方法內區域變數
            sb = new StringBuilder(LocalVar.Count * 40);
            foreach (KeyValuePair<String, StrDict<StrDict<LocalVariableInfo>>> clsPair in LocalVar)
            {
                // Three levels are written: a class line, a method line under it, and a line for
                // each local type under the method.
                sb.AppendLine(clsPair.Key + "\t    \t    \t   ");
                foreach (KeyValuePair<String, StrDict<LocalVariableInfo>> methodPair in clsPair.Value)
                {
                    sb.AppendLine("  \t " + methodPair.Key + "\t    \t   ");
                    foreach (KeyValuePair<String, LocalVariableInfo> pair in methodPair.Value)
                    {
                        // The line shows the full type name, although the dictionary key was the
                        // short name.
                        sb.AppendLine(" \t  \t " + pair.Value.LocalType.FullName + "");
                    }
                }
            }
            System.IO.File.WriteAllText(@"C:\D5 - OurMethodsWithIDisposableVariables.txt", sb.ToString());

        }

        /// <summary>
        /// Stores the field.
        /// </summary>
        /// <param name="countField">The count field.</param>
        /// <param name="dict">The dict.</param>
        /// <param name="Fullname">The fullname.</param>
        /// <param name="field">The field.</param>
        /// <returns></returns>
        private static int StoreField(int countField, StrDict<StrDict<Type>> dict, string Fullname, FieldInfo field)
        {
            // Creates the class's inner dictionary on first use. A field name already stored for
            // that class is overwritten, yet the count still rises by one.
            if (!dict.ContainsKey(Fullname))
                dict[Fullname] = new StrDict<Type>();
            dict[Fullname][field.Name] = field.FieldType;
            countField++;
            return countField;
        }

        #endregion
    }
    #endregion
}
