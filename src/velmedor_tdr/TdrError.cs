namespace velmedor_tdr
{
    /// <summary>
    /// Result codes of the TDR pack and unpack functions. TDR_NO_ERROR is 0, so the message
    /// classes may compare a result with (TdrError.ErrorType)0.
    /// </summary>
    class TdrError
    {
        public enum ErrorType
        {
            TDR_NO_ERROR = 0,
            TDR_ERR_SHORT_BUF_FOR_WRITE = -1,
            TDR_ERR_SHORT_BUF_FOR_READ = -2,
            TDR_ERR_STR_LEN_TOO_BIG = -3,
            TDR_ERR_STR_LEN_TOO_SMALL = -4,
            TDR_ERR_STR_LEN_CONFLICT = -5,
            TDR_ERR_MINUS_REFER_VALUE = -6,
            TDR_ERR_REFER_SURPASS_COUNT = -7,
            TDR_ERR_ARG_IS_NULL = -8,
            TDR_ERR_CUTVER_TOO_SMALL = -9,
        }
    }
}
