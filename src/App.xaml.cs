using System;
using System.Windows;
using Sudoku_Silverlight.View;

namespace Sudoku_Silverlight
{
    public partial class App : Application
    {
        private MainPage _mainPage;

        public App()
        {
            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            _mainPage = new MainPage();
            this.RootVisual = _mainPage;
        }

        private void Application_Exit(object sender, EventArgs e)
        {
            // The page tells the view-model to stop the clock and save the game.
            _mainPage.StopControl();
        }
    }
}
