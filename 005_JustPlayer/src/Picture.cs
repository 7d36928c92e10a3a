/*
 * Holds a picture URI for binding; the value is static, so every constructor call replaces the Uri
 * seen through all instances.
 */
using System;
using System.Windows;

namespace JustPlayer
{
    class Picture
    {
        #region バインド用の public プロパティ
        private static string _uri;
        public static string Uri
        {
            get { return _uri; }
            set { _uri = value; }
        }
        #endregion

        ///Constructor
        public Picture(string uri)
        {
            _uri = uri;
        }
    }
}
