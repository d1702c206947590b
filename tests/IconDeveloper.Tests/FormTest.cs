using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace IconDeveloper.Tests
{
    /// <summary>What the form tests share: finding a form's parts, pumping messages until a condition holds.</summary>
    static class FormTest
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static void Pump(Func<bool> done, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
                Application.DoEvents();
        }

        /// <summary>The user lets go of a slider; waits (at most 10 s) for the debounce timer to recompute.</summary>
        public static void ReleaseSlider(ImageColorEditor editor)
        {
            typeof(ImageColorEditor).GetMethod("OnColorShiftControlMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { editor, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Pump(() => editor.Dirty, 10000);
        }
    }
}
