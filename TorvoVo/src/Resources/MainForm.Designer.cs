namespace TorvoVo.Resources {
    /// <summary>
    ///   Een sterk getypte resourceklasse waarvoor tekenreeksen moeten worden gezocht op taal e.d.
    /// </summary>
    // Deze klasse is automatisch gegenereerd door de klasse StronglyTypedResourceBuilder
    // door gebruik te maken van een hulpprogramma zoals ResGen of Visual Studio.
    // Voeg of verwijder een lid om dit bestand opnieuw te genereren, en voer vervolgens ResGen opnieuw uit
    // met de /str-optie, of herbouw uw VS-project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MainForm() {
        }
        
        /// <summary>
        ///   Retourneert de in deze klasse gebruikte, in de cache opgeslagen instantie van ResourceManager.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.MainForm", typeof(MainForm).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overschrijft de CurrentUICulture-eigenschap van de huidige thread voor alle
        ///   resourcezoekacties die deze sterk getypte resourceklasse gebruiken.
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
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Het bestand ({0}) bestaat niet.
        ///Het bestand is verwijderd of de naam is gewijzigd.
        ///Het bestand wordt uit het voorkeurenlijstje verwijderd..
        /// </summary>
        internal static string FileNotExist {
            get {
                return ResourceManager.GetString("FileNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bericht:.
        /// </summary>
        internal static string L_Message_Text {
            get {
                return ResourceManager.GetString("L_Message_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Zoom:.
        /// </summary>
        internal static string L_Zoom_Text {
            get {
                return ResourceManager.GetString("L_Zoom_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bereken.
        /// </summary>
        internal static string Tsb_Calculate_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Calculate_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Kopieer.
        /// </summary>
        internal static string Tsb_Copy_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Copy_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Knip.
        /// </summary>
        internal static string Tsb_Cut_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Cut_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Help.
        /// </summary>
        internal static string Tsb_Help_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Help_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Nieuw.
        /// </summary>
        internal static string Tsb_New_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_New_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Open.
        /// </summary>
        internal static string Tsb_Open_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Open_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Plak.
        /// </summary>
        internal static string Tsb_Paste_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Paste_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Print.
        /// </summary>
        internal static string Tsb_Print_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Print_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Vragenlijst.
        /// </summary>
        internal static string Tsb_Questionnaire_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Questionnaire_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Toon rapportage.
        /// </summary>
        internal static string Tsb_Rapport_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Rapport_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Toon rekenresultaat.
        /// </summary>
        internal static string Tsb_RekenResultaat_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_RekenResultaat_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bewaar.
        /// </summary>
        internal static string Tsb_Save_ToolTipText {
            get {
                return ResourceManager.GetString("Tsb_Save_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Toon stoffen.
        /// </summary>
        internal static string tsbStoffen_tooltip {
            get {
                return ResourceManager.GetString("tsbStoffen_tooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Eenheidsprocessen (steers):.
        /// </summary>
        internal static string Tsl_DoorstroomUnits_Text {
            get {
                return ResourceManager.GetString("Tsl_DoorstroomUnits_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Eenheidsprocessen (risico's):.
        /// </summary>
        internal static string Tsl_RiskUnits_Text {
            get {
                return ResourceManager.GetString("Tsl_RiskUnits_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Beschikbare waterstelsels:.
        /// </summary>
        internal static string Tsl_WaterSystemen_Text {
            get {
                return ResourceManager.GetString("Tsl_WaterSystemen_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Aan.
        /// </summary>
        internal static string Tsmi_Aan_Text {
            get {
                return ResourceManager.GetString("Tsmi_Aan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Over....
        /// </summary>
        internal static string Tsmi_About_Text {
            get {
                return ResourceManager.GetString("Tsmi_About_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Uitlijnen....
        /// </summary>
        internal static string Tsmi_Align_Text {
            get {
                return ResourceManager.GetString("Tsmi_Align_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bovenzijdes.
        /// </summary>
        internal static string Tsmi_AlignBovenzijde_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignBovenzijde_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Centreer horizontaal.
        /// </summary>
        internal static string Tsmi_AlignHorizontaalCenter_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignHorizontaalCenter_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Linkerzijdes.
        /// </summary>
        internal static string Tsmi_AlignLinkerzijde_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignLinkerzijde_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Uitlijnen....
        /// </summary>
        internal static string Tsmi_AlignMenu_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignMenu_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Onderzijdes.
        /// </summary>
        internal static string Tsmi_AlignOnderzijde_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignOnderzijde_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Rechterzijdes.
        /// </summary>
        internal static string Tsmi_AlignRechterzijde_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignRechterzijde_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Centreer verticaal.
        /// </summary>
        internal static string Tsmi_AlignVerticaalMidden_Text {
            get {
                return ResourceManager.GetString("Tsmi_AlignVerticaalMidden_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Analyse.
        /// </summary>
        internal static string Tsmi_Analyse_Text {
            get {
                return ResourceManager.GetString("Tsmi_Analyse_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op GO&apos;s met kans effect berekenen....
        /// </summary>
        internal static string Tsmi_BerekenRisicos_Text {
            get {
                return ResourceManager.GetString("Tsmi_BerekenRisicos_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op GO&apos;s zonder kans effect berekenen....
        /// </summary>
        internal static string Tsmi_BerekenRisicosWithoutQ_Text {
            get {
                return ResourceManager.GetString("Tsmi_BerekenRisicosWithoutQ_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bestand.
        /// </summary>
        internal static string Tsmi_Bestand_Text {
            get {
                return ResourceManager.GetString("Tsmi_Bestand_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bewaar.
        /// </summary>
        internal static string Tsmi_Bewaar_Text {
            get {
                return ResourceManager.GetString("Tsmi_Bewaar_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bewaar als....
        /// </summary>
        internal static string Tsmi_BewaarAls_Text {
            get {
                return ResourceManager.GetString("Tsmi_BewaarAls_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Sluit alle objecten.
        /// </summary>
        internal static string Tsmi_CollapseNodes_Text {
            get {
                return ResourceManager.GetString("Tsmi_CollapseNodes_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bedrijfsgegevens.
        /// </summary>
        internal static string Tsmi_CompanyData_Text {
            get {
                return ResourceManager.GetString("Tsmi_CompanyData_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Contactgegevens van de vragenlijst invoerder.
        /// </summary>
        internal static string Tsmi_CompanyData_ToolTipText {
            get {
                return ResourceManager.GetString("Tsmi_CompanyData_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Kopieer.
        /// </summary>
        internal static string Tsmi_Copy_Text {
            get {
                return ResourceManager.GetString("Tsmi_Copy_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Knip.
        /// </summary>
        internal static string Tsmi_Cut_Text {
            get {
                return ResourceManager.GetString("Tsmi_Cut_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op DataExplorer.
        /// </summary>
        internal static string Tsmi_DataExplorer_Text {
            get {
                return ResourceManager.GetString("Tsmi_DataExplorer_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Verwijder.
        /// </summary>
        internal static string Tsmi_Delete_Text {
            get {
                return ResourceManager.GetString("Tsmi_Delete_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Disclaimer.
        /// </summary>
        internal static string Tsmi_Disclaimer_Text {
            get {
                return ResourceManager.GetString("Tsmi_Disclaimer_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Reset venster.
        /// </summary>
        internal static string Tsmi_DockAllePanelen_Text {
            get {
                return ResourceManager.GetString("Tsmi_DockAllePanelen_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bewerk.
        /// </summary>
        internal static string Tsmi_Edit_Text {
            get {
                return ResourceManager.GetString("Tsmi_Edit_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Sluit.
        /// </summary>
        internal static string Tsmi_Exit_Text {
            get {
                return ResourceManager.GetString("Tsmi_Exit_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Open alle objecten.
        /// </summary>
        internal static string Tsmi_ExpandNodes_Text {
            get {
                return ResourceManager.GetString("Tsmi_ExpandNodes_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Raster aan.
        /// </summary>
        internal static string Tsmi_GridAan_Text {
            get {
                return ResourceManager.GetString("Tsmi_GridAan_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Groepeer.
        /// </summary>
        internal static string Tsmi_Groepeer_Text {
            get {
                return ResourceManager.GetString("Tsmi_Groepeer_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Help.
        /// </summary>
        internal static string Tsmi_Help_Text {
            get {
                return ResourceManager.GetString("Tsmi_Help_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Help....
        /// </summary>
        internal static string Tsmi_Help1_Text {
            get {
                return ResourceManager.GetString("Tsmi_Help1_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Verwijder huidige laag....
        /// </summary>
        internal static string Tsmi_HuidigeLaagVerwijderen_Text {
            get {
                return ResourceManager.GetString("Tsmi_HuidigeLaagVerwijderen_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Importeer Proteus 2.0 onderdelen....
        /// </summary>
        internal static string Tsmi_ImportProteus2_Text {
            get {
                return ResourceManager.GetString("Tsmi_ImportProteus2_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Achtergrond van plaatje....
        /// </summary>
        internal static string Tsmi_KiesAchtergrond_Text {
            get {
                return ResourceManager.GetString("Tsmi_KiesAchtergrond_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Overzicht lagen....
        /// </summary>
        internal static string Tsmi_LagenOverview_Text {
            get {
                return ResourceManager.GetString("Tsmi_LagenOverview_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Taalkeuze.
        /// </summary>
        internal static string Tsmi_Languagechoice_Text {
            get {
                return ResourceManager.GetString("Tsmi_Languagechoice_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Laag.
        /// </summary>
        internal static string Tsmi_Lay_Text {
            get {
                return ResourceManager.GetString("Tsmi_Lay_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Legenda....
        /// </summary>
        internal static string Tsmi_Legenda_Text {
            get {
                return ResourceManager.GetString("Tsmi_Legenda_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Nieuw.
        /// </summary>
        internal static string Tsmi_NewProject_Text {
            get {
                return ResourceManager.GetString("Tsmi_NewProject_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Nieuwe laag....
        /// </summary>
        internal static string Tsmi_NieuweLaag_Text {
            get {
                return ResourceManager.GetString("Tsmi_NieuweLaag_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Ongroepeer.
        /// </summary>
        internal static string Tsmi_Ongroepeer_Text {
            get {
                return ResourceManager.GetString("Tsmi_Ongroepeer_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Open.
        /// </summary>
        internal static string Tsmi_OpenProject_Text {
            get {
                return ResourceManager.GetString("Tsmi_OpenProject_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Overzicht.
        /// </summary>
        internal static string Tsmi_Overview_Text {
            get {
                return ResourceManager.GetString("Tsmi_Overview_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Overzicht van lagen....
        /// </summary>
        internal static string Tsmi_OverzichtLagen_Text {
            get {
                return ResourceManager.GetString("Tsmi_OverzichtLagen_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Plak.
        /// </summary>
        internal static string Tsmi_Paste_Text {
            get {
                return ResourceManager.GetString("Tsmi_Paste_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Print.
        /// </summary>
        internal static string Tsmi_Print_Text {
            get {
                return ResourceManager.GetString("Tsmi_Print_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Afdrukvoorbeeld.
        /// </summary>
        internal static string Tsmi_PrintPreview_Text {
            get {
                return ResourceManager.GetString("Tsmi_PrintPreview_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Vragenlijst.
        /// </summary>
        internal static string Tsmi_Questionnaire_Text {
            get {
                return ResourceManager.GetString("Tsmi_Questionnaire_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Rapportages.
        /// </summary>
        internal static string Tsmi_Rapportage_Text {
            get {
                return ResourceManager.GetString("Tsmi_Rapportage_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Recente bestanden.
        /// </summary>
        internal static string Tsmi_Recent_Text {
            get {
                return ResourceManager.GetString("Tsmi_Recent_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Her.
        /// </summary>
        internal static string Tsmi_Redo_Text {
            get {
                return ResourceManager.GetString("Tsmi_Redo_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Berekende effecten.
        /// </summary>
        internal static string Tsmi_RekenResultaat_Text {
            get {
                return ResourceManager.GetString("Tsmi_RekenResultaat_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Verwijder achtergrond plaatje.
        /// </summary>
        internal static string Tsmi_RemoveBackground {
            get {
                return ResourceManager.GetString("Tsmi_RemoveBackground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Bewaar als plaatje....
        /// </summary>
        internal static string Tsmi_SaveAsImage_Text {
            get {
                return ResourceManager.GetString("Tsmi_SaveAsImage_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Selecteer alles.
        /// </summary>
        internal static string Tsmi_SelectAll_Text {
            get {
                return ResourceManager.GetString("Tsmi_SelectAll_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Naam weergeven.
        /// </summary>
        internal static string Tsmi_ShowLabel_Text {
            get {
                return ResourceManager.GetString("Tsmi_ShowLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Stoffenbestand....
        /// </summary>
        internal static string Tsmi_Stoffen_Text {
            get {
                return ResourceManager.GetString("Tsmi_Stoffen_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Schakel naam bron of object.
        /// </summary>
        internal static string Tsmi_ToggleName {
            get {
                return ResourceManager.GetString("Tsmi_ToggleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Schakel onvolledige objecten indicatie.
        /// </summary>
        internal static string Tsmi_ToggleOnvolledigeUnitsIndicator_Text {
            get {
                return ResourceManager.GetString("Tsmi_ToggleOnvolledigeUnitsIndicator_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Schakel nieuwe objecten in raster.
        /// </summary>
        internal static string Tsmi_ToggleSnap_Text {
            get {
                return ResourceManager.GetString("Tsmi_ToggleSnap_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Hulpmiddelen.
        /// </summary>
        internal static string Tsmi_Tools_Text {
            get {
                return ResourceManager.GetString("Tsmi_Tools_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Toon achterwaartse pad.
        /// </summary>
        internal static string Tsmi_ToonAchterwaartsPas_Text {
            get {
                return ResourceManager.GetString("Tsmi_ToonAchterwaartsPas_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Toon voorwaartse pad.
        /// </summary>
        internal static string Tsmi_ToonVoorwaartsPad_Text {
            get {
                return ResourceManager.GetString("Tsmi_ToonVoorwaartsPad_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Uit.
        /// </summary>
        internal static string Tsmi_Uit_Text {
            get {
                return ResourceManager.GetString("Tsmi_Uit_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Ongedaan.
        /// </summary>
        internal static string Tsmi_Undo_Text {
            get {
                return ResourceManager.GetString("Tsmi_Undo_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Weergave.
        /// </summary>
        internal static string Tsmi_View_Text {
            get {
                return ResourceManager.GetString("Tsmi_View_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Inzoomen.
        /// </summary>
        internal static string Tsmi_ZoomIn_Text {
            get {
                return ResourceManager.GetString("Tsmi_ZoomIn_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Normale zoom.
        /// </summary>
        internal static string Tsmi_ZoomNormaal_Text {
            get {
                return ResourceManager.GetString("Tsmi_ZoomNormaal_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Passende zoom.
        /// </summary>
        internal static string Tsmi_ZoomPassend_Text {
            get {
                return ResourceManager.GetString("Tsmi_ZoomPassend_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Zoekt een gelokaliseerde tekenreeks die lijkt op Uitzoomen.
        /// </summary>
        internal static string Tsmi_ZoomUit_Text {
            get {
                return ResourceManager.GetString("Tsmi_ZoomUit_Text", resourceCulture);
            }
        }
    }
}
