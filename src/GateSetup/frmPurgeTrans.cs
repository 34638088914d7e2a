/*
 * Dialog form whose constructor only builds the designer-made controls.
 */
using System;
using System.Windows.Forms;

namespace GateSetup
{
    public partial class frmPurgeTrans : Form
    {
        public frmPurgeTrans()
        {
            InitializeComponent();
        }
    }
}
