/*
 * Drives a real MainForm in xunit facts: Run shows it and acts from its Shown event, and Click
 * presses a form button while a timer fills in and answers the dialog that button opens. Values
 * are captured into locals and asserted after the loop ends.
 */
using System;
using System.IO;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Lab07 {
  public class MainFormTests {
    // Shows a real MainForm, acts on it once it is on screen, then closes it.
    static void Run(Action<MainForm, TextBox> act) {
      MainForm form = new MainForm();
      // Takes the first TextBox on the form; closing after act ends Application.Run so the
      // assertions can run.
      form.Shown += (s, e) => { act(form, Find<TextBox>(form, t => true)); form.Close(); };
      Application.Run(form);
    }

    static T Find<T>(Control parent, Func<T, bool> match) where T : Control {
      return parent.Controls.OfType<T>().First(match);
    }

    // Clicks the form's button, types path into the file dialog it opens and clicks answer there.
    static void Click(MainForm form, string button, string path, string answer) {
      Timer timer = new Timer();
      timer.Tick += (s, e) => {
        // The newest open form is the dialog once it appears; until then each tick returns and
        // waits.
        Form dlg = Application.OpenForms[Application.OpenForms.Count - 1];
        if(dlg == form) return;
        timer.Stop();
        // Puts path into the first editable combo box of the dialog.
        Find<ComboBox>(dlg, c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
        Find<Button>(dlg, b => b.Text == answer).PerformClick();
      };
      timer.Start();
      // If the button opens a modal dialog, PerformClick returns only after it closes, so the
      // timer's ticks do the typing and answering.
      Find<Button>(form, b => b.Text == button).PerformClick();
      timer.Dispose();
    }

    [Fact]
    public void TextBoxFollowsTheWindowSize() {
      Size grown = Size.Empty;
      Run((form, box) => {
        Size before = box.Size;
        form.Size += new Size(100, 60);
        // Subtracting sizes leaves only the growth, so (100, 60) means both edges followed the
        // window.
        grown = box.Size - before;
      });
      Assert.Equal(new Size(100, 60), grown);
    }

    [Fact]
    public void LoadFillsTheBoxAndCancelKeepsIt() {
      string path = Path.GetTempFileName();
      File.WriteAllText(path, "first line\nsecond line\n");
      string loaded = null, kept = null;
      Run((form, box) => {
        Click(form, "Load", path, "Open");
        loaded = box.Text;
        box.Text = "edited";
        Click(form, "Load", path, "Cancel");
        kept = box.Text;
      });
      Assert.Equal("first line\nsecond line\n", loaded);
      Assert.Equal("edited", kept);
    }

    [Fact]
    public void SaveWritesTheBoxText() {
      string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
      Run((form, box) => {
        box.Text = "one\ntwo\n";
        Click(form, "Save", path, "Save");
      });
      Assert.Equal("one\ntwo\n", File.ReadAllText(path));
    }
  }
}
