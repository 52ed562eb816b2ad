/*
 * Runs one game: it builds a SudokuMap from the loaded 9×9 values and places its grid in the page.
 * The undo and redo buttons go to the map's History, and the menu button opens a new MainMenu.
 */
using Sudoku.Data.Scripts;
using System.Windows.Controls;
using System.Windows;

namespace Sudoku.Data.Pages
{
    /// <summary>
    /// Logika interakcji dla klasy GamePage.xaml
    /// </summary>
    public partial class GamePage : Page
    {
        private MainWindow MWH;
        private SudokuMap Map;

        public GamePage(MainWindow mwh, int[,] MatrixBase)
        {
            InitializeComponent();
            MWH = mwh;
            Map = new SudokuMap(MWH, MatrixBase);
            // Map.CTLGrid is only created by this call, so it must run before the grid is added on
            // the next line.
            Map.InitCTL();
            CTLGrid.Children.Add(Map.CTLGrid);
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            Map.history.Undo();
        }

        private void RedoButton_Click(object sender, RoutedEventArgs e)
        {
            Map.history.Redo();
        }

        private void BackButton1_Click(object sender, RoutedEventArgs e)
        {
            MWH.ChangePage(new MainMenu(MWH));
        }
    }
}
