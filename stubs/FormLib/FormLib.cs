// Stand-in for the FormLib library (FormLib, ContextMenu) that the program calls: written
// from its callers, on Windows Forms.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FormLib
{
    public class FormLib
    {
        private Form form;

        public int alLeft = 0;
        public int alCenter = 1;

        /// <summary>
        /// The program passes itself as the second argument.
        /// </summary>
        public FormLib(Form form, object program)
        {
            this.form = form;
        }

        /// <summary>
        /// The form covers the whole screen, without a border.
        /// </summary>
        public void FullScreen(bool full)
        {
            form.FormBorderStyle = full ? FormBorderStyle.None : FormBorderStyle.Sizable;
            form.WindowState = full ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        /// <summary>
        /// Aligns a label's text: alLeft (0) gives TopLeft (1), alCenter (1) gives TopCenter (2).
        /// </summary>
        public void TextAlignment(Control control, int alignment)
        {
            ((Label)control).TextAlign = (ContentAlignment)(1 << alignment);
        }

        public void SetPasswordTextBox(TextBox textBox)
        {
            textBox.PasswordChar = '*';
        }

        public void AddContextMenu(Control control, System.Windows.Forms.ContextMenu menu)
        {
            control.ContextMenu = menu;
        }
    }

    /// <summary>
    /// A context menu whose items all raise Click, with the chosen item's text in SelectedText.
    /// </summary>
    public class ContextMenu
    {
        public event EventHandler Click;
        public System.Windows.Forms.ContextMenu Value = new System.Windows.Forms.ContextMenu();
        public string SelectedText = "";

        public void AddItem(string text)
        {
            Value.MenuItems.Add(text, new EventHandler(itemClick));
        }

        private void itemClick(object sender, EventArgs e)
        {
            SelectedText = ((MenuItem)sender).Text;
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }
}
