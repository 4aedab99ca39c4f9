/*
 * The main window: it holds one Parse and starts its two jobs on background threads, so the window
 * keeps drawing while Chrome works. Parse reports back through ClickBtn4, ClickBtn5 and the
 * PictureBox1 methods from its own thread, and each of them passes to the window's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Parser_v2._0
{
    public partial class Form1 : Form
    {
        private Parse parse = new Parse();

        public Form1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text;
            if (String.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("Введите название страны!");
                return;
            }
            new Thread(() => parse.ParseSomeCountries(name, this)) { IsBackground = true }.Start();
        }

        // Хэштеги из txt файла: по одному в строке, пустые строки пропускаются
        private void button2_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            listBox1.Items.Clear();
            foreach (string line in File.ReadAllLines(openFileDialog1.FileName))
                if (!String.IsNullOrWhiteSpace(line))
                    listBox1.Items.Add(line.Trim());
        }

        private void button3_Click(object sender, EventArgs e)
        {
            string name = textBox1.Text;
            if (String.IsNullOrWhiteSpace(name))
            {
                MessageBox.Show("Введите название страны!");
                return;
            }
            if (listBox1.Items.Count == 0)
            {
                MessageBox.Show("Загрузите хэштеги!");
                return;
            }
            List<string> hashtags = listBox1.Items.Cast<string>().ToList();
            int countScroll = (int)numericUpDown1.Value;
            new Thread(() => parse.GoParse(name, hashtags, this, countScroll)) { IsBackground = true }.Start();
        }

        public void ClickBtn4()
        {
            Invoke(new Parse.InvokeDelegate(() => label1.Text = parse.bigMsg));
        }

        public void ClickBtn5()
        {
            Invoke(new Parse.InvokeDelegate(() => label2.Text = parse.ltlMsg));
        }

        public void PictureBox1_Active()
        {
            Invoke(new Parse.InvokeDelegate(() => pictureBox1.Visible = true));
        }

        public void PictureBox1_Not_Active()
        {
            Invoke(new Parse.InvokeDelegate(() => pictureBox1.Visible = false));
        }
    }
}
