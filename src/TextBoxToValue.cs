/*
 * Extension methods parse a TextBox's text into int, float or double and can also check the parsed
 * value against a caller-supplied predicate. When parsing fails or the predicate returns false,
 * ErrorMessage shows a message box, moves focus to the box, selects its text and returns false.
 * The out value keeps the parsed number even when only the predicate rejected it.
 */
namespace Zentelix.WindowsApplication
{
    /// -------------------------------------------------------------------------
    /// <summary>
    /// TextBoxで入力された文字列(Text)を様々な型に変換するする
    /// 静的クラス
    /// 西暦2020年 6月 9日 午後 9:06 Ver<para/>
    /// </summary>
    public static class TextBoxToValue
    {
        /// <summary>
        /// TextBoxの入力値をInt32(整数型)に変換。エラーならfalseを返す。<para/>
        /// xは以下の式で求める。 aTextBox.Text -> int.TryParse -> x<para/>
        /// Text値が整数でない場合はエラー<para/>
        /// text(文字列) -> Int32(int)へ変換する。<para/>
        /// </summary>
        /// <param name="tBox">TextBoxコントロール実体</param>
        /// <param name="x">ref xを返す</param>
        /// <param name="Condition">条件郡なければstr無視</param>
        /// <param name="str">条件式じゃないならメセージ</param>
        /// <returns></returns>
        public static bool ToInt(
            this System.Windows.Forms.TextBox tBox,
            out int x, System.Func<int, bool> Condition = null, string str = "")
        {
            // Parsing uses the current culture; on failure x is set to 0.
            if (!int.TryParse(tBox.Text, out x))
            {
                // No msg is passed, so the default invalid-string message is shown.
                return ErrorMessage(tBox);
            }
            //条件付なら条件付き判定を行う
            else if (Condition != null && Condition(x) == false)
            {
                // str is passed as given, so the default message is used only for parse failures.
                return ErrorMessage(tBox, str);
            }
            else
            {
                // Reached only when parsing succeeded and the predicate, if any, accepted x.
                return true;
            }
        }
        public static bool ToFloat(
            this System.Windows.Forms.TextBox tBox,
            out float x, System.Func<float, bool> Condition = null, string str = "")
        {
            // Default float number styles allow exponents, so "1e3" gives 1000.
            if (!float.TryParse(tBox.Text, out x))
            {
                return ErrorMessage(tBox);
            }
            //条件付なら条件付き判定を行う
            else if (Condition != null && Condition(x) == false)
            {
                return ErrorMessage(tBox, str);
            }
            else
            {
                return true;
            }
        }
        public static bool ToDouble(
            this System.Windows.Forms.TextBox tBox,
            out double x, System.Func<double, bool> Condition = null, string str = "")
        {
            // Same flow as ToInt, parsing to double instead.
            if (!double.TryParse(tBox.Text, out x))
            {
                return ErrorMessage(tBox);
            }
            //条件付なら条件付き判定を行う
            else if (Condition != null && Condition(x) == false)
            {
                return ErrorMessage(tBox, str);
            }
            else
            {
                return true;
            }
        }
        /// <param name="aTextBox">エラー対象のTextBoxコントロール</param>
        /// <param name="msg">出力するメッセージ文字</param>
        /// <returns></returns>
        private static bool ErrorMessage(System.Windows.Forms.TextBox aTextBox, string msg = "不正な文字列です。")
        {
            // TextBoxコントロール用文字列直接使用版
            System.Windows.Forms.MessageBox.Show(msg, "入力エラー!");
            // Focus returns to the bad TextBox so the user can correct it at once.
            aTextBox.Select();
            // Highlighting all the text lets the next keystroke replace it.
            aTextBox.SelectAll();
            // Always false, so callers can return this as their own result.
            return false;

        }
    }
}
