/*
 * One test a job, each through the program's own classes as Form1 joins them. The browser jobs run
 * against the stand-in site (stubs/setup.sh with stubs/instagram/sample.json) and write their
 * workbooks in the Documents folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Parser_v2._0
{
    public class JobTests
    {
        private static readonly string Documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        private static readonly List<string> RussiaNames = new List<string>
        {
            "Москва", "Казань", "Сочи", "Красная площадь", "Кремль", "Парк Горького", "Улица Баумана", "Роза Хутор"
        };

        // The form runs its message loop on a thread of its own, as under Program.Main, and the job
        // runs on the test's thread, as on the worker thread that the form's buttons start.
        private static Form1 ShowForm()
        {
            Form1 form = null;
            var shown = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                form = new Form1();
                form.Shown += (s, e) => shown.Set();
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(30000));
            return form;
        }

        private static Parse ParseOf(Form1 form)
        {
            return (Parse)typeof(Form1).GetField("parse", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MainOpensForm1()
        {
            var thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Form1 form = null;
            for (int i = 0; i < 300 && form == null; i++)
            {
                Thread.Sleep(100);
                form = Application.OpenForms.OfType<Form1>().FirstOrDefault();
            }
            Assert.NotNull(form);
            form.Invoke(new Action(form.Close));
            Assert.True(thread.Join(30000));
        }

        [Fact]
        public void ExcelInputReadsBackTheNamesItWrote()
        {
            new ExcelInput(RussiaNames, "Тестовая страна").DisplayExcel();
            Assert.Equal(RussiaNames, new ExcelInput(new List<string>(), "Тестовая страна").ReadExcel("Тестовая страна"));
        }

        [Fact]
        public void ParseSomeCountriesWritesTheCountrysCitiesThenPlaces()
        {
            File.Delete(Path.Combine(Documents, "Россия.xlsx"));
            Form1 form = ShowForm();
            var shown = new List<string>();
            foreach (string label in new[] { "label1", "label2" })
            {
                Control control = form.Controls.Find(label, false)[0];
                control.TextChanged += (s, e) => shown.Add(control.Text);
            }

            ParseOf(form).ParseSomeCountries("Россия", form);

            Assert.Equal(RussiaNames, new ExcelInput(new List<string>(), "Россия").ReadExcel("Россия"));
            Assert.Contains("Собираю города...", shown);
            Assert.Contains("Кликаю на страну", shown);
            form.Invoke(new Action(form.Close));
        }

        [Fact]
        public void GoParseExportsEachNewAccountOfTheCountrysPlacesOnce()
        {
            new ExcelInput(RussiaNames, "Россия").DisplayExcel();
            DateTime start = DateTime.Now.AddSeconds(-1);
            Form1 form = ShowForm();

            ParseOf(form).GoParse("Россия", new List<string> { "москва", "путешествия" }, form, 2);

            string results = Directory.GetFiles(Documents, "Результаты *.xlsx").OrderBy(f => f).Last();
            Assert.True(File.GetLastWriteTime(results) >= start);
            string post = "https://www.instagram.com/p/";
            Assert.Equal(new[]
            {
                "Ссылка\tЛогин\tОписание\tСайт\tТелефон\tПочта\tМесто\tХэштег",
                post + "BAnna1/\tanna\tГид по Москве Тел. 8-900-123-45-67, anna@mail.ru\tanna-guide.ru\t8-900-123-45-67\tanna@mail.ru\tКрасная площадь\t#москва",
                post + "BDima1/\tdmitry\tNULL\tNULL\tNULL\tNULL\tКремль\t#москва",
                post + "BElena1/\telena\tФотограф\tNULL\tNULL\tNULL\tРоза Хутор\t#путешествия",
            }, File.ReadAllLines(results));
            form.Invoke(new Action(form.Close));
        }
    }
}
