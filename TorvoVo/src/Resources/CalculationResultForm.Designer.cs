namespace TorvoVo.Resources {
    /// <summary>
    ///   Een sterk getypeerde resourceklasse, voor het opzoeken van gelokaliseerde tekenreeksen enz.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door de klasse StronglyTypedResourceBuilder
    // met behulp van een hulpprogramma zoals ResGen of Visual Studio.
    // Als u een lid wilt toevoegen of verwijderen, bewerkt u het .ResX-bestand
    // en vervolgens opnieuw ResGen met de optie /str uitvoeren,
    // of kunt u het VS-project opnieuw bouwen.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CalculationResultForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CalculationResultForm() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.CalculationResultForm", typeof(CalculationResultForm).Assembly);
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
  
        internal static string Title_Actief_slib_beïnvloeding {
            get {
                return ResourceManager.GetString("Title_Actief_slib_beïnvloeding", resourceCulture);
            }
        }

        internal static string Title_Afstroomroute {
            get {
                return ResourceManager.GetString("Title_Afstroomroute", resourceCulture);
            }
        }

        internal static string Title_Bluswater {
            get {
                return ResourceManager.GetString("Title_Bluswater", resourceCulture);
            }
        }

        internal static string Title_Frequentie {
            get {
                return ResourceManager.GetString("Title_Frequentie", resourceCulture);
            }
        }

        internal static string Title_Installatie {
            get {
                return ResourceManager.GetString("Title_Installatie", resourceCulture);
            }
        }

        internal static string Title_Kwalificatie {
            get {
                return ResourceManager.GetString("Title_Kwalificatie", resourceCulture);
            }
        }

        internal static string Title_LC50_gewogen {
            get {
                return ResourceManager.GetString("Title_LC50_gewogen", resourceCulture);
            }
        }

        internal static string Title_Massa_uitstroom {
            get {
                return ResourceManager.GetString("Title_Massa_uitstroom", resourceCulture);
            }
        }

        internal static string Title_MSI {
            get {
                return ResourceManager.GetString("Title_MSI", resourceCulture);
            }
        }

        internal static string Title_MSI_nfactored {
            get {
                return ResourceManager.GetString("Title_MSI_nfactored", resourceCulture);
            }
        }

        internal static string Title_Nitrificatie_remming {
            get {
                return ResourceManager.GetString("Title_Nitrificatie_remming", resourceCulture);
            }
        }

        internal static string Title_Oever_contaminatie {
            get {
                return ResourceManager.GetString("Title_Oever_contaminatie", resourceCulture);
            }
        }

        internal static string Title_Opmerking {
            get {
                return ResourceManager.GetString("Title_Opmerking", resourceCulture);
            }
        }

        internal static string Title_Overbelasting {
            get {
                return ResourceManager.GetString("Title_Overbelasting", resourceCulture);
            }
        }

        internal static string Title_Scenario {
            get {
                return ResourceManager.GetString("Title_Scenario", resourceCulture);
            }
        }

        internal static string Title_Sid {
            get {
                return ResourceManager.GetString("Title_Sid", resourceCulture);
            }
        }

        internal static string Title_Stof {
            get {
                return ResourceManager.GetString("Title_Stof", resourceCulture);
            }
        }

        internal static string Title_Uitstroom_tijd {
            get {
                return ResourceManager.GetString("Title_Uitstroom_tijd", resourceCulture);
            }
        }

        internal static string Title_Unit {
            get {
                return ResourceManager.GetString("Title_Unit", resourceCulture);
            }
        }

        internal static string Title_Volume_contaminatie {
            get {
                return ResourceManager.GetString("Title_Volume_contaminatie", resourceCulture);
            }
        }

        internal static string Title_Weegfactor {
            get {
                return ResourceManager.GetString("Title_Weegfactor", resourceCulture);
            }
        }

        internal static string Tsmi_Columns_Text {
            get {
                return ResourceManager.GetString("Tsmi_Columns_Text", resourceCulture);
            }
        }

        internal static string Tsmi_ExportLog_Text {
            get {
                return ResourceManager.GetString("Tsmi_ExportLog_Text", resourceCulture);
            }
        }
    }
}
