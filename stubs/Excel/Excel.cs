/*
 * Stand-in for the Microsoft.Office.Interop.Excel API: Excel is a Windows host program that these
 * machines lack, and no registry serves its interop assembly. It holds only the members that
 * ExcelInput and ExcelOut call. Cells are kept in memory; SaveAs writes them to the given path as
 * tab-separated text, one line a row, and Workbooks.Open reads such a file back, throwing when the
 * file is missing, as Excel does. Nothing is shown on screen.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }

        public Workbook Open(string Filename)
        {
            Workbook workbook = new Workbook();
            string[] lines = File.ReadAllLines(Filename);
            for (int row = 0; row < lines.Length; row++)
            {
                string[] values = lines[row].Split('\t');
                for (int column = 0; column < values.Length; column++)
                    workbook.Sheet.Cells[row + 1, column + 1] = values[column];
            }
            return workbook;
        }
    }

    public class Workbook
    {
        internal readonly Worksheet Sheet = new Worksheet();

        public object ActiveSheet
        {
            get { return Sheet; }
        }

        public void SaveAs(string Filename)
        {
            Dictionary<int, Dictionary<int, object>> rows = Sheet.Cells.Values;
            int lastRow = rows.Count == 0 ? 0 : rows.Keys.Max();
            File.WriteAllLines(Filename, Enumerable.Range(1, lastRow).Select(row =>
            {
                Dictionary<int, object> cells;
                if (!rows.TryGetValue(row, out cells) || cells.Count == 0)
                    return "";
                return string.Join("\t", Enumerable.Range(1, cells.Keys.Max())
                    .Select(column => cells.ContainsKey(column) ? cells[column] : null));
            }));
        }

        public void Close()
        {
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range(new Dictionary<int, Dictionary<int, object>>(), 0, 0);
    }

    /// <summary>
    /// Cells is the range of the whole sheet; its indexer gives the range of one cell, whose Value2
    /// reads and writes the sheet's values. An empty cell reads as null.
    /// </summary>
    public class Range
    {
        internal readonly Dictionary<int, Dictionary<int, object>> Values;
        private readonly int row;
        private readonly int column;

        internal Range(Dictionary<int, Dictionary<int, object>> values, int row, int column)
        {
            Values = values;
            this.row = row;
            this.column = column;
        }

        public object this[object RowIndex, object ColumnIndex]
        {
            get { return new Range(Values, (int)RowIndex, (int)ColumnIndex); }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public object Value2
        {
            get
            {
                Dictionary<int, object> cells;
                object value;
                return Values.TryGetValue(row, out cells) && cells.TryGetValue(column, out value) ? value : null;
            }
            set
            {
                if (!Values.ContainsKey(row))
                    Values[row] = new Dictionary<int, object>();
                if (value == null || value as string == "")
                    Values[row].Remove(column);
                else
                    Values[row][column] = value;
            }
        }
    }
}
