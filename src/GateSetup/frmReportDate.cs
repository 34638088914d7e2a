/*
 * Date dialog; the constructor only lays out picker and buttons.
 */
using System;
using System.Windows.Forms;

namespace GateSetup
{
    public partial class frmReportDate : Form
    {
        public frmReportDate()
        {
            InitializeComponent();
        }
    }
}
