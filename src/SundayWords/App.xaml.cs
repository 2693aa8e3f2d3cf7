using System.Windows;

namespace SundayWords;

public partial class App : Application
{

}
