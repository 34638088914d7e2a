namespace GateSetup
{
    /// <summary>
    /// The plain layout of the reports in frmSelectReport; Crystal generates this class from transReport.rpt.
    /// </summary>
    public class transReport : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
    }
}
