/*
 * Shows the accounts that GoParse collected in a new Excel workbook: a header row, then one row per
 * index of the eight lists, and saves it in the user's Documents folder under a name with the date
 * and time, so each run's results are kept.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;

namespace Parser_v2._0
{
    class ExcelOut
    {
        private List<string>[] columns;

        public ExcelOut(List<string> links, List<string> logins, List<string> texts, List<string> sites,
            List<string> phones, List<string> emails, List<string> places, List<string> hashtags)
        {
            columns = new[] { links, logins, texts, sites, phones, emails, places, hashtags };
        }

        public void DisplayInExcel()
        {
            string[] headers = { "Ссылка", "Логин", "Описание", "Сайт", "Телефон", "Почта", "Место", "Хэштег" };

            var excelApp = new Excel.Application();
            excelApp.Visible = true;
            Excel.Workbook workbook = excelApp.Workbooks.Add();
            Excel.Worksheet workSheet = (Excel.Worksheet)workbook.ActiveSheet;

            for (int column = 0; column < columns.Length; column++)
            {
                workSheet.Cells[1, column + 1] = headers[column];
                for (int row = 0; row < columns[column].Count; row++)
                    workSheet.Cells[row + 2, column + 1] = columns[column][row];
            }

            workbook.SaveAs(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                "Результаты " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".xlsx"));
        }
    }
}
