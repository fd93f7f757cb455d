namespace TorvoVo.Resources
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LanguageChoice
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LanguageChoice()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.LanguageChoice", typeof(LanguageChoice).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string Btn_Cancle_Text
        {
            get
            {
                return ResourceManager.GetString("Btn_Cancle_Text", resourceCulture);
            }
        }

        internal static string Btn_OK_Text
        {
            get
            {
                return ResourceManager.GetString("Btn_OK_Text", resourceCulture);
            }
        }

        internal static string Cb_IsShow_Text
        {
            get
            {
                return ResourceManager.GetString("Cb_IsShow_Text", resourceCulture);
            }
        }

        internal static string Gb_Language_Text
        {
            get
            {
                return ResourceManager.GetString("Gb_Language_Text", resourceCulture);
            }
        }

        internal static string LanguageChoice_Text
        {
            get
            {
                return ResourceManager.GetString("LanguageChoice_Text", resourceCulture);
            }
        }

        internal static string Rb_Dutch_Text
        {
            get
            {
                return ResourceManager.GetString("Rb_Dutch_Text", resourceCulture);
            }
        }

        internal static string Rb_English_Text
        {
            get
            {
                return ResourceManager.GetString("Rb_English_Text", resourceCulture);
            }
        }
    }
}
