/*
 * Treats two cells as equal when their No values match; every cell hashes to 0, so only No
 * decides.
 */
using Sudoku.Data.Controls;
using System.Collections.Generic;

namespace Sudoku.Data.Scripts
{
    public class CellCtlCompare : IEqualityComparer<CellControl>
    {
        public bool Equals(CellControl x, CellControl y)
        {
            return x.No == y.No;
        }

        public int GetHashCode(CellControl obj)
        {
            return 0;
        }
    }
}
