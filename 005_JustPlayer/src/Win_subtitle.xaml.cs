/*
 * Builds a subtitle image from styled text in a WPF window and saves it to the media library. The
 * constructor suggests an unused file name, fills the font list and darkens the preview box, and
 * the style handlers restyle that preview box as the user edits. On save, the name is validated
 * and SavePhoto renders the text into a bitmap, writing the same image to a Subtitle folder and a
 * SubtitleThumb folder. The rendered width is kept in subtitleLength so the success message can
 * report it. The new entry is then added to the application's MediasInfos collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;
using System.Globalization;
using GLColorSelector;

namespace JustPlayer
{
    /// <summary>
    /// Win_Subtitle.xaml 的交互逻辑
    /// </summary>
    public partial class Win_Subtitle : Window
    {
        public Win_Subtitle()
        {
            InitializeComponent();

            // The name suggestion runs before the font list is filled and reads the static
            // mediasDBRoot, which is set before the first instance is built.
            SubtitleNameInit();
            InitFontList();
            // Only the preview box gets this background; SavePhoto never draws a background, so
            // the saved bitmap's untouched pixels stay transparent.
            this.text_Input.Background = Brushes.Black;
           
        }

        //init face of font
        private void InitFontList()
        {
            // Each installed family adds one entry in enumeration order, so duplicates appear only
            // if the system reports them.
            ICollection<FontFamily> fontList = Fonts.SystemFontFamilies;
            string fontName = "";
            foreach (System.Windows.Media.FontFamily item in fontList)
            {
                // By default the entry is the family's Source name; a matching Source below swaps
                // in a Chinese display name, and that displayed text is what SavePhoto later
                // passes to the FontFamily constructor.
                fontName = item.Source;
                if (item.Source == "STCaiyun")
                {
                    fontName="华文彩云";
                }
                if (item.Source == "STFangsong")
                {
                    fontName = "华文仿宋";
                }
                if (item.Source == "STKaiti")
                {
                    fontName = "华文楷体";
                }
                if (item.Source == "STLiti")
                {
                    fontName = "华文隶书";
                }
                if (item.Source == "STXihei")
                {
                    fontName = "华文细黑";
                }
                if (item.Source == "STXingkai")
                {
                    fontName = "华文行楷";
                }
                if (item.Source == "STXinwei")
                {
                    fontName = "华文新魏";
                }
                if (item.Source == "STZhongsong")
                {
                    fontName = "华文中宋";
                }
                if (item.Source == "STSong")
                {
                    fontName = "华文宋体";
                }
                if (item.Source == "STHupo")
                {
                    fontName = "华文琥珀";
                }
                if (item.Source == "SimHei")
                {
                    fontName = "黑体";
                }
                comb_FontFamily.Items.Add(fontName);
            }
        }
        #region Font style

        //init subtitle filename
        int subtitleN = 0;
        /// <summary>
        /// Width in pixels of the last rendered subtitle, written by SavePhoto and read by the save
        /// message; it stays 0 until the first save.
        /// </summary>
        int subtitleLength = 0;
        private void SubtitleNameInit()
        {
            string name = "NewSubtitle";
            if (App.wm.comb_LanguageType.SelectedIndex == 0)
            {
                name = "新建字幕";
            }
            // The counter starts at subtitleN, so a second call on the same window starts where
            // the last one stopped.
            string fileName = name + subtitleN.ToString();

            DirectoryInfo dinfo1 = new DirectoryInfo(mediasDBRoot);
            FileInfo[] files = dinfo1.GetFiles();

            // Setting i to -1 restarts the scan from the first file after each collision, so the
            // counter settles on a name no file uses, e.g. with NewSubtitle0.png and
            // NewSubtitle1.png present, the result is NewSubtitle2. Only names ending in ".png" in
            // mediasDBRoot are checked.
            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].Name == fileName + ".png")
                {
                    subtitleN++;
                    fileName = name + subtitleN.ToString();
                    i = -1;
                }
            }
            textName.Text = fileName;
        }

        //bold
        private void fontBold_Checked(object sender, RoutedEventArgs e)
        {
            // These handlers only restyle the preview; SavePhoto reads the fontBold and fontItalic
            // check boxes directly when it builds the typeface.
            this.text_Input.FontWeight = FontWeights.Bold;
        }

        private void fontBold_Unchecked(object sender, RoutedEventArgs e)
        {
            this.text_Input.FontWeight = FontWeights.Normal;
        }

        //italic
        private void fontItalic_Checked(object sender, RoutedEventArgs e)
        {
            this.text_Input.FontStyle = FontStyles.Italic;
        }

        private void fontItalic_Unchecked(object sender, RoutedEventArgs e)
        {
            this.text_Input.FontStyle = FontStyles.Normal;
        }
        //under line
        private void comb_FontLine_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string selectItem = comb_FontLine.SelectionBoxItem.ToString();
            string selectedItem = comb_FontLine.SelectedItem.ToString();
            // Each newly selected item is cast to ComboBoxItem and matched on its Content text;
            // the match is exact and case-sensitive, and any other text clears the decorations.
            foreach (ComboBoxItem item in e.AddedItems)
            {
                string str = item.Content.ToString();
                switch (str)
                {
                    case("Underline"):
                        text_Input.TextDecorations = TextDecorations.Underline;
                        break;
                    case ("Baseline"):
                        text_Input.TextDecorations = TextDecorations.Baseline;
                        break;
                    case ("OverLine"):
                        text_Input.TextDecorations = TextDecorations.OverLine;
                        break;
                    case ("Strikethrough"):
                        text_Input.TextDecorations = TextDecorations.Strikethrough;
                        break;
                    default:
                        text_Input.TextDecorations = null;
                        break;
                }
                
            }
        }
        /// <summary>
        /// The three panel buttons each show one of border_Font, border_Color and border_BackColor
        /// and hide the other two, so exactly one panel is visible after any click.
        /// </summary>
        private void btn_FontSet_Click(object sender, RoutedEventArgs e)
        {
            border_Font.Visibility = Visibility.Visible;
            border_Color.Visibility = Visibility.Hidden;
            border_BackColor.Visibility = Visibility.Hidden;
        }

        private void btn_FontColor_Click(object sender, RoutedEventArgs e)
        {
            border_Font.Visibility = Visibility.Hidden;
            border_Color.Visibility = Visibility.Visible;
            border_BackColor.Visibility = Visibility.Hidden;
        }

        private void btn_Save_Click(object sender, RoutedEventArgs e)
        {
            
            // The emptiness test uses the trimmed name, but the untrimmed text is what goes into
            // the file paths below, so leading or trailing spaces stay in the file name.
            if (textName.Text.Trim().Length > 0)
            {
                if (!IsSpecialCharacters(textName.Text))
                {
                    string subtitlePath = MediaGallery.mediasDBRoot + "\\Subtitle";                    
                    string pngPath = MediaGallery.mediasDBRoot + "\\SubtitleThumb";
                    // The same base name goes to both folders; an existing file with that name is
                    // overwritten.
                    SavePhoto(subtitlePath + "\\" + textName.Text + ".png",pngPath+ "\\" + textName.Text + ".png");
                
                    Win_MessageBox win1 = new Win_MessageBox();
                    if(App.wm.comb_LanguageType.SelectedIndex==0)
                    {
                        win1.lb_Title.Content = "字幕保存";
                        // subtitleLength was just set by SavePhoto, so the message reports the
                        // width of the bitmap that was saved.
                        win1.text_Message.Text = "保存成功，长度为：" + subtitleLength.ToString();
                    }
                    else
                    {
                        win1.lb_Title.Content = "Subtitle Save";
                        win1.text_Message.Text = "success, the length is "+subtitleLength. ToString();
                    }
                    win1.btn_Cancel.Visibility = Visibility.Hidden;
                    win1.btn_NO.Visibility = Visibility.Hidden;
                    win1.lb_Warning.Visibility = Visibility.Hidden;
                    // ShowDialog blocks until the message box closes, so the media entry below is
                    // added only after the user dismisses it.
                    win1.ShowDialog();

                    //将保存后的媒体加入到MediasInfos中方便LeftV刷新
                    MediasInfo mInfo = new MediasInfo();
                    mInfo.FileName = textName.Text + ".png";
                    mInfo.FileSourcePath = MediaGallery.mediasDBRoot + "\\Subtitle";               
                    mInfo.FileThumbnailPath = MediaGallery.mediasDBRoot + "\\SubtitleThumb";
                    mInfo.FileType = "Subtitle";
                    ((App)App.Current).MediasInfos.Add(mInfo);
                }
                else
                {
                    Win_MessageBox win1 = new Win_MessageBox();
                    if (App.wm.comb_LanguageType.SelectedIndex == 0)
                    {
                        win1.lb_Title.Content = "警告";
                        win1.text_Message.Text = "文件名中不能包含“/\\:*?\"<>|”";
                    }
                    else
                    {
                        win1.lb_Title.Content = "Warning";
                        win1.text_Message.Text = "file name doesn't contain one of following character:\"/\\:*?\"<>|\"";
                    }
                    
                    win1.btn_Cancel.Visibility = Visibility.Hidden;
                    win1.btn_NO.Visibility = Visibility.Hidden;
                    win1.ShowDialog();
                }
            }
            else
            {
                Win_MessageBox win1 = new Win_MessageBox();
                if (App.wm.comb_LanguageType.SelectedIndex == 0)
                {
                    win1.lb_Title.Content = "字幕保存";
                    win1.text_Message.Text = "请输入文件名";
                }
                else
                {
                    win1.lb_Title.Content = "Subtitle Save";
                    win1.text_Message.Text = "input name";
                }
                win1.btn_Cancel.Visibility = Visibility.Hidden;
                win1.btn_NO.Visibility = Visibility.Hidden;
                win1.ShowDialog();
            }
        }

        //新建文件名称中不能包含以下特殊字符： \ / : * ? " < > |
        private bool IsSpecialCharacters(string str)
        {
            // Returns true if any of the nine reserved characters appears anywhere in the name, so
            // a name like "a:b" is rejected.
            if (str.Contains("/") || str.Contains("\\") || str.Contains(":") || str.Contains("*") || str.Contains("?") || str.Contains("\"") || str.Contains("<") || str.Contains(">") || str.Contains("|"))
            {
                return true;
            }
            return false;
        }
        protected void SavePhoto(string fileName, string pngFileName)
        {
            DrawingVisual drawingVisual = new DrawingVisual();

            DrawingContext drawingContext = drawingVisual.RenderOpen();

            drawingVisual.Opacity = 1.0;
            // The culture is fixed to en-us whatever the UI language; font size comes from
            // Int32.Parse of the combo text, which throws FormatException for input such as "12.5"
            // or an empty box.
            FormattedText formattedText = new FormattedText(text_Input.Text,
            CultureInfo.GetCultureInfo("en-us"),
           System.Windows.FlowDirection.LeftToRight,
           new Typeface(new FontFamily(comb_FontFamily.Text), fontItalic.IsChecked.Value ? FontStyles.Italic : FontStyles.Normal, fontBold.IsChecked.Value ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal),
            Int32.Parse(comb_FontSize.Text), text_Input.Foreground);
            // The decorations chosen in comb_FontLine are copied from the preview box so the
            // bitmap matches what the user sees.
            formattedText.SetTextDecorations(text_Input.TextDecorations);            

            //通过文字高度设置img框体高度       
            int textHeight = (int)formattedText.Height + 1;
            int textWidth = (int)formattedText.Width + 1;
            subtitleLength = textWidth;

            drawingContext.DrawText(formattedText, new Point(0, 0));
            // The drawing context must be closed before Render, because the visual's content is
            // committed only on Close.
            drawingContext.Close();
            // At 96 DPI one device-independent unit maps to one pixel, so the bitmap's pixel size
            // equals the measured text size.
            RenderTargetBitmap bmp = new RenderTargetBitmap(textWidth, textHeight, 96d, 96d, PixelFormats.Pbgra32);
            bmp.Render(drawingVisual);

            //添加并保存png
            if (combBox_SubtitleType.SelectedIndex == 0)
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                encoder.Save(file);
                file.Close();

                // A second encoder is built for the copy, because a WPF bitmap encoder's Save can
                // be called only once.
                PngBitmapEncoder encoder_cope = new PngBitmapEncoder();
                encoder_cope.Frames.Add(BitmapFrame.Create(bmp));
                FileStream file_cope = new FileStream(pngFileName, FileMode.Create, FileAccess.ReadWrite);
                encoder_cope.Save(file_cope);
                file_cope.Close();
            }
            else
            {
                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                encoder.Save(file);
                file.Close();

                JpegBitmapEncoder encoder_cope = new JpegBitmapEncoder();
                encoder_cope.Frames.Add(BitmapFrame.Create(bmp));
                FileStream file_cope = new FileStream(pngFileName, FileMode.Create, FileAccess.ReadWrite);
                encoder_cope.Save(file_cope);
                file_cope.Close();
            }

        }
        /// <summary>
        /// Static, so every Win_Subtitle instance scans the same folder; the initializer runs
        /// before the first instance constructor calls SubtitleNameInit.
        /// </summary>
        public static string mediasDBRoot = App.mediaSubtitleThumbnail;
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove moves the window while the left button is held, and this handler calls it
            // only on a left-button press.
            this.DragMove();
        }

        private void btn_BackColor_Click(object sender, RoutedEventArgs e)
        {
            // Shows the background-colour panel and hides the font and text-colour panels.
            border_Font.Visibility = Visibility.Hidden;
            border_Color.Visibility = Visibility.Hidden;
            border_BackColor.Visibility = Visibility.Visible;
        }
        #endregion
    }
}
