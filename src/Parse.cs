/*
 * Drives Chrome through two jobs, and each job uses a fresh driver stored in the shared driver
 * field. ParseSomeCountries opens the locations index and expands it with ScrollPage, then follows
 * the chosen country's city links and gathers every city and place name. It removes duplicates and
 * hands the names to ExcelInput. GoParse reads place names back through ExcelInput.ReadExcel for
 * the same country name, collects post links for each hashtag, keeps the posts whose place label
 * equals one of those names, and visits each kept post to fill eight index-aligned lists that go
 * to ExcelOut. Progress text goes into bigMsg or ltlMsg and is followed by a call to the form's
 * ClickBtn4 or ClickBtn5, and each job clears the shared lists at its end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Microsoft.Office.Interop.Excel;
using System.Text.RegularExpressions;
using OpenQA.Selenium.Interactions;
using OpenQA.Selenium.Support.UI;
using System.Windows;
namespace Parser_v2._0
{
    /// <summary>
    /// Keeps all scraping state in instance fields that both public methods fill and then clear, so
    /// a run's results stay in these lists until that run's own cleanup.
    /// </summary>
    class Parse
    {
        private const string countriesUrl = "https://www.instagram.com/explore/locations/"; //Оба урла не трогать, нужны для парсинга

        /// <summary>
        /// Replaced by a new ChromeDriver at the start of each job and quit at its end; ScrollPage
        /// needs both this and js to be set before it is called.
        /// </summary>
        public IWebDriver driver;
        IJavaScriptExecutor js;

        /// <summary>
        /// Both flags are set inside the duplicate searches of GoParse to leave the inner loop, and
        /// are reset to false just before the following continue, so every check starts from false.
        /// </summary>
        private bool flag = false;
        private bool flagPhoto = false;
        private int progressCount = 0; 

        /// <summary>
        /// cityElements keeps the live link elements, while citiesNames and citiesLinks receive
        /// their text and href in the same loop, so index i in both refers to the same city.
        /// </summary>
        private List<IWebElement> cityElements = new List<IWebElement>();
        private List<string> citiesNames = new List<string>();
        private List<string> citiesLinks = new List<string>();

        private  List<string> finalyListDistinct = new List<string>();

        /// <summary>
        /// locationsNames gets every place link text from every city page; geoTags is the
        /// deduplicated union in ParseSomeCountries and is replaced by ReadExcel's list in GoParse.
        /// </summary>
        private List<string> locationsNames = new List<string>();
        private List<string> geoTags = new List<string>();

        private List<IWebElement> linksToClick = new List<IWebElement>();
        private List<string> nickLists = new List<string>();
        /// <summary>
        /// matchingLinks holds every anchor href read from the current hashtag page, photoLink
        /// those kept by the filter, and finalyList the posts whose place matched; photoLink is
        /// emptied per hashtag, finalyList only at the end of GoParse.
        /// </summary>
        private List<string> matchingLinks = new List<string>();
        private List<string> photoLink = new List<string>();
        private List<string> finalyList = new List<string>();

        /// <summary>
        /// nickList, textList, siteList, phones, emails, geoList, hashListEx and recordedPostLinks
        /// each grow by exactly one entry, real or "NULL", per visited post that is not skipped, so
        /// the same index in all eight describes one account; nickList also serves as the set of
        /// accounts already recorded.
        /// </summary>
        private List<string> nickList = new List<string>();
        private List<string> textList = new List<string>();
        private List<string> siteList = new List<string>();
        private List<string> recordedPostLinks = new List<string>();
        private List<string> finallyFinallyDistinctLists = new List<string>();
        private List<string> phones = new List<string>();
        private List<string> emails = new List<string>();
        private List<string> geoList = new List<string>();
        private List<string> hashListEx = new List<string>();

        private List<string> photolinkDistinct = new List<string>();

        /// <summary>
        /// countScroll counts down the scroll passes and is then reused as a running visit counter
        /// printed to the console; countMsg is the remaining-items number shown through ltlMsg.
        /// </summary>
        private int countScroll;
        private int count;
        private int countMsg;
        private string currentUrl;
        /// <summary>
        /// accName is reused in turn for the account name, the bio text and the website text.
        /// </summary>
        private string accName;
        private string accountLocation;
        private ExcelInput excel;

        public static Form2 form2 = new Form2();
        public static Form3 form3 = new Form3();


        public delegate void InvokeDelegate();

        #region Услуги
        /// <summary>
        /// bigMsg is set before each ClickBtn4 call and ltlMsg before each ClickBtn5 call on the
        /// form passed in; both are set to empty and sent once more when a job finishes.
        /// </summary>
        public string bigMsg { get; set; }
        public string ltlMsg { get; set; }
        /// <summary>
        /// Clicks the element with class vLP4P and waits 3 s after each click. It repeats until
        /// that element is missing (NoSuchElementException) or detached
        /// (StaleElementReferenceException). In either of those cases it scrolls back to the top
        /// and returns. Any other exception leaves the loop and reaches the caller.
        /// </summary>
        public void ScrollPage()//Минимальный блок кода который обрамляет метод скрола страницы
        {
            while (true)
            {
                try
                {
                    var findSeeMore = driver.FindElement(By.XPath("//div[@class='vLP4P']"));//По хтмлу ищется и кликается по кнопке "Ещё"
                    findSeeMore.Click();
                    Thread.Sleep(3000);
                }
                catch (NoSuchElementException)// Если кнопки не существует выполняется код снизу(скрол вверх)
                {
                    Console.WriteLine("Кнопка еще исчезла//TODO убрать ее!{0}");// Вывод сообщения что кнопка еще исчезла

                    js.ExecuteScript("window.scrollTo(0, 0);");//Скрол вверх(страница собрана и обработана)
                    break;
                }
                catch (StaleElementReferenceException)// Если кнопки не существует выполняется код снизу(скрол вверх)
                {

                    Console.WriteLine("Кнопка еще исчезла//TODO убрать ее!{0}");// Вывод сообщения что кнопка еще исчезла
                    js.ExecuteScript("window.scrollTo(0, 0);");//Скрол вверх(страница собрана и обработана)
                    break;
                }
            }
        } //Блок по скролу страницы
        /// <summary>
        /// Runs one country job for the country whose link text contains name: it builds a headless
        /// driver, collects the city and place names, and writes them through ExcelInput(geoTags,
        /// name). If the driver does not start, or the index or the country cannot be opened, the
        /// catch shows a message, closes the driver and ends the job; the later steps' catches show a
        /// message, close the driver and continue with the next step.
        /// </summary>
        public void ParseSomeCountries(string name, Form1 form)
        {
            bigMsg = "Парсим страну!";
            form.ClickBtn4();
            ltlMsg = "Подключение к драйверу";
            form.ClickBtn5();

            //Запускается драйвер с настройками
            try
            {
                form.PictureBox1_Active();
                ChromeOptions options = new ChromeOptions();
                // Headless mode plus a fixed 1920x1080 window gives pages a set viewport without a
                // visible browser; HideCommandPromptWindow keeps chromedriver's console window
                // hidden.
                options.AddArguments("headless");
                // Запуск в скрытом режиме
                var service = ChromeDriverService.CreateDefaultService();
                service.HideCommandPromptWindow = true;
                options.AddArguments("--window-size=1920,1080");
                driver = new ChromeDriver(service, options);
                ltlMsg = "Драйвер подключен";
                form.ClickBtn5();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с подключением!");
                Console.WriteLine(ex);
                GC.Collect();
                // Новый драйвер не создан: в поле null или драйвер прошлого запуска, уже закрытый
                driver?.Quit();
                return;
            }


            bigMsg = "Драйвер подключен!\n Продолжаем...";
            form.ClickBtn4();
            Thread.Sleep(2000);
            // js is taken only after the driver exists, since ScrollPage uses it for scrolling.
            js = driver as IJavaScriptExecutor;

            bigMsg = "Я на главной странице!\nКликаю на выбранную страну...";
            form.ClickBtn4();
            //Идет переход на страницу с выбором страны
            try
            {
                ltlMsg = "Открываю страницу со странами!";
                form.ClickBtn5();
                driver.Navigate().GoToUrl(countriesUrl);
            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с поиском элемента!");
                Console.WriteLine("Элемент не найден");
                GC.Collect();
                driver.Close();
                return;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с переходом на страницу " + countriesUrl);
                Console.WriteLine("Не переходит на главную страницу с локациями!{0}", ex);
                GC.Collect();
                driver.Close();
                return;
            }

            #region Выбор страны
            ltlMsg = "Листаю вниз пока не исчезнет кнопка еще";
            form.ClickBtn5();
            // The index is fully expanded before the search, because only links already present on
            // the page can match the country name.
            ScrollPage();

            //Клик по ссылке выбранной страны
            try
            {
                // contains(text(), name) clicks the first link in page order whose text includes
                // name, so a name of "Ind" would click whichever of "India" or "Indonesia" comes
                // first; name goes into XPath's concat() with each apostrophe as a part of its own,
                // so "Кот-д'Ивуар" is matched too.
                driver.FindElement(By.XPath("//a[contains(text(),concat('" + name.Replace("'", "',\"'\",'") + "',''))]")).Click();
                ltlMsg = "Кликаю на страну";
                form.ClickBtn5();

            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с поиском элемента!");
                Console.WriteLine("Элемент не найден");
                GC.Collect();
                driver.Close();
                return;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с поиском элемента!");
                Console.WriteLine("Элемент не найден!", ex);
                GC.Collect();
                driver.Close();
                return;
            }
            #endregion

            // Gives the country page 2 s after the click before its links are read.
            Thread.Sleep(2000);
            bigMsg = "Собираю города...";
            form.ClickBtn4();

            //Находятся все города названия и ссылки на них
            try
            {
                // Only links of class aMwHK are taken as cities; the same selector is used below
                // for the places on each city page.
                cityElements = driver.FindElements(By.XPath("//a[@class='aMwHK']")).ToList();
                ltlMsg = "Собираю ссылки на города";
                form.ClickBtn5();

            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с поиском элемента!");
                Console.WriteLine("Элемент не найден");
                GC.Collect();
                driver.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Возникли неполадки с поиском элемента!");
                Console.WriteLine("Элемент не найден!", ex);
                GC.Collect();
                driver.Close();
            }

            try
            {
                // countMsg starts at the city count and drops before each message, so with 3
                // cities ltlMsg shows 2, 1 and 0.
                countMsg = cityElements.Count();
                foreach (IWebElement city in cityElements)
                {
                    countMsg--;

                    citiesNames.Add(city.Text);
                    citiesLinks.Add(city.GetAttribute("href").ToString());
                    ltlMsg = countMsg + "::Добавляю город";
                    form.ClickBtn5();
                }
            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить город в список!");
                Console.WriteLine("Не найден элемент!");
                GC.Collect();
                driver.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить город в список!");
                Console.WriteLine("Не найден элемент!", ex);
                GC.Collect();
                driver.Close();
            }

            bigMsg = "Собираю места...";
            form.ClickBtn4();

            //Находятся все места по городам
            try
            {
                // Each city page is opened and expanded with ScrollPage before its links are read.
                // The text of every aMwHK link is appended without deduplication, so a place
                // listed under two cities appears twice until the union below.
                countMsg = citiesLinks.Count;
                foreach (string cityLink in citiesLinks)
                {
                    countMsg--;
                    ltlMsg = countMsg + "::Прохожу по городам";
                    form.ClickBtn5();
                    driver.Navigate().GoToUrl(cityLink);
                    ScrollPage();
                    List<IWebElement> locations = driver.FindElements(By.XPath("//a[@class='aMwHK']")).ToList();

                    foreach (IWebElement location in locations)
                    {
                        progressCount++;
                        locationsNames.Add(location.Text);
                    }
                }
            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить место в список!");
                Console.WriteLine("Не найден элемент!");
                GC.Collect();
                driver.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить место в список!");
                Console.WriteLine("Не найден элемент!", ex);
                GC.Collect();
                driver.Close();
            }


            //Заполнение листа гео тегов
            try
            {
                // Cities come first, then places; Distinct keeps the first occurrence in order, so
                // cities ["A","B"] and places ["B","C"] give ["A","B","C"].
                geoTags = citiesNames.Concat(locationsNames).Distinct().ToList();
                ltlMsg = "Очистка от дубликатов";
                form.ClickBtn5();
            }
            catch (NoSuchElementException)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить место в список!");
                Console.WriteLine("Не найден элемент!");
                GC.Collect();
                driver.Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Не удалось добавить место в список!");
                Console.WriteLine("Не найден элемент!", ex);
                GC.Collect();
                driver.Close();
            }

            //Добавляет полученный список с локациями в файл
            bigMsg = "Заношу в Excel...";
            form.ClickBtn4();
            // This local excel hides the field of the same name; the field is set only in GoParse.
            ExcelInput excel = new ExcelInput(geoTags, name);
            try
            {
                excel.DisplayExcel();
            }
            catch (Exception ex)
            { 
                System.Windows.Forms.MessageBox.Show("Не удалось добавить в excel!");
                Console.WriteLine("Не удалось добавить в excel!", ex);
                GC.Collect();
                driver.Close();
            }


            bigMsg = "Осталось еще чуть-чуть :)";
            form.ClickBtn4();
            // The pauses keep each final status text in place for 2 s before the messages are
            // cleared.
            Thread.Sleep(2000);
            bigMsg = "Готово!";
            form.ClickBtn4();
            Thread.Sleep(2000);
            bigMsg = String.Empty;
            form.ClickBtn4();

            ltlMsg = "Готово!";
            form.ClickBtn5();
            ltlMsg = String.Empty;
            form.ClickBtn5();

            //Очистка списков
            geoTags.Clear();
            // The lists are cleared after the export so that a later call on this instance,
            // including GoParse, starts empty; driver.Quit then ends the browser session.
            citiesNames.Clear();
            citiesLinks.Clear();
            cityElements.Clear();
            locationsNames.Clear();

            form.PictureBox1_Not_Active();
            driver.Quit();
            GC.Collect();

        }
        #endregion

        #region По хэштегам
        /// <summary>
        /// For each hashtag in hashList, scrolls its tag page countScrollInt times and keeps the
        /// post links whose place equals a name returned by ExcelInput.ReadExcel(name). It then
        /// records each new account's name, bio, phone, email, website, place and hashtag, and
        /// exports everything through ExcelOut. Unlike ParseSomeCountries, it builds the driver
        /// with default options. If the driver does not start, the run ends after a message. Any
        /// exception not handled inside reaches the outer catch, which shows it and ends the run
        /// without the export; the finally block empties the lists and quits the driver either way.
        /// </summary>
        public void GoParse(string name, List<string> hashList, Form1 form, int countScrollInt)
        {
            try
            {
                //Переход на страницу
                try
                {
                    driver = new ChromeDriver();
                    js = driver as IJavaScriptExecutor;
                    // excel is built with the current geoTags only so that ReadExcel can be
                    // called; the list it returns then replaces geoTags.
                    excel = new ExcelInput(geoTags, name);
               }
                catch (Exception ex)
                {                  
                    System.Windows.Forms.MessageBox.Show("Возникли неполадки с подключением!");
                    Console.WriteLine(ex);
                    GC.Collect();
                    driver?.Quit();
                    return;
                }

                bigMsg = "Драйвер подключен!\n Продолжаем...";
                form.ClickBtn4();
                Thread.Sleep(2000);

                //Прочитывание списка локаций из excel файла
                geoTags = excel.ReadExcel(name);


                countMsg = hashList.Count;

                //Проход по выбранному в полный список хэштегу из txt файла
                foreach (string hash in hashList)
                {

                    countMsg--;
                    bigMsg = "Прохожу по \nхэштегу:#" + hash;
                    form.ClickBtn4();

                    ltlMsg = countMsg + "::Прохожу по хэштегам";
                    form.ClickBtn5();

                    // The hashtag is used as a path segment of the tag page, and 10 s pass before
                    // any links are read.
                    driver.Navigate().GoToUrl("https://www.instagram.com/explore/tags/" + hash + "/");

                    Thread.Sleep(10000);
                    currentUrl = "https://www.instagram.com/explore/tags/" + hash + "/";
                    // matchingLinks is emptied per hashtag so the links of earlier tags are not
                    // filtered again.
                    matchingLinks.Clear();
                    countScroll = countScrollInt;


                    //Прокрутка страницы
                    for (int i = 0; i < countScrollInt; i++)
                    {
                        countScroll--;
                        ltlMsg = countScroll + "::Скролю фотографии";
                        form.ClickBtn5();
                        // Each pass reads every anchor before it scrolls, so links that appear
                        // only after the last scroll are never read. With countScrollInt = 3 the
                        // page is read three times and ltlMsg shows 2, 1 and 0; the same href
                        // repeats across passes until the Distinct below. With 0, nothing is read
                        // and the hashtag yields no posts.
                        linksToClick = driver.FindElements(By.TagName("a")).ToList();

                        foreach (IWebElement link in linksToClick)
                        {
                            matchingLinks.Add(link.GetAttribute("href"));
                        }
                        // Scrolls to the bottom and waits 3 s before the next read.
                        js.ExecuteScript("window.scrollTo(0, document.body.scrollHeight);");
                        Console.WriteLine("CountScroll:{0}", countScroll);
                        Thread.Sleep(3000);

                    }
                    Thread.Sleep(2000);

                    //Фильтрация
                    //Проверка на совпадения B в ссылке
                    foreach (string href in matchingLinks)
                    {
                        // Only hrefs containing a capital B pass, since the check is
                        // case-sensitive; anchors without an href are null here and skipped. Links
                        // already stored in recordedPostLinks for earlier hashtags are skipped,
                        // and count tracks how many links were kept.
                        if (href != null && href.Contains("B"))
                        {
                            foreach (string final in recordedPostLinks)
                            {
                                if (href == final)
                                {
                                    flagPhoto = true;
                                    break;
                                }
                            }
                            if (flagPhoto)
                            {
                                flagPhoto = false;
                                continue;
                            }
                            photoLink.Add(href);

                            count++;
                            Console.WriteLine(count);
                        }
                        else
                            continue;

                    }


                    //Уникализация ссылок
                    bigMsg = "Сравниваем локации \nстраны::" + name + "\nпо хэштегу::\n#" + hash;
                    form.ClickBtn4();

                    photolinkDistinct.Clear();
                    // Distinct leaves one copy of each post link; photolinkDistinct is rebuilt for
                    // every hashtag.
                    photolinkDistinct = photoLink.Distinct().ToList();
                    Console.WriteLine("Список после сокращения{0}", photolinkDistinct.Count());
                    countMsg = photolinkDistinct.Count();

                    //Проверка локации внутри изображения
                    foreach (string final in photolinkDistinct)
                    {
                        countMsg--;
                        ltlMsg = countMsg + "::Сравниваем локации";
                        form.ClickBtn5();
                        // Each candidate post is opened, and the text of its link of class O4GlU
                        // is compared by exact, case-sensitive equality with every name in
                        // geoTags; posts without that link are skipped silently.
                        driver.Navigate().GoToUrl(final);
                        countScroll++;
                        Console.WriteLine(countScroll);

                        try
                        {
                            // Работа с XPath, поиск элементов
                            accountLocation = driver.FindElement(By.XPath("//a[@class='O4GlU']")).Text;
                            //Если есть такой тег гео
                            foreach (string st in geoTags)
                            {
                                // - то добавляем в спис для дальнейшего сбора текста
                                if (st == accountLocation)
                                {
                                   
                                    // A name listed twice in geoTags adds the post twice; the
                                    // Distinct below removes the extra copy.
                                    finalyList.Add(final);
                                }
                            }
                        }
                        catch (NoSuchElementException)
                        { }

                    }
                    Console.WriteLine("FinalyList");

                    bigMsg = "Собираем логины аккаунтов";
                    form.ClickBtn4();

                 
                   
                    //Уникализация списка
                    finalyListDistinct = finalyList.Distinct().ToList();
                    // finalyList is emptied only after all hashtags, so this list also holds posts
                    // matched for earlier hashtags; their accounts are found in nickList and
                    // skipped, unless the earlier visit failed and stored "NULL".
                    foreach (string final in finalyListDistinct)
                        Console.WriteLine(final);

                    countScroll = 0; //Обнуление данных переменной по прокрутке

                    //Непосредственный сбор данных по спискам
                    countMsg = finalyListDistinct.Count();

                    foreach (string final in finalyListDistinct)
                    {
                        // Pauses 5 s once, when the remaining count equals half the total by
                        // integer division. With 9 posts, Count/2 is 4, which is reached before
                        // the sixth visit. With 1 post it is 0 and is never hit, because countMsg
                        // is checked before it drops.
                        if (countMsg == finalyListDistinct.Count / 2)
                        {
                            Thread.Sleep(5000);
                        }
                        countMsg--;
                        ltlMsg = countMsg + "::Собираю логины аккаунтов";
                        form.ClickBtn5();
                        driver.Navigate().GoToUrl(final);
                        countScroll++;
                        Console.WriteLine(countScroll);
                        try
                        {
                            // The account name comes from the link of class 'FPmhX notranslate
                            // nJAzx'; if that link is missing, the outer catch adds "NULL" to all
                            // eight lists, so the visit still fills one aligned entry.
                            accName = driver.FindElement(By.XPath("//a[@class='FPmhX notranslate nJAzx']")).Text;
                            // An account already in nickList is skipped without adding anything,
                            // so each account is recorded once across all hashtags.
                            foreach (string nick in nickList)
                            {
                                if (accName == nick)
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (flag)
                            {
                                flag = false;
                                continue;
                            }

                            try
                            {
                                accountLocation = driver.FindElement(By.XPath("//a[@class='O4GlU']")).Text;
                                // The post's place text is stored, or "NULL" when the post has no
                                // place link.
                                geoList.Add(accountLocation);
                            }
                            catch (NoSuchElementException)
                            {
                                geoList.Add("NULL"); 
                            }

                            try
                            {
                                // The current hashtag is stored with a leading #.
                                hashListEx.Add("#" + hash);
                            }
                            catch (Exception)
                            {
                                hashListEx.Add("NULL"); 
                            }    

                            // The post link and the account name are stored before accName is
                            // reused for the bio and website, so this order must stay.
                            recordedPostLinks.Add(final);
                            nickList.Add(accName);
                            try
                            {
                                // Clicks the author link in the post header by absolute path to
                                // open the profile, then waits 2 s before reading the bio from the
                                // span under class -vDIg. If either element is missing, bio, phone
                                // and email all become "NULL", which keeps the lists aligned.
                                driver.FindElement(By.XPath("/html[1]/body[1]/span[1]/section[1]/main[1]/div[1]/div[1]/article[1]/header[1]/div[2]/div[1]/div[1]/h2[1]/a[1]")).Click();
                                Thread.Sleep(2000);
                                accName = driver.FindElement(By.XPath("//div[@class='-vDIg']/span")).Text;
                                // Only the exact Environment.NewLine sequence, \r\n on Windows, is
                                // replaced with a space; other line breaks stay in the stored
                                // text.
                                accName = accName.Replace(Environment.NewLine, " ");
                                textList.Add(accName);

                                //фильтр по телефону
                                Match match = Regex.Match(accName, @"([1-9])+(?:-?\d){4,}");
                                // The pattern needs a digit 1-9 followed by at least four more
                                // digits, each optionally after one hyphen, so at least five
                                // digits in all; only the first match is kept. For "call
                                // 8-900-123" the match is "8-900-123", while "tel 12" gives no
                                // match and "NULL" is stored.
                                string extrackPhone = match.ToString();
                                if (String.IsNullOrEmpty(extrackPhone))
                                    phones.Add("NULL");
                                else
                                    phones.Add(extrackPhone);


                                // Фильтр по почте
                                Match match_email = Regex.Match(accName, @"\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*");
                                string extrackMail = match_email.ToString();
                                if (String.IsNullOrEmpty(extrackMail))
                                    emails.Add("NULL");
                                else
                                    emails.Add(extrackMail);
                               
                            }
                            catch (NoSuchElementException)
                            {
                                textList.Add("NULL");
                                phones.Add("NULL");
                                emails.Add("NULL");
                            }
                            try
                            {
                                Thread.Sleep(2000);
                                // The website link of class yLUwa is read after another 2 s, or
                                // "NULL" is stored if it is absent, so siteList gets an entry on
                                // every path.
                                accName = driver.FindElement(By.XPath("//a[@class='yLUwa']")).Text;
                                siteList.Add(accName);
                            }
                            catch (NoSuchElementException)
                            {
                                siteList.Add("NULL");
                            }

                        }
                        catch (NoSuchElementException)
                        {
                            // All eight lists receive "NULL" together so that the indexes stay
                            // aligned.
                            recordedPostLinks.Add("NULL");
                            textList.Add("NULL");
                            nickList.Add("NULL");
                            siteList.Add("NULL");
                            phones.Add("NULL");
                            emails.Add("NULL");
                            hashListEx.Add("NULL");
                            geoList.Add("NULL");
                        }
                    }
                    
                    // photoLink is emptied per hashtag so the next tag's filter starts fresh.
                    photoLink.Clear();
                   
                }


                #region Декструкция массивов
                bigMsg = "Заношу в excel";
                form.ClickBtn4();
                // The eight lists are passed index-aligned, with one entry for each post visit
                // that was not skipped.
                ExcelOut excelOut = new ExcelOut(recordedPostLinks, nickList, textList, siteList, phones, emails, geoList,hashListEx);
                excelOut.DisplayInExcel();

                bigMsg = "Готово!";
                form.ClickBtn4();
                form.PictureBox1_Not_Active();

                ltlMsg = string.Empty;
                form.ClickBtn5();
                bigMsg = "";
                form.ClickBtn4();
            }
            catch (Exception e)
            {
                // Shows the full exception text for any failure not handled by the inner catches.
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            finally
            {
                // Every shared list is emptied after the export, or after a failure, so that a later
                // call on this instance starts clean, including geoTags, which the next run refills.
                recordedPostLinks.Clear();

                //Отчистка листов от данных GC

                cityElements.Clear();
                citiesNames.Clear();
                citiesLinks.Clear();
                finalyListDistinct.Clear();
                locationsNames.Clear();
                geoTags.Clear();
                linksToClick.Clear();
                nickLists.Clear();
                matchingLinks.Clear();
                photoLink.Clear();
                finalyList.Clear();
                nickList.Clear();
                textList.Clear();
                siteList.Clear();
                finallyFinallyDistinctLists.Clear();
                phones.Clear();
                emails.Clear();
                geoList.Clear();
                hashListEx.Clear();
                photolinkDistinct.Clear();

                // Ends the browser session opened at the start of this run.
                driver?.Quit();
                GC.Collect();
                #endregion
            }

        }
        #endregion

    }
}
