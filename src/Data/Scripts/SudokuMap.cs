/*
 * Holds the 9×9 board of cell controls, draws it as a grid, owns the move History and checks the
 * board. Cells are indexed [column, row]. Check resets the colours, then marks repeats red in each
 * row, column and 3×3 box. It also updates the active GamePage's list of completed digits and
 * reports whether the board is full and free of repeats. History calls it after each undo and
 * redo.
 */
using Sudoku.Data.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Sudoku.Data.Scripts
{
    public class SudokuMap
    {
        /// <summary>
        /// Check and History cast this window's ActPage to GamePage to reach its list controls.
        /// </summary>
        public MainWindow MWH;

        public CellControl[,] Matrix { get; set; }
        public Grid CTLGrid { get; set; }
        public History history { get; set; }

        /// <summary>
        /// Expects at least 9×9 values indexed [column, row], with -1 for an empty cell; each cell
        /// is told its position and whether it holds a given value.
        /// </summary>
        public SudokuMap(MainWindow mwh, int[,] MatrixBase)
        {
            Matrix = new CellControl[9, 9];
            history = new History(this);
            MWH = mwh;
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    Matrix[x, y] = new CellControl(this, new Point(x, y), MatrixBase[x, y] != -1,MatrixBase[x, y]);
                }
            }
        }

        /// <summary>
        /// Places each cell at a 50-pixel step from the top left, then draws eight vertical and
        /// eight horizontal 455-pixel black lines between them.
        /// </summary>
        public void InitCTL()
        {
            CTLGrid = new Grid();
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    Matrix[x, y].HorizontalAlignment = HorizontalAlignment.Left;
                    Matrix[x, y].VerticalAlignment = VerticalAlignment.Top;
                    Matrix[x, y].Margin = new Thickness(x * 50, y * 50, 0, 0);
                    CTLGrid.Children.Add(Matrix[x,y]);
                }
            }
            for (int i = 1; i < 9; i++)
            {
                // Lines at i = 3 and 6 are 3 pixels thick to mark the boxes and the rest are 1
                // pixel; e.g. i = 4 gives a thin line at x = 200.
                Rectangle r = new Rectangle
                {
                    Width = i % 3 == 0 ? 3 : 1,
                    Height = 455,
                    Margin = new Thickness(50 * i, 0, 0, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Fill = Brushes.Black,
                    StrokeThickness = 0
                };
                CTLGrid.Children.Add(r);
                r = new Rectangle
                {
                    Width = 455,
                    Height = i % 3 == 0 ? 3 : 1,
                    Margin = new Thickness(0, 50 * i, 0, 0),
                    VerticalAlignment = VerticalAlignment.Top,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    Fill = Brushes.Black,
                    StrokeThickness = 0
                };
                CTLGrid.Children.Add(r);
            }
        }

        

        /// <summary>
        /// Returns true only when no cell is -1 and no row, column or box holds a repeated number.
        /// </summary>
        public bool Check()
        {
            bool flag = true;
            // An empty cell makes the board unfinished, but checking goes on so that repeats still
            // get marked.
            if (Matrix.Cast<CellControl>().Where(c => c.No == -1).Count() > 0)
                flag = false;

            // Every cell starts from its own colour, black for a given digit and blue for a typed
            // one, so a repeat that has been mended or undone loses its red.
            Matrix.Cast<CellControl>().ToList().ForEach(c => c.MainNumberTextBox.Foreground = c.IsPassive ? Brushes.Black : Brushes.Blue);

            // lines[i] gathers Matrix[j, i] for every j, which is row i.
            List<List<CellControl>> lines = new List<List<CellControl>>();
            for (int i = 0; i < 9; i++)
            {
                lines.Add(new List<CellControl>());
                for (int j = 0; j < 9; j++)
                {
                    lines[i].Add(Matrix[j, i]);
                }
            }
            foreach(List<CellControl> cs in lines)
            {
                // Keys of groups with more than one cell; e.g. a row holding 5, 3, 5, -1, -1 gives
                // [5, -1].
                List<int> dupl = cs.GroupBy(x => x.No).Where(group => group.Count() > 1).Select(group => group.Key).ToList();
                if (dupl.Count > 0)
                {
                    // Blank cells are not coloured, yet flag is still cleared, because dupl was
                    // non-empty before -1 was dropped.
                    dupl.Remove(-1);
                    foreach (int duplno in dupl)
                        cs.Where((CellControl cell) => cell.No == duplno).ToList().ForEach(c => c.MainNumberTextBox.Foreground = Brushes.Red);
                    flag = false;
                }
                else
                    cs.Where((CellControl cell) => cell.IsPassive).ToList().ForEach(cell => cell.MainNumberTextBox.Foreground = Brushes.Black);
            }

            // Now lines[i] gathers Matrix[i, j], which is column i.
            lines = new List<List<CellControl>>();
            for (int i = 0; i < 9; i++)
            {
                lines.Add(new List<CellControl>());
                for (int j = 0; j < 9; j++)
                {
                    lines[i].Add(Matrix[i, j]);
                }
            }
            // Unlike the row pass, the else branch skips red cells, so a repeat found in a row
            // keeps its mark.
            foreach (List<CellControl> cs in lines)
            {
                List<int> dupl = cs.GroupBy(x => x.No).Where(group => group.Count() > 1).Select(group => group.Key).ToList();
                if (dupl.Count > 0)
                {
                    dupl.Remove(-1);
                    foreach (int duplno in dupl)
                        cs.Where((CellControl cell) => cell.No == duplno).ToList().ForEach(c => c.MainNumberTextBox.Foreground = Brushes.Red);
                    flag = false;
                }
                else
                    cs.Where((CellControl cell) => cell.IsPassive && cell.MainNumberTextBox.Foreground != Brushes.Red).ToList().ForEach(cell => cell.MainNumberTextBox.Foreground = Brushes.Black);
            }

            // j picks the box row and i the box column; e.g. i = 1, j = 2 covers columns 3–5 and
            // rows 6–8.
            for (int j = 0; j < 3; j++)
            {
                for (int i = 0; i < 3; i++)
                {
                    List<CellControl> cs = new List<CellControl>();
                    for (int k = 0; k < 3; k++)
                    {
                        for (int l = 0; l < 3; l++)
                            cs.Add(Matrix[l + i * 3, k + j * 3]);
                    }
                    List<int> dupl = cs.GroupBy(x => x.No).Where(group => group.Count() > 1).Select(group => group.Key).ToList();
                    if (dupl.Count > 0)
                    {
                        dupl.Remove(-1);
                        foreach (int duplno in dupl)
                            cs.Where((CellControl cell) => cell.No == duplno).ToList().ForEach(c => c.MainNumberTextBox.Foreground = Brushes.Red);
                        flag = false;
                    }
                    else
                        cs.Where((CellControl cell) => cell.IsPassive && cell.MainNumberTextBox.Foreground != Brushes.Red).ToList().ForEach(cell => cell.MainNumberTextBox.Foreground = Brushes.Black);
                }
            }

            // A digit placed nine times is added to the page's CounterList once, and only while no
            // cell on the board is red.
            Matrix.Cast<CellControl>().GroupBy(c => c.No).Where(g => g.Count() == 9).Select(g => g.Key).Where(k => k != -1).ToList().ForEach(n =>
            {
                if (!((Pages.GamePage)MWH.ActPage).CounterList.Items.Contains(n.ToString()))
                    if (Matrix.Cast<CellControl>().Where(c => c.MainNumberTextBox.Foreground == Brushes.Red).Count() == 0)
                        ((Pages.GamePage)MWH.ActPage).CounterList.Items.Add(n.ToString());
            });

            // Digits still on the board but not placed exactly nine times are taken off the list,
            // so an undo that removes one of them takes the entry away.
            Matrix.Cast<CellControl>().GroupBy(c => c.No).Where(g => g.Count() != 9).Select(g => g.Key).Where(k => k != -1).ToList().ForEach(n =>
            {
                ((Pages.GamePage)MWH.ActPage).CounterList.Items.Remove(n.ToString());
            });

            return flag;
        }
    }
}
