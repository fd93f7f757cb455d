/*
 * Holds a fixed dialog caption and the image folder under the startup path. The folder path ends
 * in a backslash, so file names can be appended directly.
 */
using System.Windows.Forms;

namespace TorvoVo.Utils
{
    public static class ConstantHelper
    {
        public const string MessageBoxCaption = "Proteus 5";

        public static readonly string ImagePath = Application.StartupPath + "\\Resources\\img\\";
    }
}
