/*
 * Runs RealNameClient and AliPayClient on HttpClient instances whose handlers answer from seeded
 * data. The tests check the tuples returned for matching, mismatching and unknown input. Identity
 * checks give a flag, a message and card details; bank checks give a flag and a message; card
 * lookups give null for input they cannot resolve.
 */
using Newtonsoft.Json;
using RALNOZA.Stubs;
using RALNOZA.Utils;

#pragma warning disable CS0612 // RealNameClient is marked obsolete
namespace RALNOZA.Tests
{
    public class RemoteServiceTests
    {
        private const string IdCardNo = "11010119900307123X";
        private const string OtherIdCardNo = "110101198512120026";

        /// <summary>
        /// The handler is seeded with two people and two bank cards for the first ID number, one of
        /// them cancelled; each call builds a new client.
        /// </summary>
        private static RealNameClient RealNameClient() => new(new HttpClient(
            new RealNameServiceStandIn("YOUR_APP_ID", "YOUR_APP_SECRET")
                .AddPerson("张三", IdCardNo, "北京市东城区")
                .AddPerson("李四", OtherIdCardNo, "北京市西城区")
                .AddBankCard("6222021001123456789", IdCardNo)
                .AddBankCard("6228480012345678903", IdCardNo, cancelled: true)));

        [Fact]
        public async Task IdCardName_MatchMismatchAndNoRecord()
        {
            var client = RealNameClient();
            var (ok, msg, info) = await client.IdCardNameAsycn(IdCardNo, "张三");
            Assert.True(ok);
            // Success comes with an empty message and the card details from the reply.
            Assert.Equal("", msg);
            Assert.Equal("张三", info.Card.Name);
            Assert.Equal(Gender.男, info.Card.Gender);
            Assert.Equal(new DateTime(1990, 3, 7), info.Card.Birthday);
            Assert.Equal("北京市东城区", info.Card.Address);

            // Failures give false, a message and null details, both for a name mismatch and for an
            // ID number with no record.
            Assert.Equal((false, "身份证号与姓名不一致", null), await client.IdCardNameAsycn(IdCardNo, "王五"));
            Assert.Equal((false, "当前身份证号和姓名查询无记录", null), await client.IdCardNameAsycn("110101200001010011", "王五"));
        }

        [Fact]
        public async Task IdCardName_FemaleFromSeventeenthDigit()
        {
            var (_, _, info) = await RealNameClient().IdCardNameAsycn(OtherIdCardNo, "李四");
            // The second person is expected to come back female, unlike the first.
            Assert.Equal(Gender.女, info.Card.Gender);
            Assert.Equal(new DateTime(1985, 12, 12), info.Card.Birthday);
        }

        [Fact]
        public async Task BankCard_EachResult()
        {
            var client = RealNameClient();
            Assert.Equal((true, ""), await client.BankCardAsync(IdCardNo, "张三", "6222021001123456789"));
            // A card registered to another person, an unknown card and the cancelled card each
            // give their own message.
            Assert.Equal((false, "银行卡与用户信息不一致"), await client.BankCardAsync(OtherIdCardNo, "李四", "6222021001123456789"));
            Assert.Equal((false, "当前银行卡数据未认证"), await client.BankCardAsync(IdCardNo, "张三", "6222020000000000000"));
            Assert.Equal((false, "当前银行卡已注销"), await client.BankCardAsync(IdCardNo, "张三", "6228480012345678903"));
            // A handler built with a different second credential rejects the request's signature.
            var unsigned = new RealNameClient(new HttpClient(new RealNameServiceStandIn("YOUR_APP_ID", "other")));
            Assert.Equal((false, "签名错误"), await unsigned.BankCardAsync(IdCardNo, "张三", "6222021001123456789"));
        }

        [Fact]
        public async Task BankName_ValidCardsOnly()
        {
            var client = new AliPayClient(new HttpClient(new CardInfoServiceStandIn()));
            var debit = await client.GetBankNameAsync("6222021001123456789");
            Assert.Equal("ICBC", debit.bank);
            Assert.Equal("中国工商银行", debit.bankName);
            Assert.Equal("储蓄卡", debit.cardTypeName);
            Assert.Equal("信用卡", (await client.GetBankNameAsync("4392250012345673")).cardTypeName);

            // A number that differs from the valid one only in its last digit, an unknown prefix
            // and blank input all give null.
            Assert.Null(await client.GetBankNameAsync("6222021001123456780"));
            Assert.Null(await client.GetBankNameAsync("9999990012345670"));
            Assert.Null(await client.GetBankNameAsync(" "));
        }

        [Fact]
        public async Task BankLogo_ForACodeOnly()
        {
            var client = new AliPayClient(new HttpClient(new CardInfoServiceStandIn()));
            var logo = await client.GetBankLogoAsync("ICBC");
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, Convert.FromBase64String(logo.logo)[..4]);
            // The serialized result keeps bankName as an empty string instead of leaving it out.
            Assert.Contains("\"bankName\":\"\"", JsonConvert.SerializeObject(logo));
            Assert.Null(await client.GetBankLogoAsync(""));
        }
    }
}
