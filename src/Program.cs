/*
 * Runs the message loop on one MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace Lab07 {
  static class Program {
    [STAThread]
    static void Main() {
      Application.Run(new MainForm());
    }
  }
}
