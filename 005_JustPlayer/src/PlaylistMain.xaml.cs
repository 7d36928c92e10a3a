/*
 * Code-behind for a playlist control. Clicks on the transition presenter step the list selection
 * forward or back with wraparound. The speed box is limited to numbers up to 600. The effect and
 * duration combo boxes write their choice into each selected media item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Windows.Interop;

namespace JustPlayer
{
    public partial class PlaylistMain : UserControl
    {
        public PlaylistMain()
        {
            InitializeComponent();

            // dataContext を null に設定して WPF にプロパティ値を探させます
            this.DataContext = null;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void TransitionPresenter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (lv_List.Items.Count == 0) return;
            // Wraps past the end: with 3 items and selection 2, (2+1)%3 gives 0; with nothing
            // selected (-1) it gives 0.
            lv_List.SelectedIndex = (lv_List.SelectedIndex + 1) % lv_List.Items.Count;

        }

        private void TransitionPresenter_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (lv_List.Items.Count == 0) return;

            // Adding Count before subtracting keeps the value non-negative: from 0 with 3 items,
            // (0+3-1)%3 gives 2.
            lv_List.SelectedIndex = (lv_List.SelectedIndex + lv_List.Items.Count - 1) % lv_List.Items.Count;
        }

        private void text_Speed_TextChanged(object sender, TextChangedEventArgs e)
        {
            // 単純に数値だけ
            TextBoxNumeric.textBoxTextChanged(sender, e, 600 /* 600 秒 = 10 分以内 */);

        }

        private void text_Speed_KeyDown(object sender, KeyEventArgs e)
        {
            TextBoxNumeric.textBoxKeyDown(sender, e);
        }

        private void comb_Effect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any exception, such as no combo item being selected, is swallowed, and items after
            // the failing one stay unchanged.
            try
            {
                if (lv_List.SelectedItems.Count > 0)
                {
                    foreach (MediasInfo item in lv_List.SelectedItems)
                    {
                        // Video items keep their entry effect; only the other file types take the
                        // chosen effect.
                        if (item.FileType.ToString().ToLower() != "video")
                        {
                            item.EnterEffect = (comb_Effect.SelectedItem as ComboBoxItem).Content.ToString();
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        private void comb_Duration_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (lv_List.SelectedItems.Count > 0)
                {
                    foreach (MediasInfo item in lv_List.SelectedItems)
                    {
                        // The duration is parsed from the combo item's text; text that is not an
                        // integer throws and ends the loop through the catch.
                        item.Duration = int.Parse((comb_Duration.SelectedItem as ComboBoxItem).Content.ToString());
                    }
                }

            }
            catch (Exception) { }
        }
    }
}
