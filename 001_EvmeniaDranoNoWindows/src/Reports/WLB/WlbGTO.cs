namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 国通快递: its label carries the same two Code39 barcodes as ZTO's.
    /// </summary>
    public class WlbGTO : WlbZTO
    {
        public override string Code
        {
            get { return "GTO"; }
        }

        public override string Name
        {
            get { return "国通快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressGto.frx"; }
        }
    }
}
