/*
 * Records one cell edit as the cell and its value before and after.
 */
using System.Linq;
using Sudoku.Data.Controls;

namespace Sudoku.Data.Scripts
{
    public class Move
    {
        public CellControl sender;
        public int from;
        public int to;
    }
}
