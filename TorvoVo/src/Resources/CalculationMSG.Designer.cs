namespace TorvoVo.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CalculationMSG {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CalculationMSG() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.CalculationMSG", typeof(CalculationMSG).Assembly);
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
        
        internal static string DataMissing {
            get {
                return ResourceManager.GetString("DataMissing", resourceCulture);
            }
        }
        
        internal static string EnterCalculationText {
            get {
                return ResourceManager.GetString("EnterCalculationText", resourceCulture);
            }
        }
        
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        internal static string NoNode {
            get {
                return ResourceManager.GetString("NoNode", resourceCulture);
            }
        }
        
        internal static string PathIsLoop {
            get {
                return ResourceManager.GetString("PathIsLoop", resourceCulture);
            }
        }
        
        internal static string ResultInCollecting {
            get {
                return ResourceManager.GetString("ResultInCollecting", resourceCulture);
            }
        }
        
        internal static string TankSurfaceError {
            get {
                return ResourceManager.GetString("TankSurfaceError", resourceCulture);
            }
        }
    }
}
