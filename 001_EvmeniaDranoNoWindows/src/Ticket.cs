namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// 登录凭证：登录成功后由后台返回，保存在 Utility.Ticket
    /// </summary>
    public class Ticket
    {
        public string TicketId { get; set; }
        public string OrganId { get; set; }
        public string UserId { get; set; }
        public string UserName { get; set; }
        public string NickName { get; set; }
    }
}
