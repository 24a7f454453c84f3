using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

// The code under test keeps process-wide state (settings, crypter, server store): one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ViewFilesUtility.Tests
{
    /// <summary>Answers the modal boxes and dialogs that the code under test opens.</summary>
    internal static class TestUtil
    {
        /// <summary>
        /// Starts a timer that closes every modal form opened after this call with the given
        /// result, until the returned object is disposed. Collects the captions and texts seen.
        /// A file dialog, when a path is given, gets the path typed into its name box and is
        /// accepted.
        /// </summary>
        public static ModalAnswer AnswerModal(DialogResult result, string path = null)
        {
            return new ModalAnswer(result, path);
        }

        internal sealed class ModalAnswer : IDisposable
        {
            private readonly Timer timer = new Timer { Interval = 50 };
            private readonly Form[] before = Application.OpenForms.Cast<Form>().ToArray();

            public string Seen { get; private set; } = "";

            public ModalAnswer(DialogResult result, string path)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !before.Contains(f)).ToList())
                    {
                        var name = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        if (path != null && name != null && form.AcceptButton != null)
                        {
                            name.Text = path;
                            ((Button)form.AcceptButton).PerformClick();
                            continue;
                        }
                        // A message box may draw its text itself; its string fields hold it then.
                        var fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                            .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(form));
                        Seen += form.Text + "|" + string.Join("|", form.Controls.Cast<Control>().Select(c => c.Text).Concat(fields)) + "\n";
                        form.DialogResult = result;
                    }
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
