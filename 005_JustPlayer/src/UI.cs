/*
 * Class with only a parameterless constructor; its member and property regions are empty.
 */
using JustPlayer.Properties;
using System.Windows;
using System.Windows.Controls;

namespace JustPlayer
{
    class UI
    {
        #region メンバ
        #endregion
        #region プロパティ
        #endregion
        #region コンストラクタ
        public UI ()
        {
        }
        #endregion

    }
}
