/*
 * Wraps MessageBox.Show in error, warning, information and yes/no dialogs, each with a fixed icon
 * and caption. Each format overload runs string.Format and then calls the overload that takes a
 * ready message, so each kind of dialog is shown from one place. The yes/no variants return true
 * only when the user picks Yes. Every call blocks until the dialog is closed.
 */
using System.Windows.Forms;

namespace TorvoVo.Utils
{
    internal static class CommonDialogs
    {
        /// <summary>
        /// shows a common error dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        public static void ShowErrorDialog(string format, params object[] args)
        {
            // string.Format throws FormatException when a placeholder index has no argument, for
            // example "{1}" with one argument. Literal braces in the text must be doubled as "{{"
            // and "}}".
            ShowErrorDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common error dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        public static void ShowErrorDialog(string message)
        {
            // The error caption comes from the resource strings, so it follows the selected
            // language. The other captions here are fixed English words.
            System.Windows.Forms.MessageBox.Show(message, Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);            
        }
        
        /// <summary>
        /// Only ex.Message is shown, so the stack trace and inner exceptions do not reach the user.
        /// </summary>
        public static void ShowErrorDialog(System.Exception ex)
        {
            ShowErrorDialog(ex.Message);
        }

        /// <summary>
        /// shows a common warning dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        public static void ShowWarningDialog(string format, params object[] args)
        {
            // The same formatting rules apply as for the error overload.
            ShowWarningDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common warning dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        public static void ShowWarningDialog(string message)
        {
            // The caption is fixed to "Warning" and there is only an OK button, so no answer is
            // returned.
            System.Windows.Forms.MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// shows a common info dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        public static void ShowInfoDialog(string format, params object[] args)
        {
            // The formatted text is shown through the plain information overload.
            ShowInfoDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common info dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        public static void ShowInfoDialog(string message)
        {
            // The caption is fixed to "Information" with only an OK button.
            System.Windows.Forms.MessageBox.Show(message, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// shows a common yes/no confirm dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowConfirmDialog(string format, params object[] args)
        {
            // Returns whatever the plain confirm overload returns for the formatted text.
            return ShowConfirmDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common yes/no confirm dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowConfirmDialog(string message)
        {
            // A YesNo box offers only two answers, so comparing with Yes is enough to decide the
            // result.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, "Question",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// shows a common yes/no warning dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowWarningConfirmDialog(string format, params object[] args)
        {
            // The formatted text goes to the plain warning-confirm overload.
            return ShowWarningConfirmDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common yes/no warning dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowWarningConfirmDialog(string message)
        {
            // It works like the confirm dialog but shows a warning icon and caption, for choices
            // the user should think twice about.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, "Warning",
                MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// shows a common yes/no error dialog using a message and parameters
        /// </summary>
        /// <param name="format">the message format</param>
        /// <param name="args">the parameters</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowErrorConfirmDialog(string format, params object[] args)
        {
            // The formatted text goes to the plain error-confirm overload.
            return ShowErrorConfirmDialog(string.Format(format, args));
        }

        /// <summary>
        /// shows a common yes/no error dialog using a message
        /// </summary>
        /// <param name="message">the message</param>
        /// <returns>the dialog result (true = Yes, false = No)</returns>
        public static bool ShowErrorConfirmDialog(string message)
        {
            // It works like the confirm dialog but uses the error icon and a fixed "Error"
            // caption. This differs from ShowErrorDialog, whose caption comes from resources.
            System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(message, "Error", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Error);
            return result == DialogResult.Yes;
        }

    }
}
