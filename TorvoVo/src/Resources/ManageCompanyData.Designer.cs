namespace TorvoVo.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ManageCompanyData {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ManageCompanyData() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.ManageCompanyData", typeof(ManageCompanyData).Assembly);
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
        
        internal static string Btn_Cancle_Text {
            get {
                return ResourceManager.GetString("Btn_Cancle_Text", resourceCulture);
            }
        }
        
        internal static string Btn_OK_Text {
            get {
                return ResourceManager.GetString("Btn_OK_Text", resourceCulture);
            }
        }
        
        internal static string Tb_CenterX_Text {
            get {
                return ResourceManager.GetString("Tb_CenterX_Text", resourceCulture);
            }
        }
        
        internal static string Tb_CenterY_Text {
            get {
                return ResourceManager.GetString("Tb_CenterY_Text", resourceCulture);
            }
        }
        
        internal static string Tb_City_Text {
            get {
                return ResourceManager.GetString("Tb_City_Text", resourceCulture);
            }
        }
        
        internal static string Tb_CompanyName_Text {
            get {
                return ResourceManager.GetString("Tb_CompanyName_Text", resourceCulture);
            }
        }
        
        internal static string Tb_ContactPerson_Text {
            get {
                return ResourceManager.GetString("Tb_ContactPerson_Text", resourceCulture);
            }
        }
        
        internal static string Tb_Description_Text {
            get {
                return ResourceManager.GetString("Tb_Description_Text", resourceCulture);
            }
        }
        
        internal static string Tb_Email_Text {
            get {
                return ResourceManager.GetString("Tb_Email_Text", resourceCulture);
            }
        }
        
        internal static string Tb_ExecutedBy_Text {
            get {
                return ResourceManager.GetString("Tb_ExecutedBy_Text", resourceCulture);
            }
        }
        
        internal static string Tb_OfCompany_Text {
            get {
                return ResourceManager.GetString("Tb_OfCompany_Text", resourceCulture);
            }
        }
        
        internal static string Tb_Phone_Text {
            get {
                return ResourceManager.GetString("Tb_Phone_Text", resourceCulture);
            }
        }
        
        internal static string Tb_PostalAddress_Text {
            get {
                return ResourceManager.GetString("Tb_PostalAddress_Text", resourceCulture);
            }
        }
        
        internal static string Tb_PostalCode_Text {
            get {
                return ResourceManager.GetString("Tb_PostalCode_Text", resourceCulture);
            }
        }
        
        internal static string Tb_SurfaceCompany_Text {
            get {
                return ResourceManager.GetString("Tb_SurfaceCompany_Text", resourceCulture);
            }
        }
    }
}
