// Stand-in for the vendor back end's DeliveryTemplateService create/modify (freight templates), as DlgDeliveryTemplate
// posts them; listing and deleting are in BackEndExpress.cs.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Server
{
    public static class BackEndDelivery
    {
        /// <summary>param1 = the template as JSON; answers the new TemplateId.</summary>
        [Action("DeliveryTemplateService", "Create")]
        public static string Create(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            string error = Check(r, posted, 0);
            if (error != null)
            {
                return error;
            }
            JObject template = new JObject { ["OrganId"] = BackEnd.OrganId(r), ["TemplateId"] = Store.Current.NextId("TemplateId") };
            BackEnd.Merge(template, posted, "OrganId", "TemplateId", "CreateDate");
            template["CreateDate"] = DateTime.Now;
            Store.Current.List("DeliveryTemplate").Add(template);
            return (string)template["TemplateId"];
        }

        /// <summary>param1 = the template as JSON, found by its TemplateId; answers the TemplateId.</summary>
        [Action("DeliveryTemplateService", "Modify")]
        public static string Modify(Request r)
        {
            JObject posted = JObject.Parse(BackEnd.Param(r, 1));
            JObject template = BackEnd.Find(r, "DeliveryTemplate", "TemplateId", (string)posted["TemplateId"]);
            if (template == null)
            {
                return BackEnd.Error("63", "运费模板不存在");
            }
            string error = Check(r, posted, (int)posted["TemplateId"]);
            if (error != null)
            {
                return error;
            }
            BackEnd.Merge(template, posted, "OrganId", "TemplateId", "CreateDate");
            return (string)template["TemplateId"];
        }

        /// <summary>A name is required and unique among the caller's templates.</summary>
        private static string Check(Request r, JObject posted, int templateId)
        {
            string name = (string)posted["Name"];
            if (string.IsNullOrEmpty(name))
            {
                return BackEnd.Error("64", "请填写模板名称");
            }
            if (BackEnd.Mine(r, "DeliveryTemplate").Any(t => (string)t["Name"] == name && (int)t["TemplateId"] != templateId))
            {
                return BackEnd.Error("64", "已有名为“" + name + "”的运费模板");
            }
            return null;
        }
    }
}
