/*
 * Tests of the start and of the two browser jobs, each through the program's own classes as Form1
 * joins them, and for each browser job a test of the failures that end it early. The browser jobs run against the stand-in site
 * (stubs/setup.sh with stubs/instagram/sample.json) and write their workbooks in the Documents folder.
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

        // Runs the job and closes each message box that it shows, as a user pressing OK would, and
        // returns how many there were.
        private static int MessagesClosed(Action job)
        {
            var boxes = new HashSet<Form>();
            var done = new ManualResetEvent(false);
            var closer = new Thread(() =>
            {
                while (!done.WaitOne(300))
                    try
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                            if (boxes.Add(box))
                                box.Invoke(new Action(box.Close));
                    }
                    catch (InvalidOperationException) { } // окна менялись, пока их перебирали
            });
            closer.Start();
            try { job(); }
            finally { done.Set(); closer.Join(); }
            return boxes.Count;
        }

        // Runs the job with no chromedriver to be found, so that the driver does not start.
        private static int MessagesClosedWithoutChromedriver(Action job)
        {
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", "");
            try { return MessagesClosed(job); }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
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

            Assert.Equal(0, MessagesClosed(() => ParseOf(form).ParseSomeCountries("Россия", form)));

            Assert.Equal(RussiaNames, new ExcelInput(new List<string>(), "Россия").ReadExcel("Россия"));
            Assert.Contains("Собираю города...", shown);
            Assert.Contains("Кликаю на страну", shown);

            // An apostrophe in the name, on the same form: only this country's names are written.
            Assert.Equal(0, MessagesClosed(() => ParseOf(form).ParseSomeCountries("Кот-д'Ивуар", form)));
            Assert.Equal(new List<string> { "Абиджан", "Собор Святого Павла" },
                new ExcelInput(new List<string>(), "Кот-д'Ивуар").ReadExcel("Кот-д'Ивуар"));
            form.Invoke(new Action(form.Close));
        }

        [Fact]
        public void ParseSomeCountriesEndsTheJobAfterAFailedStep()
        {
            Form1 form = ShowForm();
            Parse parse = ParseOf(form);

            Assert.Equal(1, MessagesClosedWithoutChromedriver(() => parse.ParseSomeCountries("Россия", form)));
            Assert.Equal(1, MessagesClosed(() => parse.ParseSomeCountries("Атлантида", form)));
            Assert.False(File.Exists(Path.Combine(Documents, "Атлантида.xlsx")));
            form.Invoke(new Action(form.Close));
        }

        [Fact]
        public void GoParseExportsEachNewAccountOfTheCountrysPlacesOnce()
        {
            new ExcelInput(RussiaNames, "Россия").DisplayExcel();
            DateTime start = DateTime.Now.AddSeconds(-1);
            Form1 form = ShowForm();

            // The tag pages also hold an <a> without href, which is passed over.
            Assert.Equal(0, MessagesClosed(() => ParseOf(form).GoParse("Россия", new List<string> { "москва", "путешествия" }, form, 2)));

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

        [Fact]
        public void GoParseEndsWithOneMessageAndQuitsTheBrowserWhenTheRunFails()
        {
            Form1 form = ShowForm();
            Parse parse = ParseOf(form);
            var tags = new List<string> { "москва" };

            Assert.Equal(1, MessagesClosedWithoutChromedriver(() => parse.GoParse("Россия", tags, form, 1)));

            // No workbook for this country: the run fails after the browser has started.
            File.Delete(Path.Combine(Documents, "Атлантида.xlsx"));
            Assert.Equal(1, MessagesClosed(() => parse.GoParse("Атлантида", tags, form, 1)));
            Assert.Throws<OpenQA.Selenium.WebDriverException>(() => parse.driver.Url);
            form.Invoke(new Action(form.Close));
        }
    }
}
