namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// 天天快递: its label carries the same two Code39 barcodes as ZTO's.
    /// </summary>
    public class WlbTTKDEX : WlbZTO
    {
        public override string Code
        {
            get { return "TTKDEX"; }
        }

        public override string Name
        {
            get { return "天天快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressTtkd.frx"; }
        }
    }
}
