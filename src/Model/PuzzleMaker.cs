using System;
using System.Collections.Generic;
using System.Linq;
using Sudoku_Silverlight.Constants;
using Sudoku_Silverlight.Model.Enums;

namespace Sudoku_Silverlight.Model
{
    /// <summary>
    /// Makes puzzles with exactly one solution: a random full grid, then cells emptied in random
    /// order, each one only while the puzzle keeps one solution.
    /// </summary>
    public class PuzzleMaker
    {
        /// <summary>
        /// The number of givens of each DifficultyLevels value, in order.
        /// </summary>
        private static readonly int[] LevelGivens = { 46, 38, 32, 28, 24 };

        private readonly Random _random = new Random();

        /// <summary>
        /// Stops at the level's number of givens, or sooner when no cell can be emptied.
        /// </summary>
        public Puzzle MakePuzzle(DifficultyLevels level)
        {
            int[] solution = new int[GameConstants.CellCount];
            Solve(solution, 1);
            int[] givens = (int[])solution.Clone();
            int count = GameConstants.CellCount;
            foreach (int index in Shuffle(Enumerable.Range(0, GameConstants.CellCount)))
            {
                if (count == LevelGivens[(int)level])
                    break;
                int value = givens[index];
                givens[index] = 0;
                if (Solve((int[])givens.Clone(), 2) == 1)
                    count--;
                else
                    givens[index] = value;
            }
            return new Puzzle(solution, givens);
        }

        /// <summary>
        /// Counts the solutions of grid (0 marks an empty cell) up to limit, trying the digits in
        /// random order. When the limit is reached, grid holds the last solution found.
        /// </summary>
        internal int Solve(int[] grid, int limit)
        {
            // The empty cell with the fewest candidates is tried first.
            int best = -1;
            int bestMask = 0;
            int bestCount = GameConstants.GridSize + 1;
            for (int i = 0; i < GameConstants.CellCount && bestCount > 0; i++)
            {
                if (grid[i] != 0)
                    continue;
                int mask = Puzzle.Candidates(grid, i);
                int count = 0;
                for (int bits = mask; bits != 0; bits &= bits - 1)
                    count++;
                if (count < bestCount)
                {
                    best = i;
                    bestMask = mask;
                    bestCount = count;
                }
            }
            if (best < 0)
                return 1;

            int found = 0;
            foreach (int value in Shuffle(Enumerable.Range(1, GameConstants.GridSize)))
            {
                if ((bestMask & (1 << value)) == 0)
                    continue;
                grid[best] = value;
                found += Solve(grid, limit - found);
                if (found >= limit)
                    return found;
            }
            grid[best] = 0;
            return found;
        }

        private int[] Shuffle(IEnumerable<int> values)
        {
            int[] shuffled = values.ToArray();
            for (int i = shuffled.Length - 1; i > 0; i--)
            {
                int j = _random.Next(i + 1);
                int swap = shuffled[i];
                shuffled[i] = shuffled[j];
                shuffled[j] = swap;
            }
            return shuffled;
        }
    }
}
