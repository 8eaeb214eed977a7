/*
 * Static access point for fixed app settings and runtime environment flags. Each of the two
 * AppSetting properties builds a new instance on every read, and both use DefaultProvidersId. The
 * lookup methods search one-element arrays of these settings. Each environment flag compares an
 * enum name with the ASPNETCORE_ENVIRONMENT variable, ignoring case, and caches the answer on
 * first read, so later changes to the variable are not seen.
 */
using System;
using System.Linq;

namespace RALNOZA.Utils
{
    public static class AlUtils
    {

        /// <summary>
        /// A new instance is built on every read, so changes made to a returned object are not seen
        /// by the next read.
        /// </summary>
        public static AppSetting QCWxApp
        {
            get
            {
                return new AppSetting("YOUR_WX_APP_ID",
                    "YOUR_WX_APP_SECRET", DefaultProvidersId, CloudType.起晨小程序);
            }
        }

        public static AppSetting QCGZH
        {
            get
            {
                return new AppSetting("YOUR_WX_APP_ID",
                  "YOUR_WX_APP_SECRET", DefaultProvidersId, CloudType.起晨公众号);
            }
        }

        #region 参数
        /// <summary>
        /// The same constant GUID is parsed on every read. Both app settings and GetProviderIds use
        /// it.
        /// </summary>
        public static Guid DefaultProvidersId
        {
            get
            {
                return new Guid("87e58c9e-5a33-4624-a697-cbf18cb75a71");
            }
        }
        #endregion

        #region 环境
        /// <summary>
        /// Null means the flag has not been checked yet, and the first read of IsDevelopment fills
        /// it. The other three flags work the same way, each on its own backing field.
        /// </summary>
        private static bool? _IsDevelopment { get; set; }
        public static bool IsDevelopment
        {
            get
            {
                if (!_IsDevelopment.HasValue)
                {
                    _IsDevelopment = Check(ENVIRONMENT.Development);
                }
                return _IsDevelopment.Value;
            }
        }

        private static bool? _IsProduction { get; set; }
        public static bool IsProduction
        {
            get
            {
                if (!_IsProduction.HasValue)
                {
                    _IsProduction = Check(ENVIRONMENT.Production);
                }
                return _IsProduction.Value;
            }
        }

        private static bool? _IsPreview { get; set; }
        public static bool IsPreview
        {
            get
            {
                if (!_IsPreview.HasValue)
                {
                    _IsPreview = Check(ENVIRONMENT.Preview);
                }
                return _IsPreview.Value;
            }
        }

        private static bool? _IsRelease { get; set; }
        public static bool IsRelease
        {
            get
            {
                if (!_IsRelease.HasValue)
                {
                    _IsRelease = Check(ENVIRONMENT.Release);
                }
                return _IsRelease.Value;
            }
        }

        /// <summary>
        /// True when the enum member's name equals the variable ignoring case, so Production
        /// matches "production". When the variable is unset, the comparison is against null and
        /// gives false.
        /// </summary>
        private static bool Check(ENVIRONMENT environment)
        {
            return environment.ToString().Equals(Environment.GetEnvironmentVariable("ASPNETCORE_ENVIRONMENT"), StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        /// <summary>
        /// Only QCWxApp is searched, matched by AppId ignoring case, and null comes back when
        /// nothing matches. A null appId throws, because Equals is called on it.
        /// </summary>
        public static AppSetting GetAppSetting(string appId)
        {
            return new[] { QCWxApp }.FirstOrDefault(q => appId.Equals(q.AppId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Searches QCGZH only; returns null when nothing matches.
        /// </summary>
        public static AppSetting GetGzhAppSetting(Guid providerId)
        {
            return new[] { QCGZH }.FirstOrDefault(q => q.ProvidersId == providerId);
        }

        /// <summary>
        /// Returns a one-element array holding DefaultProvidersId.
        /// </summary>
        public static Guid[] GetProviderIds()
        {
            return new[] { DefaultProvidersId };
        }
    }

    /// <summary>
    /// Holds an app id and secret together with a provider id and an optional CloudType.
    /// </summary>
    public class AppSetting
    {
        public AppSetting(string appId, string secret, Guid providersId, CloudType? cloudType)
        {
            AppId = appId;
            Secret = secret;
            ProvidersId = providersId;
            CloudType = cloudType;
        }
        public string AppId { get; set; }
        public string Secret { get; set; }

        public Guid ProvidersId { get; set; }

        public CloudType? CloudType { get; set; }

    }




}
