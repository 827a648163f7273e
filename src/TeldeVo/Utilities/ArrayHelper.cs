using System;

namespace TeldeVo.Utilities
{
    /// <summary>
    /// Helpers for arrays that carry spare capacity beyond a live count n.
    /// </summary>
    /// <typeparam name="T">Element type</typeparam>
    public static class ArrayHelper<T>
    {
        /// <summary>
        /// Resize an array to exactly n elements. A null array stays null.
        /// </summary>
        /// <param name="a">The array</param>
        /// <param name="n">The live count</param>
        public static void ClipArray(ref T[] a, int n)
        {
            if (a == null || a.Length == n)
            {
                return;
            }
            Array.Resize(ref a, n);
        }

        /// <summary>
        /// Resize a two-dimensional array to exactly the given number of rows, keeping its columns.
        /// A null array stays null.
        /// </summary>
        /// <param name="a">The array</param>
        /// <param name="rows">The live row count</param>
        public static void ClipArray(ref T[,] a, int rows)
        {
            if (a == null || a.GetLength(0) == rows)
            {
                return;
            }
            a = CopyRows(a, rows);
        }

        /// <summary>
        /// Grow an array so that it holds at least size elements (doubling its length at least).
        /// A null array is created.
        /// </summary>
        /// <param name="size">Required length</param>
        /// <param name="a">The array</param>
        public static void EnsureArrayCapacity(int size, ref T[] a)
        {
            if (a == null)
            {
                a = new T[size];
                return;
            }
            if (a.Length >= size)
            {
                return;
            }
            Array.Resize(ref a, Math.Max(size, a.Length * 2));
        }

        /// <summary>
        /// Grow a two-dimensional array so that it holds at least the given number of rows
        /// (doubling its rows at least), keeping its columns.
        /// </summary>
        /// <param name="rows">Required row count</param>
        /// <param name="a">The array (not null)</param>
        public static void EnsureArrayCapacity(int rows, ref T[,] a)
        {
            if (a.GetLength(0) >= rows)
            {
                return;
            }
            a = CopyRows(a, Math.Max(rows, a.GetLength(0) * 2));
        }

        /// <summary>
        /// Append an item at index n, growing the array when needed, and count it (n + 1).
        /// </summary>
        /// <param name="item">The item</param>
        /// <param name="a">The array (created if null)</param>
        /// <param name="n">The live count</param>
        public static void Push(T item, ref T[] a, ref int n)
        {
            EnsureArrayCapacity(n + 1, ref a);
            a[n] = item;
            n++;
        }

        /// <summary>
        /// Remove size elements from index start, moving the later live elements down. The array
        /// keeps its length and the caller lowers its count n by size.
        /// </summary>
        /// <param name="start">Index of the first element to remove</param>
        /// <param name="size">Number of elements to remove</param>
        /// <param name="a">The array</param>
        /// <param name="n">The live count before the removal</param>
        public static void DeleteElement(int start, int size, ref T[] a, int n)
        {
            if (a == null || size <= 0)
            {
                return;
            }
            int live = Math.Min(n, a.Length);
            int moved = live - (start + size);
            if (moved > 0)
            {
                Array.Copy(a, start + size, a, start, moved);
            }
        }

        /// <summary>
        /// Remove the element at index, moving the later live elements down, and lower n by one.
        /// </summary>
        /// <param name="index">Index of the element to remove</param>
        /// <param name="a">The array</param>
        /// <param name="n">The live count</param>
        public static void DeleteElement(int index, ref T[] a, ref int n)
        {
            DeleteElement(index, 1, ref a, n);
            n--;
        }

        /// <summary>
        /// A copy of a two-dimensional array with the given number of rows.
        /// </summary>
        private static T[,] CopyRows(T[,] a, int rows)
        {
            int columns = a.GetLength(1);
            T[,] b = new T[rows, columns];
            int keep = Math.Min(rows, a.GetLength(0));
            for (int i = 0; i < keep; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    b[i, j] = a[i, j];
                }
            }
            return b;
        }
    }
}
