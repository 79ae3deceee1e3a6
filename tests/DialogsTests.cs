/*
 * Runs three Windows Forms dialogs through their button handlers and checks what they leave
 * behind. It covers the minimize dialog's shut-down and cancel paths, adding and editing an IM
 * contact against an existing grid, and stepping through the rows of a communication log. The
 * grids are built in code with only the columns the dialogs read, and data not shown as text is
 * put in cell Tags. Where a dialog shows a message box, the test checks the exact text.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Management;
using Xunit;

namespace Flexcrypt.Tests
{
    public class DialogsTests
    {
        [Fact]
        public void MinimizeWindowTellsShutDownFromCancelAndKeepsTheDontAskBox()
        {
            var w = new MinimizeWindow(TestFolders.Language);
            var result = Ui.ShowDialog(w, f => { w.checkBoxDontShowAgain.Checked = true; Ui.Click(f, "buttonShutDown"); });
            Assert.Equal(DialogResult.OK, result);
            // Shut down closes with OK and sets the public shutdown flag. The tick set in the
            // don't-ask box before the click survives.
            Assert.True(w.shutdown);
            Assert.True(w.checkBoxDontShowAgain.Checked);

            var c = new MinimizeWindow(TestFolders.Language);
            Assert.Equal(DialogResult.Cancel, Ui.ShowDialog(c, f => Ui.Click(f, "buttonCancel")));
            Assert.False(c.shutdown);
        }

        /// <summary>
        /// Builds a four-column grid with one contact. The visible cells hold display text, while
        /// the Tags carry the identifier, a value for the when-choice and the real password behind
        /// "****".
        /// </summary>
        static DataGridView ImGrid()
        {
            var grid = new DataGridView { AllowUserToAddRows = false };
            for (int i = 0; i < 4; i++)
                grid.Columns.Add("c" + i, "c" + i);
            int r = grid.Rows.Add("Alice", "ICQ", "On", "****");
            grid.Rows[r].Cells[0].Tag = "alice@icq";
            grid.Rows[r].Cells[2].Tag = 1;
            grid.Rows[r].Cells[3].Tag = "secret";
            return grid;
        }

        [Fact]
        public void AddIMResolverWindowRefusesADuplicateIdAndADifferentRetype()
        {
            var grid = ImGrid();
            var w = new AddIMResolverWindow(false, grid, TestFolders.Language);
            w.textBoxIMIdentifier.Text = "ALICE@icq";
            w.textBoxIMNickname.Text = "Al";
            w.textBoxPassword.Text = w.textBoxRetypePassword.Text = "pw";
            var shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(w, "buttonOk_Click"));
            // The typed id differs from the stored "alice@icq" only in case, so the duplicate
            // check ignores case. The message quotes the id as typed and ends with a newline.
            Assert.Equal("The contact 'ALICE@icq' is already in the list.\n", Assert.Single(shown));
            // DialogResult stays None, so the dialog remains open for correction.
            Assert.Equal(DialogResult.None, w.DialogResult);

            w.textBoxIMIdentifier.Text = "bob@icq";
            w.textBoxRetypePassword.Text = "other";
            shown = Ui.AnswerMessageBoxes(DialogResult.OK, () => Ui.Call(w, "buttonOk_Click"));
            Assert.Equal("The passwords do not match.", Assert.Single(shown));
            // A mismatch also clears the retype box.
            Assert.Equal("", w.textBoxRetypePassword.Text);

            w.textBoxRetypePassword.Text = "pw";
            Ui.Call(w, "buttonOk_Click");
            Assert.Equal(DialogResult.OK, w.DialogResult);

            // In edit mode the fields come from the row's Tags rather than its visible text. OK is
            // accepted although the grid already holds this id, so the edited row does not count
            // as its own duplicate.
            var edit = new AddIMResolverWindow(true, grid.Rows[0], grid, TestFolders.Language);
            Assert.Equal("alice@icq", edit.textBoxIMIdentifier.Text);
            Assert.Equal("secret", edit.textBoxRetypePassword.Text);
            // A Tag of 1 in the third cell is expected to select the first entry of comboBoxWhen.
            Assert.Equal(0, edit.comboBoxWhen.SelectedIndex);
            Ui.Call(edit, "buttonOk_Click");
            Assert.Equal(DialogResult.OK, edit.DialogResult);
        }

        [Fact]
        public void CommLogEntryWindowStepsUpAndDownAndWraps()
        {
            var grid = new DataGridViewX { AllowUserToAddRows = false };
            for (int i = 0; i < 7; i++)
                grid.Columns.Add("c" + i, "c" + i);
            for (int i = 0; i < 3; i++)
                grid.Rows.Add("Info", "date" + i, "from" + i, "to" + i, "text" + i, "POP3", "in");
            // The window starts on row 0 of three rows. The log name box joins the sixth and
            // seventh columns as "POP3 (in)".
            var w = new CommLogEntryWindow(grid, 0, TestFolders.Language);
            TextBox sender = Ui.Field<TextBox>(w, "textBoxSender");
            Assert.Equal("from0", sender.Text);
            Assert.Equal("POP3 (in)", Ui.Field<TextBox>(w, "textBoxLogName").Text);
            // Up from the first row wraps to the last one (row 2), Down from the last wraps back
            // to row 0, and Down from there moves on to row 1.
            Ui.Call(w, "buttonXUp_Click");
            Assert.Equal("from2", sender.Text);
            Ui.Call(w, "buttonXDown_Click");
            Assert.Equal("from0", sender.Text);
            Ui.Call(w, "buttonXDown_Click");
            Assert.Equal("from1", sender.Text);
        }
    }
}
