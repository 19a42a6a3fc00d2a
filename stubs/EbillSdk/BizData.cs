// Stand-in for the HTKY e-bill SDK's business data (EbillSdk.BizData.Request and .Response): the fields the program
// fills in and reads, serialized as JSON under these names.
using System.Collections.Generic;

namespace EbillSdk.BizData.Request
{
    public class PrintRequest
    {
        public string deliveryConfirm;
        public List<PrintDetail> EDIPrintDetailList;
    }

    public class BillCodeFeedbackRequest
    {
        public List<PrintDetail> createPrintFeedbackList;
    }

    /// <summary>One order: its id, sender, receiver and goods; mailNo only when cancelling.</summary>
    public class PrintDetail
    {
        public string txLogisticID;
        public string mailNo;
        public string sendMan;
        public string sendProvince;
        public string sendCity;
        public string sendCounty;
        public string sendManAddress;
        public string sendManPhone;
        public string receiveMan;
        public string receiveProvince;
        public string receiveCity;
        public string receiveCounty;
        public string receiveManAddress;
        public string receiveManPhone;
        public string itemName;
        public double itemWeight;
        public long itemCount;
        public string remark;
    }
}

namespace EbillSdk.BizData.Response
{
    public class PrintResponse
    {
        public string result;
        public List<PrintDetail> EDIPrintDetailList;
    }

    /// <summary>One waybill: its number and the routing marks printed on it.</summary>
    public class PrintDetail
    {
        public string mailNo;
        public string markDestination;
        public string pkgCode;
        public string billProvideSiteCode;
        public string billProvideSiteName;
        public string sortingCode;
    }
}
