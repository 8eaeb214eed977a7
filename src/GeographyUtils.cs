/*
 * Computes the great-circle distance between two latitude/longitude points given in degrees, using
 * the haversine formula on a sphere of radius 6378.137 km. Returns kilometres, or null when any
 * coordinate is missing.
 */
using System;

namespace RALNOZA.Utils
{
    //地理坐标
    public static class GeographyUtils
    {
        private const double EARTH_RADIUS = 6378.137;
        private static double Rad(double d)
        {
            return d * Math.PI / 180.0;
        }
        public static double? GetDistance(double? lat1, double? lng1, double? lat2, double? lng2)
        {
            if (!lat1.HasValue || !lng1.HasValue || !lat2.HasValue || !lng2.HasValue)
            {
                return null;
            }
            double radLat1 = Rad(lat1.Value);
            double radLat2 = Rad(lat2.Value);
            double a = radLat1 - radLat2;
            double b = Rad(lng1.Value) - Rad(lng2.Value);
            double result = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(a / 2), 2) + Math.Cos(radLat1) * Math.Cos(radLat2) * Math.Pow(Math.Sin(b / 2), 2)));
            result = result * EARTH_RADIUS;
            // Rounding to four decimals keeps a precision of 0.1 m, e.g. 12.345678 km becomes
            // 12.3457.
            result = Math.Round(result * 10000) / 10000;
            return result;
        }
    }
}
