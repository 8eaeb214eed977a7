// Stand-in for the bank-card info service that AliPayClient calls (GET
// /validateAndCacheCardInfo.json, and /combo.png on the image host apimg.alipay.com), which cannot
// be reached from here. It validates a card number by the Luhn check and a small table of card
// bins, and serves a blank logo.
using System.Net;
using System.Text;
using System.Text.Json;
using System.Web;

namespace RALNOZA.Stubs
{
    public class CardInfoServiceStandIn : HttpMessageHandler
    {
        /// <summary>
        /// Card bin => (bank code, card type code).
        /// </summary>
        private static readonly Dictionary<string, (string Bank, string CardType)> Bins = new()
        {
            { "622202", ("ICBC", "DC") },
            { "625330", ("ICBC", "CC") },
            { "622848", ("ABC", "DC") },
            { "621661", ("BOC", "DC") },
            { "436742", ("CCB", "DC") },
            { "622700", ("CCB", "DC") },
            { "622262", ("COMM", "DC") },
            { "621799", ("PSBC", "DC") },
            { "622588", ("CMB", "DC") },
            { "439225", ("CMB", "CC") }
        };

        /// <summary>
        /// A 1x1 transparent PNG.
        /// </summary>
        private static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var query = HttpUtility.ParseQueryString(request.RequestUri.Query);
            var response = new HttpResponseMessage(HttpStatusCode.OK);
            switch (request.RequestUri.AbsolutePath)
            {
                case "/validateAndCacheCardInfo.json":
                    response.Content = new StringContent(JsonSerializer.Serialize(Validate(query["cardNo"] ?? "")), Encoding.UTF8, "application/json");
                    break;
                case "/combo.png" when request.RequestUri.Host == "apimg.alipay.com" && !string.IsNullOrEmpty(query["t"]):
                    response.Content = new ByteArrayContent(BlankPng);
                    break;
                default:
                    response.StatusCode = HttpStatusCode.NotFound;
                    break;
            }
            return Task.FromResult(response);
        }

        private static object Validate(string cardNo)
        {
            var bin = Bins.Keys.FirstOrDefault(cardNo.StartsWith);
            if (bin == null || !Luhn(cardNo))
            {
                return new { validated = false, key = cardNo, stat = "ok" };
            }
            return new { cardType = Bins[bin].CardType, bank = Bins[bin].Bank, key = cardNo, validated = true, stat = "ok" };
        }

        private static bool Luhn(string cardNo)
        {
            if (cardNo.Length < 12 || !cardNo.All(char.IsAsciiDigit))
            {
                return false;
            }
            var sum = cardNo.Reverse().Select((c, i) => (c - '0') * (i % 2 == 1 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d);
            return sum % 10 == 0;
        }
    }
}
