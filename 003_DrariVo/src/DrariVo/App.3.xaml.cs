using System.Security.Cryptography;
using System.Windows;

namespace DrariVo
{
    /// <summary>
    /// Logique d'interaction pour App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
