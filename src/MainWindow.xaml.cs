/*
 * Shows one page at a time in its frame. ChangePage keeps the previous page in LastPage and the
 * shown page in ActPage, which the game code casts to GamePage.
 */
using Sudoku.Data.Pages;
using System.Windows;
using System.Windows.Controls;

namespace Sudoku
{
    /// <summary>
    /// Logika interakcji dla klasy MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public Page LastPage { get; private set; }
        public Page ActPage { get; private set; }

        public MainWindow()
        {
            InitializeComponent();
            ChangePage(new MainMenu(this));
        }

        public void ChangePage(Page pg)
        {
            LastPage = ActPage;
            PageFrame.Navigate(pg);
            ActPage = pg;
        }
    }
}
