/*
 * Offers a fixed list of named WPF colours to pick from and exposes the pick both as its name and
 * as a brush. The constructor loads the XAML layout, then Init fills a list of colour names and
 * makes it the control's DataContext for the markup's bindings. When the list box selection
 * changes, the handler copies the chosen name into ReturnStr, which raises PropertyChanged so
 * bound consumers see it. CurrentColor turns the name held at that moment into a brush on each
 * read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GLColorSelector
{
    /// <summary>
    /// Lógica de interacción para ColorSelector.xaml
    /// </summary>
    public partial class ColorSelector : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised only by the ReturnStr setter, with the property name "ReturnStr"; it stays null
        /// until something subscribes, such as a WPF binding.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Backing store for ReturnStr and the input of CurrentColor; it starts as "White", a name
        /// also in the list, so CurrentColor yields a white brush before the user picks anything.
        /// </summary>
        private string returnStr = "White";
        public ColorSelector()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the elements declared in XAML already exist when
            // the DataContext they inherit is set.
            Init();

        }

        private void Init()
        {
            // Each entry is passed unchanged to BrushConverter once selected, so every name here
            // must be one it can parse; a misspelt entry would only fail when read through
            // CurrentColor.
            List<string> colorList = new List<string>();

            colorList.Add("AliceBlue");
            colorList.Add("AntiqueWhite");
            colorList.Add("Aqua");
            colorList.Add("Aquamarine");
            colorList.Add("Azure");
            colorList.Add("Beige");
            colorList.Add("Bisque");
            colorList.Add("Black");
            colorList.Add("BlanchedAlmond");
            colorList.Add("Blue");
            colorList.Add("BlueViolet");
            colorList.Add("Brown");
            colorList.Add("BurlyWood");
            colorList.Add("CadetBlue");
            colorList.Add("Chartreuse");
            colorList.Add("Chocolate");
            colorList.Add("Coral");
            colorList.Add("CornflowerBlue");
            colorList.Add("Cornsilk");
            colorList.Add("Crimson");
            colorList.Add("Cyan");
            colorList.Add("DarkBlue");
            colorList.Add("DarkCyan");
            colorList.Add("DarkGoldenrod");
            colorList.Add("DarkGray");
            colorList.Add("DarkGreen");
            colorList.Add("DarkKhaki");
            colorList.Add("DarkMagenta");
            colorList.Add("DarkOliveGreen");
            colorList.Add("DarkOrange");
            colorList.Add("DarkOrchid");
            colorList.Add("DarkRed");
            colorList.Add("DarkSalmon");
            colorList.Add("DarkSeaGreen");
            colorList.Add("DarkSlateBlue");
            colorList.Add("DarkSlateGray");
            colorList.Add("DarkTurquoise");
            colorList.Add("DarkViolet");
            colorList.Add("DeepPink");
            colorList.Add("DeepSkyBlue");
            colorList.Add("DimGray");
            colorList.Add("DodgerBlue");
            colorList.Add("Firebrick");
            colorList.Add("FloralWhite");
            colorList.Add("ForestGreen");
            colorList.Add("Fuchsia");
            colorList.Add("Gainsboro");
            colorList.Add("GhostWhite");
            colorList.Add("Gold");
            colorList.Add("Goldenrod");
            colorList.Add("Gray");
            colorList.Add("Green");
            colorList.Add("GreenYellow");
            colorList.Add("Honeydew");
            colorList.Add("HotPink");
            colorList.Add("IndianRed");
            colorList.Add("Indigo");
            colorList.Add("Ivory");
            colorList.Add("Khaki");
            colorList.Add("Lavender");
            colorList.Add("LavenderBlush");
            colorList.Add("LawnGreen");
            colorList.Add("LemonChiffon");
            colorList.Add("LightBlue");
            colorList.Add("LightCoral");
            colorList.Add("LightCyan");
            colorList.Add("LightGoldenrodYellow");
            colorList.Add("LightGray");
            colorList.Add("LightGreen");
            colorList.Add("LightPink");
            colorList.Add("LightSalmon");
            colorList.Add("LightSeaGreen");
            colorList.Add("LightSkyBlue");
            colorList.Add("LightSlateGray");
            colorList.Add("LightSteelBlue");
            colorList.Add("LightYellow");
            colorList.Add("Lime");
            colorList.Add("LimeGreen");
            colorList.Add("Linen");
            colorList.Add("Magenta");
            colorList.Add("Maroon");
            colorList.Add("MediumAquamarine");
            colorList.Add("MediumBlue");
            colorList.Add("MediumOrchid");
            colorList.Add("MediumPurple");
            colorList.Add("MediumSeaGreen");
            colorList.Add("MediumSlateBlue");
            colorList.Add("MediumSpringGreen");
            colorList.Add("MediumTurquoise");
            colorList.Add("MediumVioletRed");
            colorList.Add("MidnightBlue");
            colorList.Add("MintCream");
            colorList.Add("MistyRose");
            colorList.Add("Moccasin");
            colorList.Add("NavajoWhite");
            colorList.Add("Navy");
            colorList.Add("OldLace");
            colorList.Add("Olive");
            colorList.Add("OliveDrab");
            colorList.Add("Orange");
            colorList.Add("OrangeRed");
            colorList.Add("Orchid");
            colorList.Add("PaleGoldenrod");
            colorList.Add("PaleGreen");
            colorList.Add("PaleTurquoise");
            colorList.Add("PaleVioletRed");
            colorList.Add("PapayaWhip");
            colorList.Add("PeachPuff");
            colorList.Add("Peru");
            colorList.Add("Pink");
            colorList.Add("Plum");
            colorList.Add("PowderBlue");
            colorList.Add("Purple");
            colorList.Add("Red");
            colorList.Add("RosyBrown");
            colorList.Add("RoyalBlue");
            colorList.Add("SaddleBrown");
            colorList.Add("Salmon");
            colorList.Add("SandyBrown");
            colorList.Add("SeaGreen");
            colorList.Add("SeaShell");
            colorList.Add("Sienna");
            colorList.Add("Silver");
            colorList.Add("SkyBlue");
            colorList.Add("SlateBlue");
            colorList.Add("SlateGray");
            colorList.Add("SpringGreen");
            colorList.Add("SteelBlue");
            colorList.Add("Thistle");
            colorList.Add("Tomato");
            // Transparent converts to a brush with zero alpha, so anything painted with it shows
            // nothing.
            colorList.Add("Transparent");
            colorList.Add("Turquoise");
            colorList.Add("Violet");
            colorList.Add("Wheat");
            colorList.Add("White");
            colorList.Add("WhiteSmoke");
            colorList.Add("Yellow");
            colorList.Add("YellowGreen");

            // DataContext is inherited by child elements, so bindings inside this control resolve
            // against the list of names, and a DataContext set by the parent no longer reaches
            // them.
            this.DataContext = colorList;
        }

        private void ListBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // The handler expects to be wired to a ListBox's SelectionChanged event, so the sender
            // is read as that ListBox.
            ListBox lb = sender as ListBox;
            // SelectedItem is null when the selection is cleared (the items changed); the last
            // pick then stays. The initial "White" value is never selected in the ListBox.
            if (lb.SelectedItem == null)
                return;
            // The items are strings, so ToString returns the colour name itself, e.g. picking the
            // "Coral" row stores "Coral".
            ReturnStr = lb.SelectedItem.ToString();
        }

        /// <summary>
        /// The chosen colour's name; assigning it, from the handler or from outside the control,
        /// updates the backing field and notifies listeners.
        /// </summary>
        public String ReturnStr
        {
            get { return returnStr; }
            set
            {
                returnStr = value;
                // With no subscriber the event field is null, so the check skips the call; the
                // event is raised even when the new value equals the old one.
                if(PropertyChanged!=null)
                {
                    // The string must match the property's name exactly or bindings to ReturnStr
                    // will not refresh.
                    PropertyChanged(this, new PropertyChangedEventArgs("ReturnStr"));
                }
            }
        }

        /// <summary>
        /// The chosen colour as a brush, for screens that paint with it (the play window's numeric clock).
        /// </summary>
        public Brush CurrentColor
        {
            // Builds a new brush from the current name on every read, so "White" becomes a solid
            // white brush. This property raises no change notification of its own, so a consumer
            // must read it again after ReturnStr changes. A string set through ReturnStr that
            // BrushConverter cannot parse makes this getter throw.
            get { return (Brush)new BrushConverter().ConvertFromString(returnStr); }
        }
    }
}
