/*
 * Keeps a linear undo/redo list of cell moves, in which Indexer marks the last applied move and -1
 * means none is applied. Undo and redo rewrite the cell, set the page's history list selection and
 * rerun the map's Check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sudoku.Data.Controls;

namespace Sudoku.Data.Scripts
{
    public class History
    {
        public List<Move> Moves = new List<Move>();
        public SudokuMap MPH;
        public int Indexer { get; set; } = -1;

        public History(SudokuMap smh)
        {
            MPH = smh;
        }

        public void AddMove(Move m)
        {
            // A new move after undos drops the redo tail: with 3 moves and Indexer 0, entries 1–2
            // are removed and the new move lands at index 1.
            if (Indexer != Moves.Count - 1)
                Moves.RemoveRange(Indexer + 1, Moves.Count - Indexer - 1);
            Moves.Add(m);
            Indexer = Moves.Count - 1;
        }

        public void Undo()
        {
            if (Moves.Count < 1 )
                return;
            if (Indexer < 0)
                return;
            // The active page must be a GamePage, because the selection update below casts ActPage
            // to it.
            Move m = Moves[Indexer];
            m.sender.No = m.from;
            m.sender.MainNumberTextBox.Text = m.from == -1 ? "-" : m.from.ToString();
            Indexer--;
            ((Pages.GamePage)MPH.MWH.ActPage).HistoryListBox.SelectedIndex = Indexer;
            MPH.Check();
        }

        public void Redo()
        {
            if (Moves.Count - 1 <= Indexer)
                return;
            Move m = Moves[Indexer + 1];
            m.sender.No = m.to;
            m.sender.MainNumberTextBox.Text = m.to == -1 ? "-" : m.to.ToString();
            Indexer++;
            ((Pages.GamePage)MPH.MWH.ActPage).HistoryListBox.SelectedIndex = Indexer;
            MPH.Check();
        }
    }
}
