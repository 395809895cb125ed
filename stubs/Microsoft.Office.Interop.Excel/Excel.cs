// Stand-in for Excel's COM automation (Microsoft.Office.Interop.Excel), which needs Excel on
// Windows. It holds only the members that TaltaLio.ExportToExcel uses, keeps the cells that the
// code sets, and SaveAs writes them to the given file as tab-separated text, a line a row.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlNoChange = 1, xlExclusive = 3 }

    public enum XlWBATemplate { xlWBATWorksheet = -4167 }

    public class Application
    {
        public Workbooks Workbooks { get; }

        public bool Visible { get; set; }

        public Range Cells => Workbooks.Last.Sheet.Cells;

        public Application()
        {
            Workbooks = new Workbooks();
        }

        /// <summary>
        /// Quit does nothing in this stub, whereas in Excel it closes the application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class ApplicationClass : Application
    {
    }

    public class Workbooks
    {
        internal Workbook Last { get; private set; }

        /// <summary>
        /// The template argument is ignored in this stub, whereas Excel builds the new workbook
        /// from that template.
        /// </summary>
        public Workbook Add(object template)
        {
            Last = new Workbook();
            return Last;
        }
    }

    public class Workbook
    {
        internal Worksheet Sheet { get; } = new Worksheet();

        public Sheets Worksheets => new Sheets(Sheet);

        /// <summary>
        /// This stub ignores every argument except Filename and writes the cells as tab-separated
        /// text, whereas Excel saves in the given FileFormat and applies the password and access
        /// options.
        /// </summary>
        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            File.WriteAllLines((string)Filename, Sheet.Lines());
        }

        /// <summary>
        /// Close does nothing in this stub, whereas Excel closes the workbook and can save it
        /// first.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet _sheet;

        internal Sheets(Worksheet sheet)
        {
            _sheet = sheet;
        }

        [System.Runtime.CompilerServices.IndexerName("Index")]
        public object this[object index] => get_Item(index);

        /// <summary>
        /// Only index 1 is accepted in this stub, whereas Excel also takes a sheet name or any
        /// index up to its number of sheets.
        /// </summary>
        public object get_Item(object index)
        {
            if (Convert.ToInt32(index) != 1)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _sheet;
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();

        public string Name { get; set; } = "Sheet1";

        public Range Cells => new Range(this, 1, 1, int.MaxValue, int.MaxValue);

        public Range get_Range(object Cell1, object Cell2)
        {
            var first = (Range)Cell1;
            var last = (Range)Cell2;
            return new Range(this, first.Row, first.Column, last.Row, last.Column);
        }

        internal IEnumerable<string> Lines()
        {
            int rows = Values.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columns = Values.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            for (int row = 1; row <= rows; row++)
            {
                yield return string.Join("\t", Enumerable.Range(1, columns).Select(column =>
                {
                    object value;
                    return Values.TryGetValue(Tuple.Create(row, column), out value) ? Convert.ToString(value) : "";
                }));
            }
        }
    }

    public class Range
    {
        private readonly Worksheet _sheet;
        private readonly int _lastRow;
        private readonly int _lastColumn;

        internal Range(Worksheet sheet, int row, int column, int lastRow, int lastColumn)
        {
            _sheet = sheet;
            Row = row;
            Column = column;
            _lastRow = lastRow;
            _lastColumn = lastColumn;
        }

        public int Row { get; }

        public int Column { get; }

        public object NumberFormat { get; set; }

        public object this[object row, object column]
        {
            get
            {
                int r = Row + Convert.ToInt32(row) - 1, c = Column + Convert.ToInt32(column) - 1;
                return new Range(_sheet, r, c, r, c);
            }
            set { _sheet.Values[Tuple.Create(Row + Convert.ToInt32(row) - 1, Column + Convert.ToInt32(column) - 1)] = value; }
        }

        public object Value2
        {
            set
            {
                var values = value as object[,];
                for (int r = Row; r <= _lastRow; r++)
                {
                    for (int c = Column; c <= _lastColumn; c++)
                    {
                        _sheet.Values[Tuple.Create(r, c)] = values != null ? values[r - Row, c - Column] : value;
                    }
                }
            }
        }
    }
}
