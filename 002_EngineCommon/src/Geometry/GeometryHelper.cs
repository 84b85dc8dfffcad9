using UnityEngine;

namespace EngineCommon.Geometry
{
    public static class GeometryHelper
    {
        /// <summary>
        /// Scales the radius up slightly so that points lying on the circle still test as inside it
        /// despite float rounding.
        /// </summary>
        private const float RadiusEpsilon = 1.00001f;

        /// <summary>
        /// 求两直线相交的点.
        /// </summary>
        /// <param name="p1">
        /// 向量起始点 1.
        /// </param>
        /// <param name="v1">
        /// 向量 1.
        /// </param>
        /// <param name="p2">
        /// 向量起始点 2.
        /// </param>
        /// <param name="v2">
        /// 向量 2.
        /// </param>
        /// <param name="result">
        /// 存储到的结果.
        /// </param>
        public static bool Intersect(Vector3 p1, Vector3 v1, Vector3 p2, Vector3 v2, ref Vector3 result)
        {
            Vector3 p11 = p1;
            Vector3 p12 = p1 + v1;
            Vector3 p21 = p2;
            Vector3 p22 = p2 + v2;

            float x1 = p12.x - p11.x;
            float y1 = p12.y - p11.y;
            float z1 = p12.z - p11.z;
            float x2 = p21.x - p11.x;
            float y2 = p21.y - p11.y;
            float z2 = p21.z - p11.z;
            float x3 = p22.x - p11.x;
            float y3 = p22.y - p11.y;
            float z3 = p22.z - p11.z;
            // This rejects parallel or degenerate lines: both offsets from p11 lie on the
            // direction of line 1. The check uses exact float equality.
            if ( ( x1 * y2 == y1 * x2 ) && ( x1 * y3 == y1 * x3 ) && ( x1 * y3 == y1 * x3 ) && ( x1 * z3 == z1 * x3 ) )
            {
                return false;
            }
            else if ( ( x1 * y2 * z3 + x2 * y3 * z1 + x3 * y1 * z2 - x3 * y2 * z1 - x1 * y3 * z2 - x2 * y1 * z3 ) != 0 )
            {
                return false;
            }

            // This rejects the case where line 2's direction is parallel to line 1.
            if ( ( x3 - x2 ) * y1 == ( y3 - y2 ) * x1 && ( x3 - x2 ) * z1 == ( z3 - z2 ) * x1 )
            {
                return false;
            }

            // The shared denominator comes only from the x and y parts, so lines that are parallel
            // when seen in the XY plane are solved in another plane instead.
            if ( ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) == 0.0f )
            {
                result = PointOutsideXY(p11, x1, y1, z1, x2, y2, z2, x3, y3, z3);
                return true;
            }
            result.x = ( x1 * x3 * y2 - x1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.x;
            result.y = ( y1 * x3 * y2 - y1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.y;
            result.z = ( z1 * x3 * y2 - z1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.z;

            return true;
        }

        /// <summary>
        /// 求两直线相交的点.
        /// 省略共面判断，故有可能到逼近无穷的时候会出现误差.
        /// </summary>
        /// <param name="p1">
        /// 向量起始点 1.
        /// </param>
        /// <param name="v1">
        /// 向量 1.
        /// </param>
        /// <param name="p2">
        /// 向量起始点 2.
        /// </param>
        /// <param name="v2">
        /// 向量 2.
        /// </param>
        /// <param name="result">
        /// 存储到的结果.
        /// </param>
        public static bool IntersectIgroneCoplanar(Vector3 p1, Vector3 v1, Vector3 p2, Vector3 v2, ref Vector3 result)
        {
            Vector3 p11 = p1;
            Vector3 p12 = p1 + v1;
            Vector3 p21 = p2;
            Vector3 p22 = p2 + v2;

            float x1 = p12.x - p11.x;
            float y1 = p12.y - p11.y;
            float z1 = p12.z - p11.z;
            float x2 = p21.x - p11.x;
            float y2 = p21.y - p11.y;
            float z2 = p21.z - p11.z;
            float x3 = p22.x - p11.x;
            float y3 = p22.y - p11.y;
            float z3 = p22.z - p11.z;
            if ( ( x1 * y2 == y1 * x2 ) && ( x1 * y3 == y1 * x3 ) && ( x1 * y3 == y1 * x3 ) && ( x1 * z3 == z1 * x3 ) )
            {
                return false;
            }

            if ( ( x3 - x2 ) * y1 == ( y3 - y2 ) * x1 && ( x3 - x2 ) * z1 == ( z3 - z2 ) * x1 )
            {
                return false;
            }

            if ( ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) == 0.0f )
            {
                result = PointOutsideXY(p11, x1, y1, z1, x2, y2, z2, x3, y3, z3);
                return true;
            }
            result.x = ( x1 * x3 * y2 - x1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.x;
            result.y = ( y1 * x3 * y2 - y1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.y;
            result.z = ( z1 * x3 * y2 - z1 * x2 * y3 ) / ( y1 * x3 + y2 * x1 - y3 * x1 - x2 * y1 ) + p11.z;

            return true;
        }

        /// <summary>
        /// 通过三个点计算一个圆.
        /// </summary>
        /// <param name="p1">
        /// 点 1.
        /// </param>
        /// <param name="p2">
        /// 点 2.
        /// </param>
        /// <param name="p3">
        /// 点 3.
        /// </param>
        /// <param name="center">
        /// 结果的圆心.
        /// </param>
        /// <param name="radius">
        /// 结果的圆半径.
        /// </param>
        /// <returns>
        /// 如果可以求得圆则返回true，否则返回false。
        /// false一般情况下由三个点共线引起.
        /// </returns>
        public static bool CalculateCircle(Vector3 p1, Vector3 p2, Vector3 p3, ref Vector3 center, ref float radius)
        {
            Vector3 v1 = p2 - p1;
            Vector3 v2 = p3 - p1;

            // 通过两个向量的叉积求法向量
            Vector3 normal = Vector3.Cross(v1, v2);
            // This is 2·|n|², where n is the normal. It is zero only when the points are collinear
            // or coincide.
            float denominator = 2.0f * Vector3.Dot(normal, normal);
            if (denominator == 0.0f)
            {
                center = Vector3.zero;
                radius = 0.0f;
                return false;
            }

            // Offset from p1 to the circumcentre. For example, with p1 at the origin, p2=(2,0,0)
            // and p3=(0,2,0), the offset is (1,1,0) and the radius is √2.
            Vector3 o = (Vector3.Cross(normal, v1) * v2.sqrMagnitude + Vector3.Cross(v2, normal) * v1.sqrMagnitude) / denominator;
            radius = o.magnitude * RadiusEpsilon;
            center = p1 + o;
            return true;
        }

        /// <summary>
        /// The intersection point for lines that are parallel when seen in the XY plane, solved in
        /// the XZ plane, or in the YZ plane when they are parallel there too.
        /// </summary>
        private static Vector3 PointOutsideXY(Vector3 p11, float x1, float y1, float z1, float x2, float y2, float z2, float x3, float y3, float z3)
        {
            float denominator = z1 * x3 + z2 * x1 - z3 * x1 - x2 * z1;
            float t = denominator != 0.0f
                ? ( x3 * z2 - x2 * z3 ) / denominator
                : ( y3 * z2 - y2 * z3 ) / ( z1 * y3 + z2 * y1 - z3 * y1 - y2 * z1 );
            return new Vector3(x1 * t + p11.x, y1 * t + p11.y, z1 * t + p11.z);
        }
    }
}
