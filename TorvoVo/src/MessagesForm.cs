/*
 * Modal confirmation dialog: a message, a title and a row of buttons. The buttons follow
 * MessageBoxButtons (OK and Cancel when none are given), and ShowDialog returns the DialogResult
 * of the button clicked. Closing the window by its title bar gives Cancel. Button captions come
 * from the GeneralForm resources, keyed by the button's name (Btn_Yes, Btn_No, ...).
 */
using System.Windows.Forms;

namespace TorvoVo
{
    public partial class MessagesForm : Form
    {
        /// <summary>
        /// Results of the buttons, indexed by MessageBoxButtons.
        /// </summary>
        private static readonly DialogResult[][] ButtonResults =
        {
            new[] { DialogResult.OK },
            new[] { DialogResult.OK, DialogResult.Cancel },
            new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore },
            new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
            new[] { DialogResult.Yes, DialogResult.No },
            new[] { DialogResult.Retry, DialogResult.Cancel },
        };

        public MessagesForm(string message, string title)
            : this(message, title, MessageBoxButtons.OKCancel)
        {
        }

        public MessagesForm(string message, string title, MessageBoxButtons buttons)
        {
            InitializeComponent();
            L_Message.Text = message;
            Text = title;
            // Added right to left, so the first button ends up leftmost and is the default.
            DialogResult[] results = ButtonResults[(int)buttons];
            for (int i = results.Length - 1; i >= 0; i--)
            {
                DialogResult result = results[i];
                Button button = new Button();
                button.Name = "Btn_" + result;
                button.Text = Resources.GeneralForm.ResourceManager.GetString(button.Name);
                button.DialogResult = result;
                Flp_Buttons.Controls.Add(button);
                AcceptButton = button;
                if (result == DialogResult.Cancel)
                    CancelButton = button;
            }
        }
    }
}
