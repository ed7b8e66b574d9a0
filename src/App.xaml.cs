/*
 * Starts the WPF app by hand: Main sets the startup window to MainWindow.xaml before Run opens it
 * and starts the message loop.
 */
using System;

namespace Youbube;

public class App : System.Windows.Application
{
    /// <summary>
    /// InitializeComponent
    /// </summary>
    public void InitializeComponent()
    {
        StartupUri = new Uri("MainWindow.xaml", UriKind.Relative);
    }
    
    /// <summary>
    /// Application Entry Point.
    /// </summary>
    [STAThread]
    public static void Main()
    {
        App app = new App();
        app.InitializeComponent();
        app.Run();
    }
}
