/*
 * Builds a window with a text box, a label and three buttons. Each button runs one text box
 * conversion and writes the result into the label when the conversion succeeds. Main starts the
 * form.
 */
using System.Windows.Forms;

namespace Zentelix.WindowsApplication
{
    /// <summary>
    /// TextBoxToValueの使用例。TextBoxの入力値を変換してLabelに表示する
    /// </summary>
    public class ExampleForm : Form
    {
        private readonly TextBox textBox = new TextBox { Left = 10, Top = 10 };
        private readonly Label label = new Label { Left = 10, Top = 40 };

        public ExampleForm()
        {
            Text = "TextBoxToValue使用例";
            Controls.Add(textBox);
            Controls.Add(label);
            // The int button also passes a condition that rejects negatives and its own message.
            // On failure the lambda returns null.
            AddButton("int", 10, () => textBox.ToInt(out int x, v => v >= 0, "0以上の整数を入力してください。") ? x.ToString() : null);
            AddButton("float", 90, () => textBox.ToFloat(out float x) ? x.ToString() : null);
            AddButton("double", 170, () => textBox.ToDouble(out double x) ? x.ToString() : null);
        }

        /// <summary>
        /// 押すと変換し、エラーでなければ値をLabelに表示するボタンを加える
        /// </summary>
        private void AddButton(string text, int left, System.Func<string> convert)
        {
            var button = new Button { Text = text, Left = left, Top = 70 };
            // Null means the conversion failed, so the label keeps its previous text.
            button.Click += (s, e) => label.Text = convert() ?? label.Text;
            Controls.Add(button);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [System.STAThread]
        private static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
