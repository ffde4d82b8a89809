namespace Console_Adventure.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Console_Adventure.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース型を使用して、すべての資源検索に対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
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
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap image {
            get {
                object obj = ResourceManager.GetObject("image", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string yume_001 {
            get {
                return ResourceManager.GetString("yume_001", resourceCulture);
            }
        }
        
        internal static string yume_002 {
            get {
                return ResourceManager.GetString("yume_002", resourceCulture);
            }
        }
        
        internal static string yume_003 {
            get {
                return ResourceManager.GetString("yume_003", resourceCulture);
            }
        }
        
        internal static string yume_004 {
            get {
                return ResourceManager.GetString("yume_004", resourceCulture);
            }
        }
        
        internal static string yume_005 {
            get {
                return ResourceManager.GetString("yume_005", resourceCulture);
            }
        }
        
        internal static string yume_006 {
            get {
                return ResourceManager.GetString("yume_006", resourceCulture);
            }
        }
        
        internal static string yume_007 {
            get {
                return ResourceManager.GetString("yume_007", resourceCulture);
            }
        }
        
        internal static string yume_008 {
            get {
                return ResourceManager.GetString("yume_008", resourceCulture);
            }
        }
        
        internal static string yume_009 {
            get {
                return ResourceManager.GetString("yume_009", resourceCulture);
            }
        }
        
        internal static string yume_010 {
            get {
                return ResourceManager.GetString("yume_010", resourceCulture);
            }
        }
        
        internal static string yume_011 {
            get {
                return ResourceManager.GetString("yume_011", resourceCulture);
            }
        }
        
        internal static string yume_012 {
            get {
                return ResourceManager.GetString("yume_012", resourceCulture);
            }
        }
        
        internal static string yume_013 {
            get {
                return ResourceManager.GetString("yume_013", resourceCulture);
            }
        }
        
        internal static string yume_020 {
            get {
                return ResourceManager.GetString("yume_020", resourceCulture);
            }
        }
        
        internal static string yume_024 {
            get {
                return ResourceManager.GetString("yume_024", resourceCulture);
            }
        }
        
        internal static string yume_025 {
            get {
                return ResourceManager.GetString("yume_025", resourceCulture);
            }
        }
        
        internal static string yume_026 {
            get {
                return ResourceManager.GetString("yume_026", resourceCulture);
            }
        }
        
        internal static string yume_027 {
            get {
                return ResourceManager.GetString("yume_027", resourceCulture);
            }
        }
        
        internal static string yume_028 {
            get {
                return ResourceManager.GetString("yume_028", resourceCulture);
            }
        }
        
        internal static string yume_030 {
            get {
                return ResourceManager.GetString("yume_030", resourceCulture);
            }
        }
        
        internal static string yume_031 {
            get {
                return ResourceManager.GetString("yume_031", resourceCulture);
            }
        }
        
        internal static string yume_032 {
            get {
                return ResourceManager.GetString("yume_032", resourceCulture);
            }
        }
        
        internal static string yume_033 {
            get {
                return ResourceManager.GetString("yume_033", resourceCulture);
            }
        }
        
        internal static string yume_034 {
            get {
                return ResourceManager.GetString("yume_034", resourceCulture);
            }
        }
        
        internal static string yume_040 {
            get {
                return ResourceManager.GetString("yume_040", resourceCulture);
            }
        }
        
        internal static string yume_041 {
            get {
                return ResourceManager.GetString("yume_041", resourceCulture);
            }
        }
        
        internal static string yume_042 {
            get {
                return ResourceManager.GetString("yume_042", resourceCulture);
            }
        }
        
        internal static string yume_046 {
            get {
                return ResourceManager.GetString("yume_046", resourceCulture);
            }
        }
        
        internal static string yume_047 {
            get {
                return ResourceManager.GetString("yume_047", resourceCulture);
            }
        }
        
        internal static string yume_050 {
            get {
                return ResourceManager.GetString("yume_050", resourceCulture);
            }
        }
        
        internal static string yume_051 {
            get {
                return ResourceManager.GetString("yume_051", resourceCulture);
            }
        }
        
        internal static string yume_052 {
            get {
                return ResourceManager.GetString("yume_052", resourceCulture);
            }
        }
        
        internal static string yume_053 {
            get {
                return ResourceManager.GetString("yume_053", resourceCulture);
            }
        }
        
        internal static string yume_060 {
            get {
                return ResourceManager.GetString("yume_060", resourceCulture);
            }
        }
        
        internal static string yume_070 {
            get {
                return ResourceManager.GetString("yume_070", resourceCulture);
            }
        }
        
        internal static string yume_081 {
            get {
                return ResourceManager.GetString("yume_081", resourceCulture);
            }
        }
        
        internal static string yume_082 {
            get {
                return ResourceManager.GetString("yume_082", resourceCulture);
            }
        }
        
        internal static string yume_083 {
            get {
                return ResourceManager.GetString("yume_083", resourceCulture);
            }
        }
        
        internal static string yume_084 {
            get {
                return ResourceManager.GetString("yume_084", resourceCulture);
            }
        }
        
        internal static string yume_100 {
            get {
                return ResourceManager.GetString("yume_100", resourceCulture);
            }
        }
    }
}
