/*
 * Debug output window: each SetText call appends the text as a new line, prefixed by a running
 * counter that starts at 0.
 */
using System.Windows;

namespace EyeMoTMouse
{
    /// <summary>
    /// A window for printing debug messages
    /// </summary>
    public partial class DebugWindow : Window
    {
        public DebugWindow()
        {
            InitializeComponent();
        }

        public void SetText(string txt)
        {
            TextBox.Text += debugCount.ToString() + ": " + txt + "\n";
            debugCount += 1;
        }

        private int debugCount = 0;
    }
}
