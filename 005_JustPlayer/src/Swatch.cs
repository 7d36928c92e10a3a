/*
 * Immutable holder for a color name that is set once in the constructor and only read afterwards.
 */
using System.Windows;

namespace JustPlayer
{
    class Swatch
    {
        private readonly string _colorName;

        public Swatch(string colorName)
        {
            _colorName = colorName;
        }

        public string ColorName
        {
            get { return _colorName; }
        }

    }
}
