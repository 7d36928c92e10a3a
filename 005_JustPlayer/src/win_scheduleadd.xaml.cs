/*
 * Adds a scheduled play entry, made of a time of day from three combo boxes and a file name from a
 * list. On OK it rejects a time already in the app-wide ScheduleItems collection. Otherwise it
 * appends a MediasInfo, reorders the collection by start time and rebinds the main window's
 * schedule list to it. The hour, minute and second inputs are filtered by shared numeric helpers
 * and clamped to 23, 59 and 59 when they lose focus. Cancel only hides the window, and mouse
 * presses drag it.
 */
namespace JustPlayer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using System.Windows.Media.Effects;

    public partial class Win_ScheduleAdd : Window
    {
        public Win_ScheduleAdd()
        {
            this.InitializeComponent();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Collapsing hides the dialog without closing it, so the window object and its
            // controls' contents remain for the next time it is shown.
            this.Visibility = Visibility.Collapsed;
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // 移动对话框
            this.DragMove();
        }

        private void text_h_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }

        private void text_h_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 23 is the largest hour, the same cap the hour combo box applies when it loses focus.
            TextBoxNumeric.textBoxTextChanged(sender, e, 23);
        }

        private void text_m_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }

        private void text_m_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 59 is the cap for minutes here, and for seconds below.
            TextBoxNumeric.textBoxTextChanged(sender, e, 59);
        }

        private void text_s_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }

        private void text_s_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBoxNumeric.textBoxTextChanged(sender, e, 59);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Existing entries are matched against this text exactly as the combo boxes hold it.
            string provider = comb_Hour.Text + ":" + comb_Minute.Text + ":" + comb_Second.Text;
            int count = ((App)System.Windows.Application.Current).ScheduleItems.Count;

            // 是否已经存在相同的注入
            for (int i = 0; i < count; i++)
            {
                if (((App)System.Windows.Application.Current).ScheduleItems[i].Provider == provider)
                {
                    // A duplicate is rejected before the file selection is checked, so the failure
                    // label appears even when no file is selected.
                    lb_AddFailedInfo.Visibility = Visibility.Visible;
                    lb_AddSucessInfo.Visibility = Visibility.Collapsed;
                    return;
                }
            }

            // END

            if (listbox_ListNames.SelectedItem == null)
            {
                // With no file chosen, the handler returns without changing either label.
                return;
            }

            // 添加新注入到key-value和并对其进行排序
            string strFileName = listbox_ListNames.SelectedItem.ToString();
            // An empty name adds nothing, yet the collection is still sorted and the success label
            // is still shown.
            if(strFileName.Length > 0)
            {
                MediasInfo mediasInfo = new MediasInfo();
                mediasInfo.Provider = provider;
                mediasInfo.FileName = strFileName;
                ((App)System.Windows.Application.Current).ScheduleItems.Add(mediasInfo);
            }
            // The new entry was appended at the end, and Sort moves it into its time slot in
            // place.
            Sort();
            // END

            App.wm.playSchedule1.lv_Schedule.DataContext = ((App)System.Windows.Application.Current).ScheduleItems;

            lb_AddFailedInfo.Visibility = Visibility.Collapsed;
            lb_AddSucessInfo.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Sorts ScheduleItems ascending by start time using adjacent swaps. Whenever a pair is out
        /// of order it is moved and the scan restarts from the first pair, and the method returns
        /// on reaching the last index. Example: 10:0:0, 8:0:0, 9:0:0 becomes 8,10,9 and then
        /// 8,9,10. Equal times are never swapped, so their order is kept. Empty and one-item lists
        /// return at once.
        /// </summary>
        private void Sort()
        {
            ObservableCollection<MediasInfo> objc_Schedul = ((App)System.Windows.Application.Current).ScheduleItems;
            int count = objc_Schedul.Count;
            MediasInfo[] arr_Schedul = new MediasInfo[count];

            for (int i = 0; i < count; i++)
            {
                if (i + 1 == count)
                {
                    return;
                }

                // The array only holds copies of the two Provider values being compared and is not
                // read after the loop.
                arr_Schedul[i] = new MediasInfo();
                arr_Schedul[i + 1] = new MediasInfo();

                arr_Schedul[i].Provider = objc_Schedul[i].Provider;
                arr_Schedul[i + 1].Provider = objc_Schedul[i + 1].Provider;

                // The Provider start times are compared as times, so "10:0:0" comes after "8:0:0".
                int temp = TimeNode.ParseTime(arr_Schedul[i].Provider) - TimeNode.ParseTime(arr_Schedul[i + 1].Provider);

                // A positive difference means the earlier item starts later;
                // ObservableCollection.Move swaps it forward and notifies bound views of each
                // swap.
                if (temp > 0)
                {
                    ((App)System.Windows.Application.Current).ScheduleItems.Move(i, i + 1);
                    // The loop's increment turns -1 into 0, so the scan restarts from the first
                    // pair after every swap.
                    i = -1;
                }
            }
        }

        private void btn_Cancel_MouseEnter(object sender, MouseEventArgs e)
        {
            // Hovering over Cancel gives it a red outer glow, and the MouseLeave handler removes
            // it.
            OuterGlowBitmapEffect bitmapEffect = new OuterGlowBitmapEffect();
            bitmapEffect.GlowColor = (Color)ColorConverter.ConvertFromString("Red");
            btn_Cancel.BitmapEffect = bitmapEffect;
        }

        private void btn_Cancel_MouseLeave(object sender, MouseEventArgs e)
        {
            btn_Cancel.BitmapEffect = null;
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBoxNumeric.ComboBoxKeyDown(sender, e);
        }

        private void ComboBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            int compareValue = 23;
            // Text of 1 to 7 characters is parsed and clamped, while empty or longer text is
            // replaced by the cap, 23.
            if (comb_Hour.Text.Length > 0 && comb_Hour.Text.Length < 8)
            {
                ComboBoxLostFocus(comb_Hour, comb_Hour.Text, compareValue);
            }
            else
            {
                comb_Hour.Text = compareValue.ToString();
            }
        }

        private void comb_Minute_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBoxNumeric.ComboBoxKeyDown(sender, e);
        }

        private void comb_Minute_LostFocus(object sender, RoutedEventArgs e)
        {
            int compareValue = 59;
            // Same rule as the hour box, with a cap of 59.
            if (comb_Minute.Text.Length > 0 && comb_Minute.Text.Length < 8)
            {
                ComboBoxLostFocus(comb_Minute, comb_Minute.Text, compareValue);
            }
            else
            {
                comb_Minute.Text = compareValue.ToString();
            }
        }

        private void comb_Second_KeyDown(object sender, KeyEventArgs e)
        {
            ComboBoxNumeric.ComboBoxKeyDown(sender, e);
        }

        private void comb_Second_LostFocus(object sender, RoutedEventArgs e)
        {
            int compareValue = 59;
            if (comb_Second.Text.Length > 0 && comb_Second.Text.Length < 8)
            {
                ComboBoxLostFocus(comb_Second, comb_Second.Text, compareValue);
            }
            else
            {
                comb_Second.Text = compareValue.ToString();
            }
        }

        /// <summary>
        /// Parses the text and replaces it with compareValue only when it is larger, so "75" for
        /// minutes becomes "59". Values at or below the cap, negatives included, stay as typed.
        /// Text that fails to parse throws, and the catch leaves it unchanged.
        /// </summary>
        private void ComboBoxLostFocus(ComboBox comboBox, string textValue, int compareValue)
        {
            try
            {
                if (int.Parse(textValue) > compareValue)
                {
                    comboBox.Text = compareValue.ToString();
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
