/*
 * Supplies this carrier's code, display name and report template, and reshapes a message before
 * printing: splits the receiver site and groups the express code for the label.
 */
namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    public class WlbYUNDA : WlbBase
    {
        #region 基本重建类

        public override string Code
        {
            get { return "YUNDA"; }
        }

        public override string Name
        {
            get { return "韵达快递"; }
        }

        public override string ReportFile
        {
            get { return "rptExpressYunda.frx"; }
        }

        public override Entities.ExpressMessage ReBuildForm(Entities.ExpressMessage form)
        {
            //打印快速查件号
            if (!string.IsNullOrEmpty(form.ReceiverSite))
            {
                string[] vFastSearch = form.ReceiverSite.Split(' ');
                // Only a value with exactly two space-separated parts is split, so "A B" gives
                // site "A" and Extend9 "B"; anything else stays unchanged.
                if (vFastSearch.Length == 2)
                {
                    form.ReceiverSite = vFastSearch[0];
                    form.Extend9 = vFastSearch[1];
                }
            }
            //打印面单上编码
            System.Text.StringBuilder vExpressCode = new System.Text.StringBuilder();
            for (int i = 0; i < form.ExpressCode.Length; i++)
            {
                vExpressCode.Append(form.ExpressCode[i]);
                // A space follows every fourth character, so "123456789" becomes "1234 5678 9",
                // and a code of eight characters ends with a space.
                if ((i + 1) % 4 == 0)
                    vExpressCode.Append(" ");
            }
            form.Extend10 = vExpressCode.ToString();
            // The same object passed in is changed and returned.
            return form;
        }

        #endregion 基本重建类
    }
}
