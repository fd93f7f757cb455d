/*
 * Shared application constants: configuration key names, the image folder under the startup path,
 * and the message box caption.
 */
using System.Windows.Forms;

namespace TorvoVo.Utility {
    public class ConstantHelper {
        public static string AppKey_ShowLanguageChoice = "ShowLanguageChoice";
        public static string AppKey_LanguageParameter = "LanguageParameter";
        public static string ImagePath = Application.StartupPath + "\\Resources\\img\\";
        public static string MessageBoxCaption = "Proteus 3";
    }
}
