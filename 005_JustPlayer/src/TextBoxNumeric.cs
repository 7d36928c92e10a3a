using System.Windows.Controls;
using System.Windows.Input;

namespace JustPlayer
{
    /// <summary>
    /// Keeps a number box to whole numbers: KeyDown lets through digits and the editing keys only, and
    /// TextChanged drops what is not a digit and lowers a number over the maximum to the maximum.
    /// </summary>
    public static class TextBoxNumeric
    {
        public static void textBoxKeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9)) return;
            switch (e.Key)
            {
                case Key.Back:
                case Key.Delete:
                case Key.Tab:
                case Key.Return:
                case Key.Left:
                case Key.Right:
                case Key.Home:
                case Key.End:
                    return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The box is the event's source, so a box inside an editable ComboBox is kept the same way.
        /// </summary>
        public static void textBoxTextChanged(object sender, TextChangedEventArgs e, int maxValue)
        {
            TextBox box = e.OriginalSource as TextBox ?? sender as TextBox;
            if (box == null) return;
            string digits = "";
            foreach (char c in box.Text)
            {
                if (c >= '0' && c <= '9') digits += c;
            }
            long value;
            if (digits.Length > 0 && (!long.TryParse(digits, out value) || value > maxValue))
            {
                digits = maxValue.ToString();
            }
            if (digits != box.Text)
            {
                box.Text = digits;
                box.CaretIndex = digits.Length;
            }
        }
    }

    /// <summary>The number filter of TextBoxNumeric for the editable time ComboBoxes.</summary>
    public static class ComboBoxNumeric
    {
        public static void ComboBoxKeyDown(object sender, KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }
    }
}
