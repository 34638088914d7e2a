// Stand-in for the Crystal Reports runtime, which runs on Windows only. Holds just what GateSetup
// calls: a report keeps the DataSet given to SetDataSource, and the viewer shows the report's first
// table in a read-only grid, a row per record. Layouts, formulas, printing and export are not here.
using System.Data;
using System.Windows.Forms;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument
	{
		internal DataSet dataSource;

		public void SetDataSource(DataSet dataSet)
		{
			dataSource = dataSet;
		}
	}

	public class ReportClass : ReportDocument
	{
	}
}

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : DataGridView
	{
		object reportSource;

		public CrystalReportViewer()
		{
			ReadOnly = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
		}

		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				DataSource = ((CrystalDecisions.CrystalReports.Engine.ReportDocument)value).dataSource.Tables[0];
			}
		}
	}
}
