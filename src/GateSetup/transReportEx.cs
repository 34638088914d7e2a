namespace GateSetup
{
    /// <summary>
    /// The "w/Misc Fields" layout of the reports in frmSelectReport; Crystal generates this class from transReportEx.rpt.
    /// </summary>
    public class transReportEx : CrystalDecisions.CrystalReports.Engine.ReportClass
    {
    }
}
