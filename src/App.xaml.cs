using System.Windows;

namespace Sudoku
{
    public partial class App : Application
    {
    }
}
