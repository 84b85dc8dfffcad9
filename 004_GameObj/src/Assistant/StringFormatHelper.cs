/*
 * Parses separator-delimited text into Unity vectors through a lazily created shared instance.
 * Each method splits on the given separator. If the part count is not exactly three (or two), it
 * logs an exception and returns the zero vector instead of throwing.
 */
using System;
using System.Globalization;
using UnityEngine;
using CoreSystem.Assistant;

namespace GameObj.Assistant
{
    public class StringFormatHelper
    {
        public StringFormatHelper()
        { }

        private static StringFormatHelper instance = null;

        public static StringFormatHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StringFormatHelper();
                }

                return instance;
            }
        }

        public Vector3 FormatStringToVector3(string str, char separator)
        {
            Vector3 vector3 = Vector3.zero;
            string[] detail = str.Split(separator);
            if (detail.Length != 3)
            {
                DebugHelper.LogException(new Exception("FormatStringToVector3 Error str:" + str));
                return vector3;
            }

            // Convert.ToSingle parses with the invariant culture and throws FormatException on
            // non-numeric text.
            vector3.x = Convert.ToSingle(detail[0], CultureInfo.InvariantCulture);
            vector3.y = Convert.ToSingle(detail[1], CultureInfo.InvariantCulture);
            vector3.z = Convert.ToSingle(detail[2], CultureInfo.InvariantCulture);
            return vector3;
        }

        /// <summary>
        /// Same scheme with exactly two parts: "4,0.5" with ',' gives (4, 0.5).
        /// </summary>
        public Vector2 FormatStringToVector2(string str, char separator)
        {
            Vector2 pos = Vector2.zero;
            string[] details = str.Split(separator);
            if (details.Length != 2)
            {
                DebugHelper.LogException(new Exception("FormatStringToVector2 Error str:" + str));
                return pos;
            }
            pos.x = Convert.ToSingle(details[0], CultureInfo.InvariantCulture);
            pos.y = Convert.ToSingle(details[1], CultureInfo.InvariantCulture);
            return pos;
        }
    }
}
