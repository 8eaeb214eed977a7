/*
 * Checks identity details against a remote HTTP service, either an ID number with a name or a bank
 * card with both. Each call builds a signed query string from IdCardParam, reads the JSON reply
 * into RealNameClientResultDto, and maps its result code to a success flag and a message. When
 * AlUtils reports development or release mode, both checks succeed at once without a request.
 */
using System;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;

namespace RALNOZA.Utils
{
    [Obsolete]
    public class RealNameClient
    {
        private readonly HttpClient httpClient;

        public RealNameClient(HttpClient httpClient)
        {
            this.httpClient = httpClient;
            // Setting BaseAddress on the injected HttpClient lets the calls below use relative
            // paths. HttpClient only accepts this before it sends its first request.
            this.httpClient.BaseAddress = new Uri("https://api.shumaidata.com");
        }

        public async Task<(bool, string, IIdCard)> IdCardNameAsycn(string idCard, string name)
        {
            // The stub result echoes the given number and name, and leaves gender, birthday and
            // address unset.
            if (AlUtils.IsDevelopment || AlUtils.IsRelease)
            {
                return (true, string.Empty, new IdCardInfo
                {
                    IdCardNo = idCard,
                    Card = new IdCard
                    {
                        IdCardNo = idCard,
                        Name = name
                    }
                });
            }

            var url = "/v4/id_card/check";
            var idCardParam = new IdCardParam { name = name, idcard = idCard };
            // The anonymous object picks which IdCardParam members go into the query. The bank
            // card number is left out here.
            var param = ModelExtension.ToUriParam(new { idCardParam.appid, idCardParam.timestamp, idCardParam.sign, idCardParam.name, idCardParam.idcard });
            var res = await httpClient.GetStringAsync(url + "?" + param);
            var result = res.ToObject<RealNameClientResultDto<IdCardInfoDto>>();

            if (result.Success)
            {
                // Birthday is read as eight digits split 4+2+2 into year, month and day, then
                // joined with dashes for DateTime.Parse.
                if (result.Data.result == IdCardInfoDtoResult.一致)
                {
                    var cardInfo = new IdCardInfo()
                    {
                        IdCardNo = idCard,
                        Card = new IdCard()
                        {
                            Gender = GetGender(result.Data.sex),
                            Address = result.Data.address,
                            Name = name,
                            Birthday = DateTime.Parse(
                                $"{result.Data.birthday.Substring(0, 4)}-{result.Data.birthday.Substring(4, 2)}-{result.Data.birthday.Substring(6)}")
                        }
                    };
                    return (true, string.Empty, cardInfo);
                }

                if (result.Data.result == IdCardInfoDtoResult.不一致)
                {
                    // A mismatch uses the service's desc text and falls back to a fixed message.
                    return (false, result.Data.desc ?? "当前身份证号和姓名不一致", null);
                }

                if (result.Data.result == IdCardInfoDtoResult.无记录)
                {
                    return (false, "当前身份证号和姓名查询无记录", null);
                }

                // Any other code, including 已注销 or a missing result, fails with a null message.
                return (false, null, null);
            }

            // When the service reports failure, its Msg is returned as the reason.
            return (false, result.Msg, null);
        }

        /// <summary>
        /// Three-factor bank card check; a failed answer gives the service's message, as in the ID
        /// check.
        /// </summary>
        public async Task<(bool, string)> BankCardAsync(string idCard, string name, string BankCard)
        {
            if (AlUtils.IsDevelopment || AlUtils.IsRelease) return (true, string.Empty);

            var url = "/v4/bankcard3/check";
            var idCardParam = new IdCardParam { name = name, idcard = idCard, bankcard = BankCard };
            var param = ModelExtension.ToUriParam(new { idCardParam.appid, idCardParam.timestamp, idCardParam.sign, idCardParam.name, idCardParam.idcard, idCardParam.bankcard });
            var res = await httpClient.GetStringAsync(url + "?" + param);
            var result = res.ToObject<RealNameClientResultDto<IdCardInfoDto>>();
            // The bank-card reply reuses IdCardInfoDto, and only its result field is read.
            if (!result.Success) return (false, result.Msg);

            if (result.Data.result == IdCardInfoDtoResult.一致)
            {
                return (true, string.Empty);
            }

            if (result.Data.result == IdCardInfoDtoResult.不一致)
            {
                return (false, "银行卡与用户信息不一致");
            }

            if (result.Data.result == IdCardInfoDtoResult.无记录)
            {
                return (false, "当前银行卡数据未认证");
            }

            if (result.Data.result == IdCardInfoDtoResult.已注销)
            {
                return (false, "当前银行卡已注销");
            }

            // A missing or unlisted result code fails with a null message.
            return (false, null);
        }

        /// <summary>
        /// Any value other than the two case labels, including null, maps to Gender.男.
        /// </summary>
        internal static Gender GetGender(string sex)
        {
            switch (sex)
            {
                case "男":
                    return Gender.男;
                case "女":
                    return Gender.女;
                default:
                    return Gender.男;
            }
        }
    }
}
