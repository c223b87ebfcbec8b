/*
 * Shows a window with a multiline text box and two buttons: Load fills the box from a chosen file
 * and Save writes the box's text to a chosen file. Each handler opens a file dialog and acts only
 * on OK, closing its reader or writer in a finally block.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Lab07 {
  class MainForm : Form {
    TextBox textBox;

    public MainForm() {
      // Window properties
      Text = "Lab07";
      Width = 480;
      Height = 320;

      // TextBox + properties
      textBox = new TextBox();
      // A top of 44 starts the box below the buttons, which sit at top 10.
      textBox.Top = 10 + 10 + 24;
      textBox.Left = 10;
      // Leaves a 10 px margin on each side; the Left and Right anchors keep it when resizing.
      textBox.Width = ClientRectangle.Width - 20;
      // Subtracts 20 plus 34, that is the 44 px top offset and a 10 px margin, so the bottom edge
      // sits 10 px inside the client area; the anchors keep that offset when the window is resized.
      textBox.Height = ClientRectangle.Height - 20 - 34;
      textBox.Multiline = true;
      textBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      textBox.Parent = this;

      // Buttons
      Button loadBtn = new Button();
      loadBtn.Top = 10;
      loadBtn.Left = 10;
      loadBtn.Text = "Load";
      loadBtn.Parent = this;
      loadBtn.Click += new EventHandler(loadBtn_Click);

      Button saveBtn = new Button();
      saveBtn.Top = 10;
      // A 90 px offset places Save to the right of Load.
      saveBtn.Left = 10 + 90;
      saveBtn.Text = "Save";
      saveBtn.Parent = this;
      saveBtn.Click += new EventHandler(saveBtn_Click);
    }

    private void loadBtn_Click(Object sender, EventArgs e) {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Title = "Open file";
      dlg.Multiselect = false;
      dlg.Filter = "Text files (*.txt)|*.txt|All Files (*.*)|*.*";
      DialogResult result = dlg.ShowDialog();
      if(result == DialogResult.OK) {
        TextReader file;
        // Opening happens before the try, so a failed open needs no close and its exception leaves
        // the handler.
        file = new StreamReader(dlg.FileName);

        try {
          textBox.Text = file.ReadToEnd();
        } finally {
          // Releases the file even if ReadToEnd throws.
          file.Close();
        }
      }
    }

    private void saveBtn_Click(Object sender, EventArgs e) {
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.Title = "Save file";
      dlg.CheckPathExists = true;
      dlg.Filter = "Text files (*.txt)|*.txt|All Files (*.*)|*.*";
      DialogResult result = dlg.ShowDialog();
      if(result == DialogResult.OK) {
        TextWriter file;
        // Creates or overwrites the file; Close in the finally block flushes the buffered text.
        file = new StreamWriter(dlg.FileName);

        try {
          file.Write(textBox.Text);
        } finally {
          file.Close();
        }
      }
    }
  }
}
