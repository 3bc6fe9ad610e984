using System.Windows.Forms;
using Xunit;

namespace Zentelix.WindowsApplication
{
    public class TextBoxToValueTest
    {
        /// <summary>
        /// 変換し、表示されたメッセージボックスを閉じてその見出しを返す
        /// </summary>
        private static string Caption(System.Func<bool> convert, bool expected)
        {
            string caption = null;
            // Windows Forms timer ticks are handled by a message loop. A tick can only arrive
            // while convert shows a form that pumps messages. If convert opens nothing, caption
            // stays null.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // Closes just the first open form each tick and records its title.
                    foreach (Form form in Application.OpenForms)
                    {
                        caption = form.Text;
                        form.Close();
                        return;
                    }
                };
                timer.Start();
                // Runs after convert returns, which happens once the opened form has been closed.
                Assert.Equal(expected, convert());
            }
            return caption;
        }

        [Fact]
        public void ConvertsValidText()
        {
            var tBox = new TextBox { Text = "42" };
            int i = 0;
            Assert.Null(Caption(() => tBox.ToInt(out i), true));
            Assert.Equal(42, i);
            Assert.Null(Caption(() => tBox.ToInt(out i, x => x == 42), true));
            tBox.Text = "1.5";
            Assert.Null(Caption(() => tBox.ToFloat(out float f) && f == 1.5f, true));
            tBox.Text = "2.25";
            Assert.Null(Caption(() => tBox.ToDouble(out double d) && d == 2.25, true));
        }

        [Fact]
        public void BadTextShowsErrorAndSelectsAll()
        {
            var tBox = new TextBox { Text = "12a" };
            System.Func<bool>[] converts =
            {
                () => tBox.ToInt(out int i),
                () => tBox.ToFloat(out float f),
                () => tBox.ToDouble(out double d),
            };
            foreach (var convert in converts)
            {
                // Clears the selection so the assertions below show that the conversion selected
                // the text.
                tBox.Select(0, 0);
                Assert.Equal("入力エラー!", Caption(convert, false));
                Assert.Equal(0, tBox.SelectionStart);
                // 3 is the length of "12a", so the whole text is selected.
                Assert.Equal(3, tBox.SelectionLength);
            }
        }

        [Fact]
        public void FailedConditionShowsErrorAndKeepsValue()
        {
            var tBox = new TextBox { Text = "-3" };
            // The `|| i != -3` part yields false only if the conversion fails and the out value is
            // still -3. That shows the parsed value is kept even when the condition rejects it.
            Assert.Equal("入力エラー!", Caption(() => tBox.ToInt(out int i, x => x >= 0) || i != -3, false));
            Assert.Equal("入力エラー!", Caption(() => tBox.ToFloat(out float f, x => x >= 0) || f != -3, false));
            Assert.Equal("入力エラー!", Caption(() => tBox.ToDouble(out double d, x => x >= 0) || d != -3, false));
        }
    }
}
