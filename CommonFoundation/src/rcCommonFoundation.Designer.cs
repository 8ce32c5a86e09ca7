namespace ZenmeMex.Common.Foundation
{
    /// <summary>
    ///   用來查詢當地語系化字串等的強類型資源類別。
    /// </summary>
    // 這個類別是自動利用 StronglyTypedResourceBuilder
    // 類別透過像是 ResGen 或 Visual Studio 的工具，
    // 類別是利用 StronglyTypedResourceBuilder 這類工具而自動產生的
    // 若要加入或移除成員，請編輯您的 .ResX 檔，
    // 然後再重新执行 ResGen，並利用 /str 選項，
    // 或重建您的 VS 專案。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class rcCommonFoundation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal rcCommonFoundation() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenmeMex.Common.Foundation.rcCommonFoundation", typeof(rcCommonFoundation).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查詢類似 Collection 參數不應為 null 的當地語系化字串。
        /// </summary>
        internal static string AddRangeException {
            get {
                return ResourceManager.GetString("AddRangeException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查詢類似 此類別將會使用 ObservableCollection 進行多選擇功能，該類型包含ID屬性可供查詢 的當地語系化字串。
        /// </summary>
        internal static string Collection {
            get {
                return ResourceManager.GetString("Collection", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類似 物件需為ExtbObservableCollection型態 的當地語系化字串。
        /// </summary>
        internal static string OnCollectionChangedException {
            get {
                return ResourceManager.GetString("OnCollectionChangedException", resourceCulture);
            }
        }
    }
}
