using System.Windows;

namespace POKDopuna
{
    public partial class App : Application
    {
    }
}
