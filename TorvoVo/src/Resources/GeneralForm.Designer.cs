namespace TorvoVo.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GeneralForm {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GeneralForm() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoVo.Resources.GeneralForm", typeof(GeneralForm).Assembly);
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
        
        internal static string GraphDoc_Name {
            get {
                return ResourceManager.GetString("GraphDoc_Name", resourceCulture);
            }
        }
        
        internal static string Info_Open {
            get {
                return ResourceManager.GetString("Info_Open", resourceCulture);
            }
        }
        
        internal static string Info_Save_Title {
            get {
                return ResourceManager.GetString("Info_Save_Title", resourceCulture);
            }
        }
        
        internal static string Menu_AccepteerInvoer {
            get {
                return ResourceManager.GetString("Menu_AccepteerInvoer", resourceCulture);
            }
        }
        
        internal static string Menu_Dialoog {
            get {
                return ResourceManager.GetString("Menu_Dialoog", resourceCulture);
            }
        }
        
        internal static string Menu_Opheffen {
            get {
                return ResourceManager.GetString("Menu_Opheffen", resourceCulture);
            }
        }
        
        internal static string MSG_CompatibilityIssue {
            get {
                return ResourceManager.GetString("MSG_CompatibilityIssue", resourceCulture);
            }
        }
        
        internal static string MSG_Error {
            get {
                return ResourceManager.GetString("MSG_Error", resourceCulture);
            }
        }
        
        internal static string MSG_InfoCaption {
            get {
                return ResourceManager.GetString("MSG_InfoCaption", resourceCulture);
            }
        }
        
        internal static string MSG_InvalidInput {
            get {
                return ResourceManager.GetString("MSG_InvalidInput", resourceCulture);
            }
        }
        
        internal static string MSG_ProductionUnitsAreCorrected {
            get {
                return ResourceManager.GetString("MSG_ProductionUnitsAreCorrected", resourceCulture);
            }
        }
        
        internal static string Node_BatchReactor {
            get {
                return ResourceManager.GetString("Node_BatchReactor", resourceCulture);
            }
        }
        
        internal static string Node_BulkStorage {
            get {
                return ResourceManager.GetString("Node_BulkStorage", resourceCulture);
            }
        }
        
        internal static string Node_BWZI_ToolTip {
            get {
                return ResourceManager.GetString("Node_BWZI_ToolTip", resourceCulture);
            }
        }
        
        internal static string Node_Continuousreactor {
            get {
                return ResourceManager.GetString("Node_Continuousreactor", resourceCulture);
            }
        }
        
        internal static string Node_Ditch {
            get {
                return ResourceManager.GetString("Node_Ditch", resourceCulture);
            }
        }
        
        internal static string Node_Estuary {
            get {
                return ResourceManager.GetString("Node_Estuary", resourceCulture);
            }
        }
        
        internal static string Node_Fillingunit {
            get {
                return ResourceManager.GetString("Node_Fillingunit", resourceCulture);
            }
        }
        
        internal static string Node_Lake {
            get {
                return ResourceManager.GetString("Node_Lake", resourceCulture);
            }
        }
        
        internal static string Node_ParcelStorage {
            get {
                return ResourceManager.GetString("Node_ParcelStorage", resourceCulture);
            }
        }
        
        internal static string Node_ProductionUnit {
            get {
                return ResourceManager.GetString("Node_ProductionUnit", resourceCulture);
            }
        }
        
        internal static string Node_PSplitter {
            get {
                return ResourceManager.GetString("Node_PSplitter", resourceCulture);
            }
        }
        
        internal static string Node_PumpWell {
            get {
                return ResourceManager.GetString("Node_PumpWell", resourceCulture);
            }
        }
        
        internal static string Node_QSplitter {
            get {
                return ResourceManager.GetString("Node_QSplitter", resourceCulture);
            }
        }
        
        internal static string Node_SewagePlant {
            get {
                return ResourceManager.GetString("Node_SewagePlant", resourceCulture);
            }
        }
        
        internal static string Node_SewageSystem {
            get {
                return ResourceManager.GetString("Node_SewageSystem", resourceCulture);
            }
        }
        
        internal static string Node_Skimmer {
            get {
                return ResourceManager.GetString("Node_Skimmer", resourceCulture);
            }
        }
        
        internal static string Node_StagnantWater {
            get {
                return ResourceManager.GetString("Node_StagnantWater", resourceCulture);
            }
        }
        
        internal static string Node_StandardWell {
            get {
                return ResourceManager.GetString("Node_StandardWell", resourceCulture);
            }
        }
        
        internal static string Node_StorageSection {
            get {
                return ResourceManager.GetString("Node_StorageSection", resourceCulture);
            }
        }
        
        internal static string Node_StorageTank {
            get {
                return ResourceManager.GetString("Node_StorageTank", resourceCulture);
            }
        }
        
        internal static string Node_TooltipFor {
            get {
                return ResourceManager.GetString("Node_TooltipFor", resourceCulture);
            }
        }
        
        internal static string Node_TransferRoad {
            get {
                return ResourceManager.GetString("Node_TransferRoad", resourceCulture);
            }
        }
        
        internal static string Node_TransferShipBulkcargo {
            get {
                return ResourceManager.GetString("Node_TransferShipBulkcargo", resourceCulture);
            }
        }
        
        internal static string Node_TransferShipParcelcargo {
            get {
                return ResourceManager.GetString("Node_TransferShipParcelcargo", resourceCulture);
            }
        }
        
        internal static string Node_TransferTrain {
            get {
                return ResourceManager.GetString("Node_TransferTrain", resourceCulture);
            }
        }
        
        internal static string Node_UserDefined {
            get {
                return ResourceManager.GetString("Node_UserDefined", resourceCulture);
            }
        }
        
        internal static string Port_Buffer {
            get {
                return ResourceManager.GetString("Port_Buffer", resourceCulture);
            }
        }
        
        internal static string Port_Flow_Through {
            get {
                return ResourceManager.GetString("Port_Flow_Through", resourceCulture);
            }
        }
        
        internal static string Port_Overflow {
            get {
                return ResourceManager.GetString("Port_Overflow", resourceCulture);
            }
        }
        
        internal static string Status_Change_Link {
            get {
                return ResourceManager.GetString("Status_Change_Link", resourceCulture);
            }
        }
        
        internal static string Status_Insert_Link {
            get {
                return ResourceManager.GetString("Status_Insert_Link", resourceCulture);
            }
        }
        
        internal static string Status_Remove_Link {
            get {
                return ResourceManager.GetString("Status_Remove_Link", resourceCulture);
            }
        }
        
        internal static string Txt_Insert_Comment {
            get {
                return ResourceManager.GetString("Txt_Insert_Comment", resourceCulture);
            }
        }
        
        internal static string Txt_Insert_Movable_Port_Node {
            get {
                return ResourceManager.GetString("Txt_Insert_Movable_Port_Node", resourceCulture);
            }
        }
        
        internal static string Wrn_Alignment_Failure {
            get {
                return ResourceManager.GetString("Wrn_Alignment_Failure", resourceCulture);
            }
        }
        
        internal static string Wrn_Delete_Group {
            get {
                return ResourceManager.GetString("Wrn_Delete_Group", resourceCulture);
            }
        }
        
        internal static string Wrn_Delete_Group_Title {
            get {
                return ResourceManager.GetString("Wrn_Delete_Group_Title", resourceCulture);
            }
        }
        
        internal static string Wrn_Insert_Movable_Port_Node {
            get {
                return ResourceManager.GetString("Wrn_Insert_Movable_Port_Node", resourceCulture);
            }
        }
        
        internal static string Wrn_Mix_Layers {
            get {
                return ResourceManager.GetString("Wrn_Mix_Layers", resourceCulture);
            }
        }
        
        internal static string Wrn_Remove_Layer {
            get {
                return ResourceManager.GetString("Wrn_Remove_Layer", resourceCulture);
            }
        }
        
        internal static string Wrn_Remove_Layer_Title {
            get {
                return ResourceManager.GetString("Wrn_Remove_Layer_Title", resourceCulture);
            }
        }
        
        internal static string Wrn_Save_Graph {
            get {
                return ResourceManager.GetString("Wrn_Save_Graph", resourceCulture);
            }
        }
        
        internal static string Wrn_Select_Layer {
            get {
                return ResourceManager.GetString("Wrn_Select_Layer", resourceCulture);
            }
        }
        
        internal static string Wrn_Select_Node {
            get {
                return ResourceManager.GetString("Wrn_Select_Node", resourceCulture);
            }
        }
        
        internal static string Wrn_Show_Longest_Path {
            get {
                return ResourceManager.GetString("Wrn_Show_Longest_Path", resourceCulture);
            }
        }
        
        internal static string Wrn_Show_Path {
            get {
                return ResourceManager.GetString("Wrn_Show_Path", resourceCulture);
            }
        }
        
        internal static string Wrn_Size_Failure {
            get {
                return ResourceManager.GetString("Wrn_Size_Failure", resourceCulture);
            }
        }
    }
}
