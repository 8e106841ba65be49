namespace velmedor_tdr
{
    /// <summary>
    /// Implemented by every TDR message class. cutVer 0 means the current version.
    /// </summary>
    interface tsf4g_csharp_interface
    {
        TdrError.ErrorType construct();
        TdrError.ErrorType pack(ref TdrWriteBuf destBuf, uint cutVer);
        TdrError.ErrorType unpack(ref TdrReadBuf srcBuf, uint cutVer);
    }
}
