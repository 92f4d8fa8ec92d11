// Stand-in for the MetroFramework UI library, which no package registry reachable here serves:
// the three classes that src/ uses, as plain Windows Forms controls, with only the members that
// Windows Forms lacks (UseSelectable). No Metro styling.
using System.Windows.Forms;

namespace MetroFramework.Forms
{
    public class MetroForm : Form
    {
    }
}

namespace MetroFramework.Controls
{
    public class MetroTextBox : TextBox
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
    }
}
