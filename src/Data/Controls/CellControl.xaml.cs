/*
 * A Sudoku board cell: the constructor locks a given number in black or shows a blue "-" for an
 * editable cell. Leaving the main box runs CellCheck, which accepts only 1 to 9, logs the change
 * in the shared map's history, and returns to the main menu once the map's check passes. It also
 * clears the highlight set on focus and refreshes the game page's move list.
 */
namespace Sudoku.Data.Controls
{
    using Scripts;
    using Pages;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    
    /// <summary>
    /// CellControl
    /// </summary>
    public partial class CellControl : UserControl
    {
        public SudokuMap MP;

        public System.Windows.Point Pos;
        public bool IsPassive = false;

        public int No = 0;

        public CellControl(SudokuMap mph, System.Windows.Point pos, bool ispass, int no)
        {
            InitializeComponent();
            this.Pos = pos;
            this.MP = mph;
            this.IsPassive = ispass;
            this.No = no;

            this.HelpNumberTextBox.Text = "";
            this.HelpNumberTextBox.Foreground = Brushes.Black;
            if (IsPassive)
            {
                this.MainNumberTextBox.Foreground = Brushes.Black;
                this.MainNumberTextBox.Text = no.ToString();
                this.MainNumberTextBox.IsEnabled = false;
                this.HelpNumberTextBox.IsEnabled = false;
            }
            else
            {
                this.MainNumberTextBox.Foreground = Brushes.Blue;
                this.MainNumberTextBox.Text = "-";
            }            
        }

        /// <summary>
        /// End User Input
        /// </summary>
        private void MainNumberTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            CellCheck();
        }
        
        private void CellCheck()
        {
            if (Int32.TryParse(this.MainNumberTextBox.Text, out int n))
            {
                // Zero, negatives and numbers of ten or more fall to the else branch, which puts
                // the previous value back.
                if (n > 0 && n < 10)
                {
                    // The old value is kept so the move records both sides, e.g. from 4 to 7.
                    int v = this.No;
                    this.No = n;
                    MP.history.AddMove(new Move() { sender = this, from = v, to = this.No });
                    this.MainNumberTextBox.Text = this.No.ToString();
                    if (this.MP.Check())
                    {
                        MessageBox.Show("Correct!!");
                        MP.MWH.ChangePage(new MainMenu(MP.MWH));
                    }
                }
                else
                {
                    // A No of -1 shows as the dash placeholder instead of a number.
                    this.MainNumberTextBox.Text = this.No == -1 ? "-" : this.No.ToString();
                }
            }
            else
            {
                this.MainNumberTextBox.Text = this.No == -1 ? "-" : this.No.ToString();
            }
            this.MainGrid.Background = Brushes.Transparent;
            this.HelpNumberTextBox.Background = Brushes.Transparent;

            // The move list is refreshed only while the game page is active, and shows each move
            // as from->to with the cell's position.
            if (this.MP.MWH.ActPage.GetType() == typeof(GamePage))
            {
                ((GamePage)this.MP.MWH.ActPage).HistoryListBox.ItemsSource = this.MP.history.Moves.Select(m => $"{m.from}->{m.to} on ({m.sender.Pos.X};{m.sender.Pos.Y})");
            }
        }

        /// <summary>
        /// Only to show that it is actually being changed
        /// </summary>
        private void MainNumberTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (!IsPassive)
            {
                // The box is emptied so a fresh value can be typed; passive cells skip this, their
                // boxes being disabled.
                this.MainNumberTextBox.Text = "";
                this.MainGrid.Background = Brushes.WhiteSmoke;
                this.HelpNumberTextBox.Background = Brushes.Gray;
            }
        }

        private void HelpNumberTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Hint text over nine characters is cut, e.g. 1234567890 becomes 123456789.
            if (this.HelpNumberTextBox.Text.Length >9)
            {
                this.HelpNumberTextBox.Text = string.Join("", this.HelpNumberTextBox.Text.Take(9));
            }
        }
    }
}
