/*
 * Pairs one protocol package with the id of the channel it came from or goes to, and adds UTF-8
 * helpers for strings and zero-terminated byte buffers.
 */
using UnityEngine;
using System.Text;
using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    class Command
    {
        public int channelId;
        public ATPkg pkg = new ATPkg();

        public static byte[] GetBytes(string str)
        {
            if (str == null)
            {
                return new byte[0];
            }
            return Encoding.UTF8.GetBytes(str);
        }
        public static string GetString(byte[] szData, int count)
        {
            return Encoding.UTF8.GetString(szData, 0, count);
        }

        /// <summary>
        /// Stops at the first zero byte, or uses the whole array if there is none.
        /// </summary>
        public static string GetTDRString(byte[] szData)
        {
            int end = 0;
            for (; end < szData.Length; ++end)
            {
                if (szData[end] == 0)
                    break;
            }
            return GetString(szData, end);
        }
    }
}
