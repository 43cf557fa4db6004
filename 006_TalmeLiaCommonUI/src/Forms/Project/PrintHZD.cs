/*
 * Displays caller-supplied HTML in a web browser control and prints it when the button is pressed.
 * HTML must be set before the form loads, because the Load handler turns it into the browser's
 * document stream, and a null value makes GetBytes throw.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DSkin.Forms;
using DSkin.Controls;
using System.IO;

namespace TalmeLia.CommonUI.Forms.Project
{
    /// <summary>
    /// (三合一)打印回执单
    /// </summary>
    public partial class PrintHZD : DSkinForm
    {
        private string _HTML;
        public PrintHZD()
        {
            InitializeComponent();
        }
        public string HTML { get => _HTML; set => _HTML = value; }

        private void PrintHZD_Load(object sender, EventArgs e)
        {
            // The text is encoded with the system default code page, and Position is set to 0 so
            // the browser reads from the first byte.
            MemoryStream p = new MemoryStream(System.Text.Encoding.Default.GetBytes(this.HTML));
            p.Position = 0;
            //添加HTML作为网页浏览的数据流
            this.webBrowser1.DocumentStream = p;
        }
        private void btnPrintHZ_Click(object sender, EventArgs e)
        {
            if (!(e is MouseEventArgs) || ((MouseEventArgs)e).Button == MouseButtons.Left)
            {
                this.webBrowser1.Print();
            }
        }

        private void lblClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
