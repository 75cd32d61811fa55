using System.Reflection;
using System.Windows.Forms;

namespace rucksack
{
    /// <summary>
    /// Lets a form turn on double buffering for a control it holds (a list or tree view that
    /// flickers while its rows are refreshed). Control.DoubleBuffered is protected, so it is set
    /// through reflection.
    /// </summary>
    public static class ControlExtensions
    {
        public static void DoubleBuffered(this Control control, bool enable)
        {
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            property.SetValue(control, enable, null);
        }
    }
}
