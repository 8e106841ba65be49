namespace velmedor_tdr
{
    class TdrTypeUtil
    {
        /// <summary>
        /// Number of bytes before the first zero; the whole length when the array holds none.
        /// </summary>
        public static int cstrlen(byte[] str)
        {
            int len = 0;
            while (len < str.Length && str[len] != 0)
            {
                len++;
            }
            return len;
        }
    }
}
