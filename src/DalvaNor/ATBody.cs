/*
 * Carries one slot for every payload type and moves the slot named by a numeric selector to or
 * from a velmedor_tdr buffer. pack and unpack first settle the cut version, then test the selector
 * against a chain of constants, and the matching branch hands the same buffer and version to that
 * field's own pack or unpack. Only the chosen field is touched. This class writes no selector into
 * the buffer, so whoever calls unpack must learn the selector that pack was given by some other
 * means. pack needs the chosen field filled in beforehand, while unpack creates the field when it
 * is null.
 */
using System;
namespace DalvaNor
{
  /// <summary>
  /// Holds 85 payload fields, and each one starts null. A caller assigns the field that matches the
  /// selector before calling pack, and reads the field that matches the selector after calling
  /// unpack. Several fields can hold objects at the same time, but each call uses only the one its
  /// selector picks.
  /// </summary>
  internal class ATBody
  {
    /// <summary>
    /// Selector 100 picks this field in both pack and unpack. Every field below has exactly one
    /// selector value, and both methods list the same value for it. If a number changed in one
    /// method but not the other, data packed from one field would be read back into a different
    /// field.
    /// </summary>
    public OpAppReq stOpAppReq;
    public OpAppRes stOpAppRes;
    public FindElementReq stFindElementReq;
    public FindElementRes stFindElementRes;
    public TouchReq stTouchReq;
    /// <summary>
    /// The type here is ElementBound, not a type named after the field, and selector 107 picks it.
    /// The object's type does not record which slot a value came from; only the selector decides
    /// that.
    /// </summary>
    public ElementBound stGetElementBoundRes;
    /// <summary>
    /// stGetElementTextRes and stSetElementTextReq share the ElementText type. Selector 109 picks
    /// this field and 110 picks the next one. Bytes packed under 109 and then unpacked with 110
    /// therefore end up in stSetElementTextReq.
    /// </summary>
    public ElementText stGetElementTextRes;
    public ElementText stSetElementTextReq;
    public CheckElementReq stCheckElementReq;
    public ATLoginReq stATLoginReq;
    public GetTopActivityRes stGetTopActivityRes;
    public GetResolutionReq stGetResolutionReq;
    public GetResolutionRes stGetResolutionRes;
    public ATTouchNotify stATTouchNotify;
    public ATNodeTreeNotify stATNodeTreeNotify;
    public PrintNodeTreeReq stPrintNodeTreeReq;
    public GetElementImageRes stGetElementImageRes;
    public GetParentRes stGetParentRes;
    public GetChildrenRes stGetChildrenRes;
    public GetElementTypeRes stGetElementTypeRes;
    public CleanUserInfoReq stCleanUserInfoReq;
    public ElementHighlightReq stElementHighlightReq;
    public DoCommandReq stDoCommandReq;
    public IsVisibleRes stIsVisibleRes;
    public IsEnableRes stIsEnableRes;
    public KillProcessReq stKillProcessReq;
    public KillProcessRes stKillProcessRes;
    public IsProcessAliveReq stIsProcessAliveReq;
    public IsProcessAliveRes stIsProcessAliveRes;
    public GetPidByProcessNameReq stGetPidByProcessNameReq;
    public GetPidByProcessNameRes stGetPidByProcessNameRes;
    public GetElementByTypeReq stGetElementByTypeReq;
    public GetElementByTypeRes stGetElementByTypeRes;
    public LogMonitorReq stLogMonitorReq;
    public GetExceptionsRes stGetExceptionsRes;
    public RegAppAgentReq stRegAppAgentReq;
    public AppActionReq stAppActionReq;
    public AppActionRes stAppActionRes;
    public AttachAppReq stAttachAppReq;
    public ReportFPSReq stReportFPSReq;
    public ReportExceptionReq stReportExceptionReq;
    public GetClickableObjsRes stGetClickableObjsRes;
    public GetMobileInfoRes stGetMobileInfoRes;
    public InitDeviceReq stInitDeviceReq;
    public TouchScreenNotify stTouchScreenNotify;
    public PressButtonNotify stPressButtonNotify;
    public StartCaptureServiceReq stStartCaptureServiceReq;
    public InstallApkReq stInstallApkReq;
    public UninstallApkReq stUninstallApkReq;
    public IsAnrReq stIsAnrReq;
    public StartReportReq stStartReportReq;
    public SwitchNetworkNotify stSwitchNetworkNotify;
    public InputStringNotify stInputStringNotify;
    public IsAppAliveReq stIsAppAliveReq;
    public IsAppInstalledReq stIsAppInstalledReq;
    public LaunchAppReq stLaunchAppReq;
    public LaunchAppRes stLaunchAppRes;
    /// <summary>
    /// The type is AppList, and selector 353 picks it. When unpack finds this field null, it
    /// creates an AppList.
    /// </summary>
    public AppList stGetAppListRes;
    public RemoteTouchScreenNotify stRemoteTouchScreenNotify;
    public RemotePressButtonNotify stRemotePressButtonNotify;
    public StatReportReq stStatReportReq;
    public IsAppCrashReq stIsAppCrashReq;
    public RandomPlayReq stRandomPlayReq;
    public ATLoginInGameReq stATLoginInGameReq;
    public LSReq stLSReq;
    public LSRes stLSRes;
    public ReadFileReq stReadFileReq;
    public ReadFileRes stReadFileRes;
    public GetApkInfoReq stGetApkInfoReq;
    public GetApkInfoRes stGetApkInfoRes;
    public QueryWifiReq stQueryWifiReq;
    public QueryMemInfoReq stQueryMemInfoReq;
    public QueryMemInfoRes stQueryMemInfoRes;
    public QueryCPUReq stQueryCPUReq;
    public QueryCPURes stQueryCPURes;
    public StartAppCrashCheckReq stStartAppCrashCheckReq;
    public ElementPropertyReq stElementPropertyReq;
    public ElementPropertyRes stElementPropertyRes;
    public AutoTravelPreDealReq stAutoTravelPreDealReq;
    public AutoTravelLayerStatusRes stAutoTravelLayerStatusRes;
    public AutoTravelActionReq stAutoTravelActionReq;
    public GetFreePosRes stGetFreePosRes;
    public MoveScreenReq stMoveScreenReq;
    /// <summary>
    /// stGetTilePosReq and stGetTilePosRes both hold an ATPoint and are picked by 904 and 905. As
    /// with the ElementText pair, only the selector decides which of the two a buffer is read into
    /// or written from.
    /// </summary>
    public ATPoint stGetTilePosReq;
    public ATPoint stGetTilePosRes;
    /// <summary>
    /// Leaves every payload field null. On a fresh instance, pack returns TDR_ERR_ARG_IS_NULL for
    /// each of the 85 listed selectors until the caller assigns that field, and unpack creates
    /// whichever field it is asked to fill.
    /// </summary>
    public ATBody()
    {
      // Reference fields already default to null in C#, so these lines set the same state the
      // runtime would. They list every field once, in declaration order, which makes the set easy
      // to compare against the branches in pack and unpack.
      stOpAppReq = null;
      stOpAppRes = null;
      stFindElementReq = null;
      stFindElementRes = null;
      stTouchReq = null;
      stGetElementBoundRes = null;
      stGetElementTextRes = null;
      stSetElementTextReq = null;
      stCheckElementReq = null;
      stATLoginReq = null;
      stGetTopActivityRes = null;
      stGetResolutionReq = null;
      stGetResolutionRes = null;
      stATTouchNotify = null;
      stATNodeTreeNotify = null;
      stPrintNodeTreeReq = null;
      stGetElementImageRes = null;
      stGetParentRes = null;
      stGetChildrenRes = null;
      stGetElementTypeRes = null;
      stCleanUserInfoReq = null;
      stElementHighlightReq = null;
      stDoCommandReq = null;
      stIsVisibleRes = null;
      stIsEnableRes = null;
      stKillProcessReq = null;
      stKillProcessRes = null;
      stIsProcessAliveReq = null;
      stIsProcessAliveRes = null;
      stGetPidByProcessNameReq = null;
      stGetPidByProcessNameRes = null;
      stGetElementByTypeReq = null;
      stGetElementByTypeRes = null;
      stLogMonitorReq = null;
      stGetExceptionsRes = null;
      stRegAppAgentReq = null;
      stAppActionReq = null;
      stAppActionRes = null;
      stAttachAppReq = null;
      stReportFPSReq = null;
      stReportExceptionReq = null;
      stGetClickableObjsRes = null;
      stGetMobileInfoRes = null;
      stInitDeviceReq = null;
      stTouchScreenNotify = null;
      stPressButtonNotify = null;
      stStartCaptureServiceReq = null;
      stInstallApkReq = null;
      stUninstallApkReq = null;
      stIsAnrReq = null;
      stStartReportReq = null;
      stSwitchNetworkNotify = null;
      stInputStringNotify = null;
      stIsAppAliveReq = null;
      stIsAppInstalledReq = null;
      stLaunchAppReq = null;
      stLaunchAppRes = null;
      stGetAppListRes = null;
      stRemoteTouchScreenNotify = null;
      stRemotePressButtonNotify = null;
      stStatReportReq = null;
      stIsAppCrashReq = null;
      stRandomPlayReq = null;
      stATLoginInGameReq = null;
      stLSReq = null;
      stLSRes = null;
      stReadFileReq = null;
      stReadFileRes = null;
      stGetApkInfoReq = null;
      stGetApkInfoRes = null;
      stQueryWifiReq = null;
      stQueryMemInfoReq = null;
      stQueryMemInfoRes = null;
      stQueryCPUReq = null;
      stQueryCPURes = null;
      stStartAppCrashCheckReq = null;
      stElementPropertyReq = null;
      stElementPropertyRes = null;
      stAutoTravelPreDealReq = null;
      stAutoTravelLayerStatusRes = null;
      stAutoTravelActionReq = null;
      stGetFreePosRes = null;
      stMoveScreenReq = null;
      stGetTilePosReq = null;
      stGetTilePosRes = null;
    }
    /// <summary>
    /// BASEVERSION is the lowest cut version the methods accept and CURRVERSION is the highest.
    /// Both are 1, so after the clamp in pack and unpack the version passed down to a field is
    /// always 1.
    /// </summary>
    public static readonly uint BASEVERSION = 1;
    /// <summary>
    /// These are static readonly fields rather than const. Their values are read from this class at
    /// run time instead of being copied into callers when they are built.
    /// </summary>
    public static readonly uint CURRVERSION = 1;
    /// <summary>
    /// Writes the field chosen by selector into destBuf using that field's own pack, with cutVer
    /// passed after it is clamped. Returns TDR_NO_ERROR on success, TDR_ERR_ARG_IS_NULL if the
    /// chosen field is null, TDR_ERR_CUTVER_TOO_SMALL if the clamped version is below BASEVERSION,
    /// or whatever error the field's pack returns. A selector that matches no branch writes nothing
    /// here and still returns TDR_NO_ERROR.
    /// </summary>
    public velmedor_tdr.TdrError.ErrorType pack(Int64 selector, ref velmedor_tdr.TdrWriteBuf destBuf, uint cutVer)
    {
      // A cutVer of 0, or one above CURRVERSION, is replaced by CURRVERSION. With both constants
      // at 1, cutVer 0 becomes 1, cutVer 7 becomes 1, and cutVer 1 stays 1, so the caller's value
      // never reaches a field unchanged unless it is already 1.
      if (cutVer == 0 || CURRVERSION < cutVer)
      {
        cutVer = CURRVERSION;
      }

      // Runs after the clamp, so it sees the adjusted value and rejects it before any branch
      // writes to destBuf. With the present constants the clamped value is 1, which equals
      // BASEVERSION and passes. This check turns a call away only when BASEVERSION is set above
      // what the clamp produces.
      if (BASEVERSION > cutVer)
      {
        return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }
      // Starts as success. If no branch matches, this is the value returned, and this call leaves
      // destBuf as it found it.
      velmedor_tdr.TdrError.ErrorType ret = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
      // The branches hold distinct constants, so at most one of them runs. Their order affects
      // only how many comparisons are made: selector 905 is compared against 84 earlier values
      // before it matches.
      if (100 == selector)
      {
        // The chosen field has to be assigned before packing. If it is null, the call stops here
        // with TDR_ERR_ARG_IS_NULL and this branch sends nothing to destBuf.
        if (stOpAppReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // destBuf is passed down by ref, so the field's pack works on the caller's own variable,
        // and any reassignment it makes is seen by the caller. cutVer here is the clamped value,
        // not the number the caller supplied.
        ret = stOpAppReq.pack(ref destBuf, cutVer);
        // A failure from the field is returned unchanged, so the caller sees the field's own error
        // code. Any bytes the field wrote before it failed are not undone by this method.
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (101 == selector)
      {
        // Selector 101 packs stOpAppRes. A caller packing 101 must assign stOpAppRes even if
        // stOpAppReq is already set, because a set stOpAppReq does not stop the
        // TDR_ERR_ARG_IS_NULL return.
        if (stOpAppRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stOpAppRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (102 == selector)
      {
        if (stFindElementReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 102 writes only stFindElementReq. stFindElementRes is ignored by this call even
        // if it is set, because the Req and Res fields sit under separate selectors, 102 and 103.
        ret = stFindElementReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (103 == selector)
      {
        if (stFindElementRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 103 packs stFindElementRes. On a fresh ATBody it returns TDR_ERR_ARG_IS_NULL
        // until that field holds a FindElementRes.
        ret = stFindElementRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (104 == selector)
      {
        if (stTouchReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 104 packs stTouchReq. There is no branch for 105 or 106, so those values skip
        // every test and return TDR_NO_ERROR without writing anything.
        ret = stTouchReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (107 == selector)
      {
        if (stGetElementBoundRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 107 packs stGetElementBoundRes through ElementBound.pack. 108 has no branch, so
        // it falls through like any other unlisted value.
        ret = stGetElementBoundRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (109 == selector)
      {
        if (stGetElementTextRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 109 uses the ElementText held in stGetElementTextRes. Under 110 the same type
        // is taken from a different field, so assigning only stSetElementTextReq and packing with
        // 109 still returns TDR_ERR_ARG_IS_NULL.
        ret = stGetElementTextRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (110 == selector)
      {
        if (stSetElementTextReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stSetElementTextReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (112 == selector)
      {
        if (stCheckElementReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 112 packs stCheckElementReq. 111, and 113 through 117, have no branch and
        // return success with no output.
        ret = stCheckElementReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (118 == selector)
      {
        if (stATLoginReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 118 packs stATLoginReq. The next listed value is 121, so 119 and 120 return
        // TDR_NO_ERROR without writing.
        ret = stATLoginReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (121 == selector)
      {
        if (stGetTopActivityRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetTopActivityRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (122 == selector)
      {
        if (stGetResolutionReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 122 and 123 cover stGetResolutionReq and stGetResolutionRes. Each field is
        // checked for null on its own, so having one set does not satisfy the other.
        ret = stGetResolutionReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (123 == selector)
      {
        if (stGetResolutionRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetResolutionRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (129 == selector)
      {
        if (stATTouchNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 129 packs stATTouchNotify. 124 through 128 are not listed anywhere in the
        // chain.
        ret = stATTouchNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (130 == selector)
      {
        if (stATNodeTreeNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 130 packs stATNodeTreeNotify, and 131, the branch that follows, packs
        // stPrintNodeTreeReq. A value packed under one of them is unpacked under the same number.
        ret = stATNodeTreeNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (131 == selector)
      {
        if (stPrintNodeTreeReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stPrintNodeTreeReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (134 == selector)
      {
        if (stGetElementImageRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 134 packs stGetElementImageRes. 132 and 133 have no branch, and from here the
        // listed values step by two (136, 138, 140) before 141.
        ret = stGetElementImageRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (136 == selector)
      {
        if (stGetParentRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetParentRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (138 == selector)
      {
        if (stGetChildrenRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 138 packs stGetChildrenRes. 137 and 139 fall between listed values and match
        // nothing.
        ret = stGetChildrenRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (140 == selector)
      {
        if (stGetElementTypeRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetElementTypeRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (141 == selector)
      {
        if (stCleanUserInfoReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 141 packs stCleanUserInfoReq, and 143 follows. 142 is unlisted.
        ret = stCleanUserInfoReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (143 == selector)
      {
        if (stElementHighlightReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stElementHighlightReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (145 == selector)
      {
        if (stDoCommandReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 145 packs stDoCommandReq. 146 and 147 are unlisted, and the next branch tests
        // 148.
        ret = stDoCommandReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (148 == selector)
      {
        if (stIsVisibleRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stIsVisibleRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (150 == selector)
      {
        if (stIsEnableRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 150 packs stIsEnableRes. 151 and 152 return success without writing, because
        // the next tested value is 153.
        ret = stIsEnableRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (153 == selector)
      {
        if (stKillProcessReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 153 to 158 run with no gaps: 153 and 154 for the KillProcess fields, 155 and
        // 156 for IsProcessAlive, and 157 and 158 for GetPidByProcessName.
        ret = stKillProcessReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (154 == selector)
      {
        if (stKillProcessRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stKillProcessRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (155 == selector)
      {
        if (stIsProcessAliveReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stIsProcessAliveReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (156 == selector)
      {
        if (stIsProcessAliveRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stIsProcessAliveRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (157 == selector)
      {
        if (stGetPidByProcessNameReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetPidByProcessNameReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (158 == selector)
      {
        if (stGetPidByProcessNameRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetPidByProcessNameRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (161 == selector)
      {
        if (stGetElementByTypeReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 161 and 162 cover the GetElementByType fields. 159 and 160 have no branch.
        ret = stGetElementByTypeReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (162 == selector)
      {
        if (stGetElementByTypeRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetElementByTypeRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (163 == selector)
      {
        if (stLogMonitorReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 163 packs stLogMonitorReq. 164 through 167 are unlisted, and 168 packs
        // stGetExceptionsRes.
        ret = stLogMonitorReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (168 == selector)
      {
        if (stGetExceptionsRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetExceptionsRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (169 == selector)
      {
        if (stRegAppAgentReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 169 packs stRegAppAgentReq. 170 is skipped, and 171 and 172 cover the AppAction
        // fields.
        ret = stRegAppAgentReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (171 == selector)
      {
        if (stAppActionReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stAppActionReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (172 == selector)
      {
        if (stAppActionRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stAppActionRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (173 == selector)
      {
        if (stAttachAppReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 173 packs stAttachAppReq. 174 is unlisted, and 175 and 176 follow.
        ret = stAttachAppReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (175 == selector)
      {
        if (stReportFPSReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stReportFPSReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (176 == selector)
      {
        if (stReportExceptionReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 176 packs stReportExceptionReq. 177 and 178 match nothing, and 179 comes next.
        ret = stReportExceptionReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (179 == selector)
      {
        if (stGetClickableObjsRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 179 is the highest value in the lower group. The next branch jumps to 303, so
        // every value from 180 to 302 writes nothing and returns TDR_NO_ERROR.
        ret = stGetClickableObjsRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (303 == selector)
      {
        if (stGetMobileInfoRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 303 packs stGetMobileInfoRes, and 304 packs stInitDeviceReq. 305 is unlisted.
        ret = stGetMobileInfoRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (304 == selector)
      {
        if (stInitDeviceReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stInitDeviceReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (306 == selector)
      {
        if (stTouchScreenNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 306 packs stTouchScreenNotify, and 308 packs stPressButtonNotify. 307 and 309
        // fall through.
        ret = stTouchScreenNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (308 == selector)
      {
        if (stPressButtonNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stPressButtonNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (310 == selector)
      {
        if (stStartCaptureServiceReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 310 packs stStartCaptureServiceReq. The next listed value is 314, so 311 to 313
        // have no branch.
        ret = stStartCaptureServiceReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (314 == selector)
      {
        if (stInstallApkReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 314 packs stInstallApkReq and 316 packs stUninstallApkReq. Each must be
        // assigned before its own selector is used.
        ret = stInstallApkReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (316 == selector)
      {
        if (stUninstallApkReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stUninstallApkReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (320 == selector)
      {
        if (stIsAnrReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 320 packs stIsAnrReq and 322 packs stStartReportReq. 321, and 323 to 327, are
        // unlisted.
        ret = stIsAnrReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (322 == selector)
      {
        if (stStartReportReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stStartReportReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (328 == selector)
      {
        if (stSwitchNetworkNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 328 packs stSwitchNetworkNotify and 330 packs stInputStringNotify. 329, and 331
        // to 335, match no branch.
        ret = stSwitchNetworkNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (330 == selector)
      {
        if (stInputStringNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stInputStringNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (336 == selector)
      {
        if (stIsAppAliveReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 336 packs stIsAppAliveReq and 338 packs stIsAppInstalledReq. 337 and 339 are
        // unlisted.
        ret = stIsAppAliveReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (338 == selector)
      {
        if (stIsAppInstalledReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stIsAppInstalledReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (340 == selector)
      {
        if (stLaunchAppReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 340 and 341 cover stLaunchAppReq and stLaunchAppRes. The next listed value is
        // 353, so 342 through 352 write nothing.
        ret = stLaunchAppReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (341 == selector)
      {
        if (stLaunchAppRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stLaunchAppRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (353 == selector)
      {
        if (stGetAppListRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 353 packs the AppList held in stGetAppListRes. 354 and 355 are unlisted.
        ret = stGetAppListRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (356 == selector)
      {
        if (stRemoteTouchScreenNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 356 packs stRemoteTouchScreenNotify and 359 packs stRemotePressButtonNotify.
        // 357 and 358 match nothing.
        ret = stRemoteTouchScreenNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (359 == selector)
      {
        if (stRemotePressButtonNotify == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stRemotePressButtonNotify.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (360 == selector)
      {
        if (stStatReportReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 360 packs stStatReportReq and 362 packs stIsAppCrashReq. 361 has no branch.
        ret = stStatReportReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (362 == selector)
      {
        if (stIsAppCrashReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stIsAppCrashReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (366 == selector)
      {
        if (stRandomPlayReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 366 packs stRandomPlayReq and 370 packs stATLoginInGameReq. 363 to 365, and 367
        // to 369, fall through.
        ret = stRandomPlayReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (370 == selector)
      {
        if (stATLoginInGameReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stATLoginInGameReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (372 == selector)
      {
        if (stLSReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 372 to 377 run without gaps as three pairs: LS, ReadFile and GetApkInfo, with
        // the Req field under the even number and the Res field under the odd one.
        ret = stLSReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (373 == selector)
      {
        if (stLSRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stLSRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (374 == selector)
      {
        if (stReadFileReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stReadFileReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (375 == selector)
      {
        if (stReadFileRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stReadFileRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (376 == selector)
      {
        if (stGetApkInfoReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetApkInfoReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (377 == selector)
      {
        if (stGetApkInfoRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetApkInfoRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (378 == selector)
      {
        if (stQueryWifiReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 378 packs stQueryWifiReq. 379 is unlisted, and 380 starts the next run.
        ret = stQueryWifiReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (380 == selector)
      {
        if (stQueryMemInfoReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 380 to 383 cover the QueryMemInfo and QueryCPU fields in Req, Res order, each
        // with its own null check.
        ret = stQueryMemInfoReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (381 == selector)
      {
        if (stQueryMemInfoRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stQueryMemInfoRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (382 == selector)
      {
        if (stQueryCPUReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stQueryCPUReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (383 == selector)
      {
        if (stQueryCPURes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stQueryCPURes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (386 == selector)
      {
        if (stStartAppCrashCheckReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 386 is the last value in the 300 group. 384 and 385, and every value from 387
        // to 799, match no branch.
        ret = stStartAppCrashCheckReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (800 == selector)
      {
        if (stElementPropertyReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 800 and 801 cover stElementPropertyReq and stElementPropertyRes. A Res object
        // assigned under 800 would not be reached, because 800 reads only the Req field.
        ret = stElementPropertyReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (801 == selector)
      {
        if (stElementPropertyRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stElementPropertyRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (802 == selector)
      {
        if (stAutoTravelPreDealReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 802 packs stAutoTravelPreDealReq. 803 and 804 are unlisted, and 805 and 806
        // follow.
        ret = stAutoTravelPreDealReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (805 == selector)
      {
        if (stAutoTravelLayerStatusRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stAutoTravelLayerStatusRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (806 == selector)
      {
        if (stAutoTravelActionReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 806 packs stAutoTravelActionReq. The chain then jumps to 901, so 807 through
        // 900 return success without output.
        ret = stAutoTravelActionReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (901 == selector)
      {
        if (stGetFreePosRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        ret = stGetFreePosRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (902 == selector)
      {
        if (stMoveScreenReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 902 packs stMoveScreenReq. 903 has no branch.
        ret = stMoveScreenReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (904 == selector)
      {
        if (stGetTilePosReq == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selectors 904 and 905 both end in ATPoint.pack, one reading from stGetTilePosReq and the
        // other from stGetTilePosRes.
        ret = stGetTilePosReq.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (905 == selector)
      {
        if (stGetTilePosRes == null)
        {
          return velmedor_tdr.TdrError.ErrorType.TDR_ERR_ARG_IS_NULL;
        }
        // Selector 905 is the last branch. Any larger value, and any negative one, skips the whole
        // chain.
        ret = stGetTilePosRes.pack(ref destBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      // Every failing branch has already returned from inside itself, so ret here is always
      // TDR_NO_ERROR, whether a branch matched or not.
      return ret;
    }
    /// <summary>
    /// Reads the field chosen by selector from srcBuf with that field's own unpack. A null field is
    /// created first, so a missing field is never an error here as it is in pack. The other 84
    /// fields keep whatever they held before, so after this call the caller should read only the
    /// field that matches the selector it passed.
    /// </summary>
    public velmedor_tdr.TdrError.ErrorType unpack(Int64 selector, ref velmedor_tdr.TdrReadBuf srcBuf, uint cutVer)
    {
      // Applies the same clamp as pack, so a packer and an unpacker given the same cutVer pass the
      // same value down. With both constants at 1, cutVer 0, 1 or 9 all become 1.
      if (cutVer == 0 || CURRVERSION < cutVer)
      {
        cutVer = CURRVERSION;
      }

      // Mirrors the lower-bound check in pack. It returns before srcBuf is read, so a rejected
      // call changes neither the buffer nor any field.
      if (BASEVERSION > cutVer)
      {
        return velmedor_tdr.TdrError.ErrorType.TDR_ERR_CUTVER_TOO_SMALL;
      }
      // Stays TDR_NO_ERROR when the selector matches nothing. In that case srcBuf is not read at
      // all and no field changes.
      velmedor_tdr.TdrError.ErrorType ret = velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR;
      // The values and their fields here match pack one for one, 85 in all. Changing a number in
      // one method without the other makes a round trip land in a different field or in none.
      if (100 == selector)
      {
        // A null field gets a new OpAppReq. A field that already holds an object keeps that
        // instance, and unpack is called on it rather than on a new one.
        if (stOpAppReq == null)
        {
          stOpAppReq = new OpAppReq();
        }
        // srcBuf is passed down by ref, and cutVer is the clamped value. Whatever the field's
        // unpack reads comes from the caller's own buffer variable.
        ret = stOpAppReq.unpack(ref srcBuf, cutVer);
        // A failed read returns the field's error as it is. An object created above stays assigned
        // to its field on failure, because this method does not set it back to null.
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (101 == selector)
      {
        if (stOpAppRes == null)
        {
          // Selector 101 creates an OpAppRes when needed. Reading 101 never touches stOpAppReq, so
          // an earlier stOpAppReq in the same ATBody stays in place.
          stOpAppRes = new OpAppRes();
        }
        ret = stOpAppRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (102 == selector)
      {
        if (stFindElementReq == null)
        {
          stFindElementReq = new FindElementReq();
        }
        ret = stFindElementReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (103 == selector)
      {
        if (stFindElementRes == null)
        {
          // Selector 103 fills stFindElementRes. Calling it twice on one ATBody reuses the object
          // created the first time.
          stFindElementRes = new FindElementRes();
        }
        ret = stFindElementRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (104 == selector)
      {
        if (stTouchReq == null)
        {
          // Selector 104 creates a TouchReq only when stTouchReq is null. Values 105 and 106 leave
          // every field alone.
          stTouchReq = new TouchReq();
        }
        ret = stTouchReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (107 == selector)
      {
        if (stGetElementBoundRes == null)
        {
          // Selector 107 creates an ElementBound for stGetElementBoundRes, the same type that pack
          // writes under 107.
          stGetElementBoundRes = new ElementBound();
        }
        ret = stGetElementBoundRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (109 == selector)
      {
        if (stGetElementTextRes == null)
        {
          // Selector 109 creates an ElementText for stGetElementTextRes, and 110 creates another
          // for stSetElementTextReq. Each branch checks and fills only its own field, so this
          // method never makes the two fields share an instance.
          stGetElementTextRes = new ElementText();
        }
        ret = stGetElementTextRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (110 == selector)
      {
        if (stSetElementTextReq == null)
        {
          stSetElementTextReq = new ElementText();
        }
        ret = stSetElementTextReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (112 == selector)
      {
        if (stCheckElementReq == null)
        {
          // Selector 112 fills stCheckElementReq. 111, and 113 to 117, read nothing.
          stCheckElementReq = new CheckElementReq();
        }
        ret = stCheckElementReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (118 == selector)
      {
        if (stATLoginReq == null)
        {
          // Selector 118 fills stATLoginReq. 119 and 120 read nothing from srcBuf.
          stATLoginReq = new ATLoginReq();
        }
        ret = stATLoginReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (121 == selector)
      {
        if (stGetTopActivityRes == null)
        {
          stGetTopActivityRes = new GetTopActivityRes();
        }
        ret = stGetTopActivityRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (122 == selector)
      {
        if (stGetResolutionReq == null)
        {
          // Selectors 122 and 123 each create their own resolution object, so reading one leaves
          // the other null if it was null before.
          stGetResolutionReq = new GetResolutionReq();
        }
        ret = stGetResolutionReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (123 == selector)
      {
        if (stGetResolutionRes == null)
        {
          stGetResolutionRes = new GetResolutionRes();
        }
        ret = stGetResolutionRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (129 == selector)
      {
        if (stATTouchNotify == null)
        {
          // Selector 129 fills stATTouchNotify. 124 to 128 have no branch and leave srcBuf unread.
          stATTouchNotify = new ATTouchNotify();
        }
        ret = stATTouchNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (130 == selector)
      {
        if (stATNodeTreeNotify == null)
        {
          // Selector 130 fills stATNodeTreeNotify, and 131 fills stPrintNodeTreeReq in the branch
          // that follows.
          stATNodeTreeNotify = new ATNodeTreeNotify();
        }
        ret = stATNodeTreeNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (131 == selector)
      {
        if (stPrintNodeTreeReq == null)
        {
          stPrintNodeTreeReq = new PrintNodeTreeReq();
        }
        ret = stPrintNodeTreeReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (134 == selector)
      {
        if (stGetElementImageRes == null)
        {
          // Selector 134 fills stGetElementImageRes. 132 and 133 return success with nothing read.
          stGetElementImageRes = new GetElementImageRes();
        }
        ret = stGetElementImageRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (136 == selector)
      {
        if (stGetParentRes == null)
        {
          stGetParentRes = new GetParentRes();
        }
        ret = stGetParentRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (138 == selector)
      {
        if (stGetChildrenRes == null)
        {
          // Selector 138 fills stGetChildrenRes, and 136 above it fills stGetParentRes. The two
          // selectors are separate, so one call never fills both.
          stGetChildrenRes = new GetChildrenRes();
        }
        ret = stGetChildrenRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (140 == selector)
      {
        if (stGetElementTypeRes == null)
        {
          stGetElementTypeRes = new GetElementTypeRes();
        }
        ret = stGetElementTypeRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (141 == selector)
      {
        if (stCleanUserInfoReq == null)
        {
          // Selector 141 fills stCleanUserInfoReq. 142 is unlisted, and 143 fills
          // stElementHighlightReq.
          stCleanUserInfoReq = new CleanUserInfoReq();
        }
        ret = stCleanUserInfoReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (143 == selector)
      {
        if (stElementHighlightReq == null)
        {
          stElementHighlightReq = new ElementHighlightReq();
        }
        ret = stElementHighlightReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (145 == selector)
      {
        if (stDoCommandReq == null)
        {
          // Selector 145 fills stDoCommandReq. 146 and 147 match nothing, and 148 fills
          // stIsVisibleRes.
          stDoCommandReq = new DoCommandReq();
        }
        ret = stDoCommandReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (148 == selector)
      {
        if (stIsVisibleRes == null)
        {
          stIsVisibleRes = new IsVisibleRes();
        }
        ret = stIsVisibleRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (150 == selector)
      {
        if (stIsEnableRes == null)
        {
          // Selector 150 fills stIsEnableRes. 151 and 152 leave every field as it was.
          stIsEnableRes = new IsEnableRes();
        }
        ret = stIsEnableRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (153 == selector)
      {
        if (stKillProcessReq == null)
        {
          // Selectors 153 to 158 run with no gaps, covering the KillProcess, IsProcessAlive and
          // GetPidByProcessName Req and Res fields in that order.
          stKillProcessReq = new KillProcessReq();
        }
        ret = stKillProcessReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (154 == selector)
      {
        if (stKillProcessRes == null)
        {
          stKillProcessRes = new KillProcessRes();
        }
        ret = stKillProcessRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (155 == selector)
      {
        if (stIsProcessAliveReq == null)
        {
          stIsProcessAliveReq = new IsProcessAliveReq();
        }
        ret = stIsProcessAliveReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (156 == selector)
      {
        if (stIsProcessAliveRes == null)
        {
          stIsProcessAliveRes = new IsProcessAliveRes();
        }
        ret = stIsProcessAliveRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (157 == selector)
      {
        if (stGetPidByProcessNameReq == null)
        {
          stGetPidByProcessNameReq = new GetPidByProcessNameReq();
        }
        ret = stGetPidByProcessNameReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (158 == selector)
      {
        if (stGetPidByProcessNameRes == null)
        {
          stGetPidByProcessNameRes = new GetPidByProcessNameRes();
        }
        ret = stGetPidByProcessNameRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (161 == selector)
      {
        if (stGetElementByTypeReq == null)
        {
          // Selectors 161 and 162 fill the GetElementByType pair. 159 and 160 read nothing.
          stGetElementByTypeReq = new GetElementByTypeReq();
        }
        ret = stGetElementByTypeReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (162 == selector)
      {
        if (stGetElementByTypeRes == null)
        {
          stGetElementByTypeRes = new GetElementByTypeRes();
        }
        ret = stGetElementByTypeRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (163 == selector)
      {
        if (stLogMonitorReq == null)
        {
          // Selector 163 fills stLogMonitorReq. 164 to 167 have no branch, and 168 fills
          // stGetExceptionsRes.
          stLogMonitorReq = new LogMonitorReq();
        }
        ret = stLogMonitorReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (168 == selector)
      {
        if (stGetExceptionsRes == null)
        {
          stGetExceptionsRes = new GetExceptionsRes();
        }
        ret = stGetExceptionsRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (169 == selector)
      {
        if (stRegAppAgentReq == null)
        {
          // Selector 169 fills stRegAppAgentReq. 170 is unlisted.
          stRegAppAgentReq = new RegAppAgentReq();
        }
        ret = stRegAppAgentReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (171 == selector)
      {
        if (stAppActionReq == null)
        {
          // Selectors 171 and 172 fill stAppActionReq and stAppActionRes, each creating only its
          // own object.
          stAppActionReq = new AppActionReq();
        }
        ret = stAppActionReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (172 == selector)
      {
        if (stAppActionRes == null)
        {
          stAppActionRes = new AppActionRes();
        }
        ret = stAppActionRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (173 == selector)
      {
        if (stAttachAppReq == null)
        {
          // Selector 173 fills stAttachAppReq. 174 leaves srcBuf unread.
          stAttachAppReq = new AttachAppReq();
        }
        ret = stAttachAppReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (175 == selector)
      {
        if (stReportFPSReq == null)
        {
          // Selector 175 fills stReportFPSReq and 176 fills stReportExceptionReq. 177 and 178
          // match nothing.
          stReportFPSReq = new ReportFPSReq();
        }
        ret = stReportFPSReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (176 == selector)
      {
        if (stReportExceptionReq == null)
        {
          stReportExceptionReq = new ReportExceptionReq();
        }
        ret = stReportExceptionReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (179 == selector)
      {
        if (stGetClickableObjsRes == null)
        {
          // Selector 179 ends the lower group. Unpacking with any value from 180 to 302 reads
          // nothing and returns TDR_NO_ERROR, leaving every field as it was.
          stGetClickableObjsRes = new GetClickableObjsRes();
        }
        ret = stGetClickableObjsRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (303 == selector)
      {
        if (stGetMobileInfoRes == null)
        {
          // Selector 303 fills stGetMobileInfoRes. 304, which follows, fills stInitDeviceReq.
          stGetMobileInfoRes = new GetMobileInfoRes();
        }
        ret = stGetMobileInfoRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (304 == selector)
      {
        if (stInitDeviceReq == null)
        {
          stInitDeviceReq = new InitDeviceReq();
        }
        ret = stInitDeviceReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (306 == selector)
      {
        if (stTouchScreenNotify == null)
        {
          // Selector 306 fills stTouchScreenNotify and 308 fills stPressButtonNotify. 305 and 307
          // match nothing.
          stTouchScreenNotify = new TouchScreenNotify();
        }
        ret = stTouchScreenNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (308 == selector)
      {
        if (stPressButtonNotify == null)
        {
          stPressButtonNotify = new PressButtonNotify();
        }
        ret = stPressButtonNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (310 == selector)
      {
        if (stStartCaptureServiceReq == null)
        {
          // Selector 310 fills stStartCaptureServiceReq. 309, and 311 to 313, are unlisted.
          stStartCaptureServiceReq = new StartCaptureServiceReq();
        }
        ret = stStartCaptureServiceReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (314 == selector)
      {
        if (stInstallApkReq == null)
        {
          // Selector 314 fills stInstallApkReq and 316 fills stUninstallApkReq. 315 has no branch.
          stInstallApkReq = new InstallApkReq();
        }
        ret = stInstallApkReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (316 == selector)
      {
        if (stUninstallApkReq == null)
        {
          stUninstallApkReq = new UninstallApkReq();
        }
        ret = stUninstallApkReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (320 == selector)
      {
        if (stIsAnrReq == null)
        {
          // Selector 320 fills stIsAnrReq and 322 fills stStartReportReq. 317 to 319 and 321 read
          // nothing.
          stIsAnrReq = new IsAnrReq();
        }
        ret = stIsAnrReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (322 == selector)
      {
        if (stStartReportReq == null)
        {
          stStartReportReq = new StartReportReq();
        }
        ret = stStartReportReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (328 == selector)
      {
        if (stSwitchNetworkNotify == null)
        {
          // Selector 328 fills stSwitchNetworkNotify and 330 fills stInputStringNotify. 323 to 327
          // and 329 are unlisted.
          stSwitchNetworkNotify = new SwitchNetworkNotify();
        }
        ret = stSwitchNetworkNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (330 == selector)
      {
        if (stInputStringNotify == null)
        {
          stInputStringNotify = new InputStringNotify();
        }
        ret = stInputStringNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (336 == selector)
      {
        if (stIsAppAliveReq == null)
        {
          // Selector 336 fills stIsAppAliveReq and 338 fills stIsAppInstalledReq. 331 to 335 and
          // 337 match nothing.
          stIsAppAliveReq = new IsAppAliveReq();
        }
        ret = stIsAppAliveReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (338 == selector)
      {
        if (stIsAppInstalledReq == null)
        {
          stIsAppInstalledReq = new IsAppInstalledReq();
        }
        ret = stIsAppInstalledReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (340 == selector)
      {
        if (stLaunchAppReq == null)
        {
          // Selectors 340 and 341 fill the LaunchApp pair. 339, and 342 to 352, leave srcBuf
          // unread.
          stLaunchAppReq = new LaunchAppReq();
        }
        ret = stLaunchAppReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (341 == selector)
      {
        if (stLaunchAppRes == null)
        {
          stLaunchAppRes = new LaunchAppRes();
        }
        ret = stLaunchAppRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (353 == selector)
      {
        if (stGetAppListRes == null)
        {
          // Selector 353 creates an AppList, the declared type of stGetAppListRes, so the field is
          // never given some other type here.
          stGetAppListRes = new AppList();
        }
        ret = stGetAppListRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (356 == selector)
      {
        if (stRemoteTouchScreenNotify == null)
        {
          // Selector 356 fills stRemoteTouchScreenNotify and 359 fills stRemotePressButtonNotify.
          // 354, 355, 357 and 358 match nothing.
          stRemoteTouchScreenNotify = new RemoteTouchScreenNotify();
        }
        ret = stRemoteTouchScreenNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (359 == selector)
      {
        if (stRemotePressButtonNotify == null)
        {
          stRemotePressButtonNotify = new RemotePressButtonNotify();
        }
        ret = stRemotePressButtonNotify.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (360 == selector)
      {
        if (stStatReportReq == null)
        {
          // Selector 360 fills stStatReportReq and 362 fills stIsAppCrashReq. 361 is unlisted.
          stStatReportReq = new StatReportReq();
        }
        ret = stStatReportReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (362 == selector)
      {
        if (stIsAppCrashReq == null)
        {
          stIsAppCrashReq = new IsAppCrashReq();
        }
        ret = stIsAppCrashReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (366 == selector)
      {
        if (stRandomPlayReq == null)
        {
          // Selector 366 fills stRandomPlayReq and 370 fills stATLoginInGameReq. 363 to 365, and
          // 367 to 369, read nothing.
          stRandomPlayReq = new RandomPlayReq();
        }
        ret = stRandomPlayReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (370 == selector)
      {
        if (stATLoginInGameReq == null)
        {
          stATLoginInGameReq = new ATLoginInGameReq();
        }
        ret = stATLoginInGameReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (372 == selector)
      {
        if (stLSReq == null)
        {
          // Selectors 372 to 377 fill the LS, ReadFile and GetApkInfo fields, with the Req field
          // on the even number and the Res field on the odd one. 371 is unlisted.
          stLSReq = new LSReq();
        }
        ret = stLSReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (373 == selector)
      {
        if (stLSRes == null)
        {
          stLSRes = new LSRes();
        }
        ret = stLSRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (374 == selector)
      {
        if (stReadFileReq == null)
        {
          stReadFileReq = new ReadFileReq();
        }
        ret = stReadFileReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (375 == selector)
      {
        if (stReadFileRes == null)
        {
          stReadFileRes = new ReadFileRes();
        }
        ret = stReadFileRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (376 == selector)
      {
        if (stGetApkInfoReq == null)
        {
          stGetApkInfoReq = new GetApkInfoReq();
        }
        ret = stGetApkInfoReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (377 == selector)
      {
        if (stGetApkInfoRes == null)
        {
          stGetApkInfoRes = new GetApkInfoRes();
        }
        ret = stGetApkInfoRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (378 == selector)
      {
        if (stQueryWifiReq == null)
        {
          // Selector 378 fills stQueryWifiReq. 379 leaves every field untouched.
          stQueryWifiReq = new QueryWifiReq();
        }
        ret = stQueryWifiReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (380 == selector)
      {
        if (stQueryMemInfoReq == null)
        {
          // Selectors 380 to 383 fill the QueryMemInfo and QueryCPU fields in Req, Res order.
          stQueryMemInfoReq = new QueryMemInfoReq();
        }
        ret = stQueryMemInfoReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (381 == selector)
      {
        if (stQueryMemInfoRes == null)
        {
          stQueryMemInfoRes = new QueryMemInfoRes();
        }
        ret = stQueryMemInfoRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (382 == selector)
      {
        if (stQueryCPUReq == null)
        {
          stQueryCPUReq = new QueryCPUReq();
        }
        ret = stQueryCPUReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (383 == selector)
      {
        if (stQueryCPURes == null)
        {
          stQueryCPURes = new QueryCPURes();
        }
        ret = stQueryCPURes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (386 == selector)
      {
        if (stStartAppCrashCheckReq == null)
        {
          // Selector 386 fills stStartAppCrashCheckReq. 384 and 385, and every value from 387 to
          // 799, read nothing.
          stStartAppCrashCheckReq = new StartAppCrashCheckReq();
        }
        ret = stStartAppCrashCheckReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (800 == selector)
      {
        if (stElementPropertyReq == null)
        {
          // Selectors 800 and 801 fill the ElementProperty pair, each creating its own object when
          // null.
          stElementPropertyReq = new ElementPropertyReq();
        }
        ret = stElementPropertyReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (801 == selector)
      {
        if (stElementPropertyRes == null)
        {
          stElementPropertyRes = new ElementPropertyRes();
        }
        ret = stElementPropertyRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (802 == selector)
      {
        if (stAutoTravelPreDealReq == null)
        {
          // Selector 802 fills stAutoTravelPreDealReq. 803 and 804 match nothing, and 805 fills
          // stAutoTravelLayerStatusRes.
          stAutoTravelPreDealReq = new AutoTravelPreDealReq();
        }
        ret = stAutoTravelPreDealReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (805 == selector)
      {
        if (stAutoTravelLayerStatusRes == null)
        {
          stAutoTravelLayerStatusRes = new AutoTravelLayerStatusRes();
        }
        ret = stAutoTravelLayerStatusRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (806 == selector)
      {
        if (stAutoTravelActionReq == null)
        {
          // Selector 806 fills stAutoTravelActionReq. 807 to 900 return success with srcBuf
          // unread.
          stAutoTravelActionReq = new AutoTravelActionReq();
        }
        ret = stAutoTravelActionReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (901 == selector)
      {
        if (stGetFreePosRes == null)
        {
          // Selector 901 fills stGetFreePosRes and 902 fills stMoveScreenReq. 903 has no branch.
          stGetFreePosRes = new GetFreePosRes();
        }
        ret = stGetFreePosRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (902 == selector)
      {
        if (stMoveScreenReq == null)
        {
          stMoveScreenReq = new MoveScreenReq();
        }
        ret = stMoveScreenReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (904 == selector)
      {
        if (stGetTilePosReq == null)
        {
          // Selectors 904 and 905 each create their own ATPoint, so stGetTilePosReq and
          // stGetTilePosRes are separate objects even though they hold the same type.
          stGetTilePosReq = new ATPoint();
        }
        ret = stGetTilePosReq.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      else  if (905 == selector)
      {
        if (stGetTilePosRes == null)
        {
          stGetTilePosRes = new ATPoint();
        }
        // Selector 905 is the final branch. Any larger or negative selector reads nothing and
        // leaves every field as it was.
        ret = stGetTilePosRes.unpack(ref srcBuf, cutVer);
        if (ret != velmedor_tdr.TdrError.ErrorType.TDR_NO_ERROR)
        {
          return ret;
        }
      }
      // As in pack, every failing branch has already returned, so this line only ever returns
      // TDR_NO_ERROR.
      return ret;
    }
  }
}
