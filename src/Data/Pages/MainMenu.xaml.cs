/*
 * Shows the start menu and loads a puzzle from a text file the user picks, then switches to a
 * GamePage built from it. Cancelling the dialog leaves the menu as it is, and any read or parse
 * error shows a message and also stays on the menu.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Sudoku.Data.Pages
{
    /// <summary>
    /// Logika interakcji dla klasy MainMenu.xaml
    /// </summary>
    public partial class MainMenu : Page
    {
        private MainWindow MWH;

        public MainMenu(MainWindow mwh)
        {
            InitializeComponent();
            MWH = mwh;
        }

        private void LoadGameButton_Click(object sender, RoutedEventArgs e)
        {
            int[,] MatrixBase = new int[9, 9];
            try
            {
                // The loop body runs once; return on cancel skips the page change at the end.
                do
                {
                    OpenFileDialog ofd = new OpenFileDialog();
                    if (ofd.ShowDialog() == true)
                    {
                        string[] file = File.ReadAllLines(ofd.FileName);
                        // Only the first nine characters of the first nine lines are read, and a
                        // shorter file throws, which the catch below reports.
                        for (int y = 0; y < 9; y++)
                        {
                            for (int x = 0; x < 9; x++)
                            {
                                // Row y of the file fills MatrixBase[x, y], so the first index is
                                // the column; e.g. a first line "53..7...." gives [0,0] = 5 and
                                // [2,0] = -1, the value used for an empty cell.
                                if (file[y][x] == '.')
                                    MatrixBase[x, y] = -1;
                                else
                                    MatrixBase[x, y] = int.Parse(file[y][x].ToString());
                            }
                        }
                    }
                    else
                        return;
                } while (false);
            }
            catch (Exception)
            {
                MessageBox.Show("Cannot load file.");
                return;
            }
            MWH.ChangePage(new GamePage(MWH, MatrixBase));
        }
    }
}
