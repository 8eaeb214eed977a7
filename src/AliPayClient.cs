using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Queries the card-info service under ccdcapi.alipay.com for bank card details.
    /// </summary>
    public class AliPayClient
    {
        private readonly HttpClient httpClient;

        public AliPayClient(HttpClient httpClient)
        {
            this.httpClient = httpClient;
            // Sets BaseAddress on the injected HttpClient, so that client must not have sent a
            // request yet.
            this.httpClient.BaseAddress = new Uri("https://ccdcapi.alipay.com");
        }

        /// <summary>
        /// 获取银行名称
        /// </summary>
        /// <param name="bankCard"></param>
        /// <returns></returns>
        public async Task<AliPayDto> GetBankNameAsync(string bankCard)
        {
            AliPayDto alipay = null;
            if (!string.IsNullOrWhiteSpace(bankCard))
            {
                // The card number is concatenated into the query unescaped.
                var url = "/validateAndCacheCardInfo.json?_input_charset=utf-8&cardNo=" + bankCard + "&cardBinCheck=true";

                var remoteData = await this.httpClient.GetStringAsync(url);
                if (!string.IsNullOrEmpty(remoteData))
                {
                    var result = JsonConvert.DeserializeObject<AliPayDto>(remoteData);
                    if (result.validated)
                    {
                        alipay = result;
                    }
                }
            }

            return alipay;
        }

        /// <summary>
        /// 获取银行logo
        /// </summary>
        /// <param name="cardCode"></param>
        /// <returns></returns>
        public async Task<AliPayDto> GetBankLogoAsync(string cardCode)
        {
            AliPayDto alipay = null;
            if (!string.IsNullOrWhiteSpace(cardCode))
            {
                // The logo comes from the image host, not the card-info host, and is kept as base64.
                var url = "https://apimg.alipay.com/combo.png?d=cashier&t=" + cardCode;

                var remoteData = await this.httpClient.GetByteArrayAsync(url);
                if (remoteData.Length > 0)
                {
                    alipay = new AliPayDto();
                    alipay.logo = Convert.ToBase64String(remoteData);
                }
            }

            return alipay;
        }

        public class AliPayDto
        {
            /// <summary>
            /// 卡类型
            /// </summary>
            public string cardType { get; set; }
            /// <summary>
            /// 银行卡类型名称
            /// </summary>
            public string cardTypeName { get { return GetCardTypeName(); } }
            /// <summary>
            /// 银行名
            /// </summary>
            public string bank { get; set; }
            /// <summary>
            /// 银行名称
            /// </summary>
            public string bankName { get { return GetBankName(); } }

            /// <summary>
            /// key and stat carry service fields as returned and are not interpreted here.
            /// </summary>
            public string key { get; set; }

            /// <summary>
            /// 银行logo
            /// </summary>
            public string logo { get; set; }
            /// <summary>
            /// 验证结果
            /// </summary>
            public bool validated { get; set; }

            public string stat { get; set; }

            /// <summary>
            /// 获取银行名称
            /// </summary>
            private string GetBankName()
            {
                // A null bank, as on a logo result, gives an empty name.
                if (bank != null && Const.BankInfo.ContainsKey(bank))
                {
                    return Const.BankInfo[bank];
                }
                return string.Empty;
            }
            /// <summary>
            /// 获取银行卡类型名称
            /// </summary>
            /// <returns></returns>
            private string GetCardTypeName()
            {
                // Unknown or null card types yield an empty name rather than an exception.
                if (cardType != null && Const.CardType.ContainsKey(cardType))
                {
                    return Const.CardType[cardType];
                }
                return string.Empty;
            }
        }
    }
}
