using System.Globalization;
using System.Threading;

namespace GLLocalization
{
    /// <summary>The culture the console's UI is shown in, set from its language box.</summary>
    public static class LocalizationManager
    {
        public static CultureInfo UICulture
        {
            get { return Thread.CurrentThread.CurrentUICulture; }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
                CultureInfo.DefaultThreadCurrentUICulture = value;
            }
        }
    }
}
