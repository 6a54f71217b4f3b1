/*
 * Checks that the error dialog shows an exception's message, the time, nested inner exceptions and
 * parsed stack frames, toggles its details pane, and copies text and a screenshot to the
 * clipboard. Private controls are reached through reflection by field name, so renaming a control
 * in FormErrorMessage breaks this test.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LorleTec.Updater.Interaction;
using Xunit;

namespace LorleTec.Updater.Tests
{
    public class FormErrorMessageTests
    {
        /// <summary>
        /// Exception with a fixed stack trace in Italian format, so the split of each frame into
        /// location and the number after ":riga" can be checked without a real trace.
        /// </summary>
        private class WindowsStackException : Exception
        {
            public WindowsStackException(string message, Exception inner)
                : base(message, inner)
            {
            }

            public override string StackTrace
            {
                get { return "   in A.B() in C:\\x.cs:riga 42\r\n   in C.D()"; }
            }
        }

        /// <summary>
        /// Reads a private instance field by name; an unknown name makes GetField return null, so
        /// the call throws NullReferenceException.
        /// </summary>
        private static T Field<T>(FormErrorMessage form, string name)
        {
            return (T)typeof(FormErrorMessage).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void ShowsMessageNestedExceptionsAndStackFrames()
        {
            Exception error = new WindowsStackException("fuori", new InvalidOperationException("mezzo", new ArgumentException("dentro")));
            using (FormErrorMessage form = new FormErrorMessage(error))
            {
                Assert.Equal("fuori", Field<Label>(form, "labelErrorMessage").Text);
                Assert.StartsWith("Ore: ", Field<Label>(form, "labelErrorTime").Text);
                string details = Field<TextBox>(form, "textBoxDetails").Text;
                // Nesting shows as indentation: each deeper inner exception adds two spaces before
                // the "...Tipo" marker, five spaces then seven.
                Assert.Contains("     ...Tipo: System.InvalidOperationException", details);
                Assert.Contains("       ...Tipo: System.ArgumentException", details);
                Assert.Contains("        \\.Messaggio: dentro", details);

                ListView stack = Field<ListView>(form, "listViewStackTrace");
                // The first frame splits into location and "42", while a frame without ":riga"
                // keeps its whole text and gets an empty second column.
                Assert.Equal(2, stack.Items.Count);
                Assert.Equal("A.B() in C:\\x.cs", stack.Items[0].Text);
                Assert.Equal("42", stack.Items[0].SubItems[1].Text);
                Assert.Equal("C.D()", stack.Items[1].Text);
                Assert.Equal("", stack.Items[1].SubItems[1].Text);

                SplitContainer split = Field<SplitContainer>(form, "splitContainerError");
                // Details start collapsed and open when the check box is ticked.
                Assert.True(split.Panel2Collapsed);
                Field<CheckBox>(form, "checkBoxDetails").Checked = true;
                Assert.False(split.Panel2Collapsed);

                // PerformClick raises Click only when the button can be selected, which needs the
                // form to be shown.
                form.Show();
                Field<Button>(form, "buttonClipboardCopy").PerformClick();
                Assert.Contains("Stack trace:", Clipboard.GetText());
                Field<Button>(form, "buttonGetScreenShot").PerformClick();
                Assert.True(Clipboard.ContainsImage());
            }
        }
    }
}
