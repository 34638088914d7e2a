/*
 * Report window; the constructor only lays out its docked viewer.
 */
using System;
using System.Windows.Forms;

namespace GateSetup
{
    public partial class frmReport : Form
    {
        public frmReport()
        {
            InitializeComponent();
        }
    }
}
