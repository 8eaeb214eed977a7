// Stand-in for the real-name verification service that RealNameClient calls (GET /v4/id_card/check
// and /v4/bankcard3/check), which cannot be reached from here. It answers in process, from a small
// register that the caller fills, after checking the request's sign the way the service does.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;

namespace RALNOZA.Stubs
{
    public class RealNameServiceStandIn : HttpMessageHandler
    {
        private readonly string appId;
        private readonly string secret;
        private readonly Dictionary<string, (string Name, string Address)> people = new();
        private readonly Dictionary<string, (string IdCardNo, bool Cancelled)> bankCards = new();

        public RealNameServiceStandIn(string appId, string secret)
        {
            this.appId = appId;
            this.secret = secret;
        }

        public RealNameServiceStandIn AddPerson(string name, string idCardNo, string address)
        {
            people[idCardNo] = (name, address);
            return this;
        }

        public RealNameServiceStandIn AddBankCard(string cardNo, string ownerIdCardNo, bool cancelled = false)
        {
            bankCards[cardNo] = (ownerIdCardNo, cancelled);
            return this;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var query = HttpUtility.ParseQueryString(request.RequestUri.Query);
            string name = query["name"], idCard = query["idcard"];
            var sign = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes($"{appId}&{query["timestamp"]}&{secret}")));
            object answer;
            if (query["appid"] != appId || query["sign"] != sign)
            {
                answer = new { success = false, code = 401, msg = "签名错误" };
            }
            else if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(idCard))
            {
                answer = new { success = false, code = 400, msg = "姓名和身份证号不能为空" };
            }
            else
            {
                var data = request.RequestUri.AbsolutePath switch
                {
                    "/v4/id_card/check" => CheckIdCard(idCard, name),
                    "/v4/bankcard3/check" => CheckBankCard(idCard, name, query["bankcard"]),
                    _ => null
                };
                if (data == null)
                {
                    return Task.FromResult(new HttpResponseMessage(HttpStatusCode.NotFound));
                }
                answer = new { success = true, code = 200, msg = "成功", data };
            }
            return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(JsonSerializer.Serialize(answer), Encoding.UTF8, "application/json")
            });
        }

        private object CheckIdCard(string idCard, string name)
        {
            var order_no = Guid.NewGuid().ToString("N");
            if (!people.TryGetValue(idCard, out var person))
            {
                return new { result = 2, order_no, desc = "无记录" };
            }
            if (person.Name != name)
            {
                return new { result = 1, order_no, desc = "身份证号与姓名不一致" };
            }
            var sex = (idCard[16] - '0') % 2 == 1 ? "男" : "女";
            return new { result = 0, order_no, desc = "一致", sex, birthday = idCard.Substring(6, 8), person.Address };
        }

        private object CheckBankCard(string idCard, string name, string bankCard)
        {
            var order_no = Guid.NewGuid().ToString("N");
            if (string.IsNullOrEmpty(bankCard) || !bankCards.TryGetValue(bankCard, out var card))
            {
                return new { result = 2, order_no, desc = "无记录" };
            }
            if (card.Cancelled)
            {
                return new { result = 4, order_no, desc = "已注销" };
            }
            var owner = people.TryGetValue(card.IdCardNo, out var person) ? person.Name : null;
            if (card.IdCardNo != idCard || owner != name)
            {
                return new { result = 1, order_no, desc = "不一致" };
            }
            return new { result = 0, order_no, desc = "一致" };
        }
    }
}
