/*
 * Checks small helpers against fixed expectations: MD5 hashing of text and streams, the distance
 * between two coordinates, cache key and IM account formats, and the settings AlUtils exposes. It
 * also checks that AlUtils reads the environment only once.
 */
using System.Text;
using RALNOZA.Utils;
using RALNOZA.Utils.Utils;

namespace RALNOZA.Tests
{
    public class KeyTests
    {
        /// <summary>
        /// Text is encoded as UTF-8, and the string and stream overloads of GetHash must agree on
        /// it.
        /// </summary>
        private static MemoryStream Stream(string text) => new(Encoding.UTF8.GetBytes(text));

        [Fact]
        public void Md5_TextStreamsAndComparison()
        {
            // The expected hash is upper-case hex pairs joined by dashes.
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", Md5Utils.GetHash("abc"));
            Assert.Equal(Md5Utils.GetHash("abc"), Md5Utils.GetHash(Stream("abc")));
            Assert.True(Md5Utils.isValidFileContent(Stream("same"), Stream("same")));
            Assert.False(Md5Utils.isValidFileContent(Stream("same"), Stream("other")));
        }

        [Fact]
        public void GetDistance_KnownDistanceAndMissingCoordinate()
        {
            // Exact equality means the result comes back already rounded; a missing coordinate
            // gives null instead of a number.
            Assert.Equal(111.3195, GeographyUtils.GetDistance(0, 0, 0, 1));
            Assert.Equal(0, GeographyUtils.GetDistance(31.2, 121.5, 31.2, 121.5));
            Assert.Null(GeographyUtils.GetDistance(null, 0, 0, 1));
        }

        [Fact]
        public void CacheKeysAndImAccount()
        {
            var id = Guid.Parse("0f8fad5b-d9cb-469f-a165-70867728950e");
            Assert.Equal("RALNOZA.Base.Model.Entity.Users", CacheKeyUtils.User());
            // With an id the key is the type's full name, a colon and the id; Token without a
            // version keeps the trailing colon.
            Assert.Equal("RALNOZA.Base.Model.Entity.Users:0f8fad5b-d9cb-469f-a165-70867728950e", CacheKeyUtils.User(id));
            Assert.Equal("Token", CacheKeyUtils.Token());
            Assert.Equal("Token:0f8fad5b-d9cb-469f-a165-70867728950e:2", CacheKeyUtils.Token(id, 2));
            Assert.Equal("Token:0f8fad5b-d9cb-469f-a165-70867728950e:", CacheKeyUtils.Token(id));
            // The IM account is the Guid in lower case without dashes.
            Assert.Equal("0f8fad5bd9cb469fa16570867728950e", id.ToIMAccount());
        }

        [Fact]
        public void AlUtils_SettingsAndEnvironmentReadOnce()
        {
            Assert.Null(AlUtils.GetAppSetting("unknown"));
            var app = AlUtils.GetAppSetting(AlUtils.QCWxApp.AppId.ToLower());
            Assert.Equal((CloudType?)CloudType.起晨小程序, app.CloudType);
            Assert.Equal((CloudType?)CloudType.起晨公众号, AlUtils.GetGzhAppSetting(AlUtils.DefaultProvidersId).CloudType);
            Assert.Null(AlUtils.GetGzhAppSetting(Guid.NewGuid()));
            Assert.Equal(new[] { AlUtils.DefaultProvidersId }, AlUtils.GetProviderIds());
            Assert.Equal(CloudType.起晨公众号, AlUtils.QCGZH.CloudType);

            var was = Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT");
            var development = AlUtils.IsDevelopment;
            // The variable is switched to the opposite environment, yet IsDevelopment must keep
            // its first value; finally restores the variable for other tests.
            Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", development ? "Production" : "Development");
            try
            {
                Assert.Equal(development, AlUtils.IsDevelopment);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", was);
            }
        }
    }
}
