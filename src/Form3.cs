using System.Windows.Forms;

namespace Parser_v2._0
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }
    }
}
