/*
 * Serves an automation protocol inside a Unity app. HandleCommand takes one queued Command from
 * CommandDispatcher, looks up the CmdHandler registered for its wCmd, and that handler answers on
 * the request's channel with one reply Command. To do this, handlers resolve element ids through
 * GameObjectManager, query elements through U3DControl and inject touches through AndroidRobot.
 * HandleEvent, OnGUI and OnLogMessage are the other entry points: they report touches in record
 * mode, draw the blinking highlight box and collect matching log lines. State that outlives a
 * single request is kept on the one instance: record mode and its channel, the highlight timer,
 * the log filters and collected logs, and a static cached touch point.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    /// <summary>
    /// A singleton: the constructor is private and the only instance is the one held in the static
    /// field below.
    /// </summary>
    class CommandHandler
    {
        /// <summary>
        /// Built by the static initializer, so the handler map is already filled when INSTANCE is
        /// first read.
        /// </summary>
        private static CommandHandler instance = new CommandHandler();
        /// <summary>
        /// Id of the element whose touch point is held in ptLast. It starts at 0xFFFFFFFF, which
        /// both touch paths treat as a fixed-coordinate request and never resolve, so the first
        /// element touch cannot match it and computes a fresh point.
        /// </summary>
        private static UInt32 last_node_id = 0xFFFFffff;

        /// <summary>
        /// Maps each ATCmd request code to the CmdHandler that serves it; filled once by
        /// InitCmdHandlerMap.
        /// </summary>
        private Hashtable commandMaps = new Hashtable();

        /// <summary>
        /// Set by handlePrintNodeTree and cleared by handleLeaveRecord. When true, HandleEvent also
        /// sends the node tree for each recorded touch.
        /// </summary>
        private bool isSendTree = false;

        /// <summary>
        /// While true, HandleEvent turns real touches into AT_CMD_TOUCH_EVT notifications. These go
        /// to recordChannelId, the channel that sent the enter-record request.
        /// </summary>
        private bool RecordMode = false;
        private int recordChannelId = 0;
        /// <summary>
        /// Shared signature of every handler: the channel to answer on and the decoded request
        /// package.
        /// </summary>
        private delegate void CmdHandler(int channelId, ATPkg pkg);

        /// <summary>
        /// Highlight state used by OnGUI. count is the number of blink toggles left, and OnGUI does
        /// nothing once it reaches 0. interval is the time in ms between toggles, and logged limits
        /// the bound log to one line per highlight.
        /// </summary>
        private int count = 0;
        private bool logged = false;
        private int interval = 500;
        private bool highlighton = false;
        /// <summary>
        /// A weak reference, so a pending highlight does not keep the object alive; OnGUI stops
        /// once the target is gone.
        /// </summary>
        private System.WeakReference highlightObj = null;
        /// <summary>
        /// System.Environment.TickCount at the last blink toggle.
        /// </summary>
        private int lasttime = 0;
        /// <summary>
        /// Filters are added by handleAddLogMonitor and tested by OnLogMessage. Each match becomes
        /// an entry in exceptions, which handleGetExceptions drains.
        /// </summary>
        private List<LogFilter> logFilters = new List<LogFilter>();
        private List<ExceptionRecord> exceptions = new List<ExceptionRecord>();
        public static CommandHandler INSTANCE
        {
            get
            {
                return instance;
            }
        }

        private CommandHandler()
        {
            this.InitCmdHandlerMap();
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key, so each ATCmd may be registered only once. This
        /// runs from the static initializer, so a duplicate would fail type initialization of the
        /// class.
        /// </summary>
        private void InitCmdHandlerMap()
        {
            commandMaps.Add(ATCmd.AT_CMD_FIND_ELEMENT_REQ, new CmdHandler(this.handleFindElement));
            commandMaps.Add(ATCmd.AT_CMD_TOUCH_REQ, new CmdHandler(this.handleTouch));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_BOUND_REQ, new CmdHandler(this.handleElementBound));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_TEXT_REQ, new CmdHandler(this.handleGetElementText));
            commandMaps.Add(ATCmd.AT_CMD_SET_ELEMENT_TEXT_REQ, new CmdHandler(this.handleSetElementText));
            commandMaps.Add(ATCmd.AT_CMD_CHECK_ELEMENT_REQ, new CmdHandler(this.handleCheckElement));
            commandMaps.Add(ATCmd.AT_CMD_ENTER_RECORD_REQ, new CmdHandler(this.handleEnterRecord));
            commandMaps.Add(ATCmd.AT_CMD_EXIT_RECORD_REQ, new CmdHandler(this.handleLeaveRecord));
            commandMaps.Add(ATCmd.AT_CMD_PRINT_NODE_TREE_REQ, new CmdHandler(this.handlePrintNodeTree));
            commandMaps.Add(ATCmd.AT_CMD_GET_PARENT_REQ, new CmdHandler(this.handleGetParent));
            commandMaps.Add(ATCmd.AT_CMD_GET_CHILDREN_REQ, new CmdHandler(this.handleGetChildren));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_IMAGE_REQ, new CmdHandler(this.handleGetElementImage));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_TYPE_REQ, new CmdHandler(this.handleGetElementType));
            commandMaps.Add(ATCmd.AT_CMD_ELEMENT_HIGHLIGHT_REQ, new CmdHandler(this.handleHighlight));
            commandMaps.Add(ATCmd.AT_CMD_IS_ENABLE_REQ, new CmdHandler(this.handleIsEnable));
            commandMaps.Add(ATCmd.AT_CMD_IS_VISIBLE_REQ, new CmdHandler(this.handleIsVisible));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_BY_TYPE_REQ, new CmdHandler(this.handleGetElementByType));
            commandMaps.Add(ATCmd.AT_CMD_ADD_LOG_MONITOR_REQ, new CmdHandler(this.handleAddLogMonitor));
            commandMaps.Add(ATCmd.AT_CMD_CLEAR_MONITOR_REQ, new CmdHandler(this.handleClearLogMonitor));
            commandMaps.Add(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ, new CmdHandler(this.handleGetExceptions));
            commandMaps.Add(ATCmd.AT_CMD_GET_ELEMENT_PROPERTY_REQ, new CmdHandler(this.handleGetProperty));
            commandMaps.Add(ATCmd.AT_CMD_TRAVEL_LAYER_STATUS_REQ, new CmdHandler(this.handleGetClickableObjs));
            commandMaps.Add(ATCmd.AT_CMD_TRAVEL_ACTION_REQ, new CmdHandler(this.handleTravelAction));
            commandMaps.Add(ATCmd.AT_CMD_TRAVEL_HEARTBEAT_REQ, new CmdHandler(this.handleTravelHeartbeat));
        }

        /// <summary>
        /// Handles at most one queued command per call. The map is scanned linearly, comparing each
        /// key cast to int with the header's wCmd. A code with no entry is dropped with no reply.
        /// </summary>
        public void HandleCommand()
        {
            Command cmd = CommandDispatcher.INSTANCE.GetCommand();
            if (cmd == null)
            {
                return;
            }
            foreach (DictionaryEntry entry in commandMaps)
            {
                if ((int)(ATCmd)entry.Key == cmd.pkg.stHead.wCmd)
                {
                    Logger.d(entry.Value.GetType().ToString());
                    ((CommandHandler.CmdHandler)entry.Value)(cmd.channelId, cmd.pkg);
                    break;
                }
            }
        }

        public void HandleEvent()
        {
            if (!RecordMode)
                return;

            Touch[] touches = Input.touches;

            foreach (Touch touch in touches)
            {
                // Only the Began phase is recorded. Example: on a 1920-pixel-high screen, a touch
                // at y = 100 becomes GUI y = 1820 before the hit test.
                if (touch.phase == TouchPhase.Began)
                {
                    //screen y is inverted relative to the GUI y
                    GameObject[] objs = RecorderHelper.FindGameObjectsByPoint(new Point(touch.position.x, Screen.height - touch.position.y));
                    Logger.d("Got touch obj!");
                    if (objs != null && objs.Length > 0)
                    {
                        Logger.d("Found minimize obj!");
                        Command evt = new Command();
                        evt.channelId = recordChannelId;
                        evt.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_TOUCH_EVT;
                        evt.pkg.stBody.stATTouchNotify = new ATTouchNotify();
                        evt.pkg.stBody.stATTouchNotify.bType = (byte)ATTouchEventType.AT_EVT_TOUCH_NAME;
                        // Only the first hit object is reported, identified by the name path
                        // RecorderHelper builds for it.
                        evt.pkg.stBody.stATTouchNotify.szData = Command.GetBytes(RecorderHelper.GenerateNamePath(objs[0]));

                        CommandDispatcher.INSTANCE.SendCommand(evt);
                    }
                    // Runs even when nothing was hit, so SendTree may be given a null or empty
                    // array.
                    if (isSendTree)
                    {
                        RecorderHelper.SendTree(recordChannelId, objs);
                    }
                    // Leaves after the first began touch, so other fingers that start in the same
                    // frame are not recorded.
                    break;
                }
            }
        }

        /// <summary>
        /// Draws a blinking box over the highlighted element. Each time more than interval ms have
        /// passed since the last toggle, highlighton flips and one toggle is used up. The box is
        /// drawn only in the on phase, from the element's screen bound at that moment, so it
        /// follows a moving element.
        /// </summary>
        public void OnGUI()
        {
            if (count <= 0)
            {
                return;
            }
            // Example: StartHighlight(obj, 8, 500) gives eight toggles about 500 ms apart, so the
            // box goes on and off four times over about four seconds. With an even count, the last
            // toggle turns the box off.
            if (System.Environment.TickCount - lasttime > interval)
            {
                highlighton = !highlighton;
                lasttime = System.Environment.TickCount;
                count--;
            }

            if (highlighton)
            {
                if (highlightObj == null)
                {
                    StopHighlight();
                    return;
                }
                GameObject obj = (GameObject)highlightObj.Target;
                // Unity's == reports a destroyed object as null, so this also ends the highlight
                // when the element was destroyed after it started.
                if (obj == null)
                {
                    StopHighlight();
                    return;
                }
                U3DControl ctrl = U3DControl.GetU3DControl(obj);
                Rectangle boundRect = ctrl.GetBound();
                if (!logged)
                {
                    if (boundRect == null)
                    {
                        Logger.d("can't get the screen rect of game object.");
                    }
                    else
                    {
                        Logger.d("bound: " + boundRect.ToString());
                    }
                    logged = true;
                }
                // A null bound ends the highlight at once rather than being retried every frame.
                if (boundRect != null)
                {
                    GUI.Box(boundRect.ToRect(), "");
                }
                else
                {
                    StopHighlight();
                }
            }
        }

        /// <summary>
        /// highlighton starts false, so the first toggle turns the box on. lasttime is left as it
        /// was, so that first toggle comes as soon as interval ms have passed since the previous
        /// toggle. A new call replaces any highlight still running.
        /// </summary>
        private void StartHighlight(GameObject obj, int times, int intervalTime)
        {
            count = times;
            interval = intervalTime;
            highlightObj = new WeakReference(obj);
            highlighton = false;
            logged = false;
        }

        /// <summary>
        /// With count at 0, the next OnGUI call returns at its first check.
        /// </summary>
        private void StopHighlight()
        {
            count = 0;
            highlightObj = null;
        }

        /// <summary>
        /// The result starts as ELEMENT_UNEXIST, so an unknown find type is answered with that code
        /// and no dwID. On success the object is registered through AddGameObject, and the id it
        /// returns is sent back so later requests can name the element.
        /// </summary>
        protected void handleFindElement(int channelId, ATPkg pkg)
        {
            Logger.d("handleFindElement: " + Command.GetTDRString(pkg.stBody.stFindElementReq.szData));
            ATFindType type = (ATFindType)pkg.stBody.stFindElementReq.bType;
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_FIND_ELEMENT_RES;
            msg.pkg.stBody.stFindElementRes = new FindElementRes();
            switch (type)
            {
                case ATFindType.AT_FIND_BY_NAME:
                    {
                        GameObject obj = GameObjectManager.INSTANCE.FindGameObject(Command.GetTDRString(pkg.stBody.stFindElementReq.szData));
                        if (obj == null)
                        {
                            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
                        }
                        else
                        {
                            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
                            msg.pkg.stBody.stFindElementRes.dwID = GameObjectManager.INSTANCE.AddGameObject(obj);
                        }
                    }
                    break;
                case ATFindType.AT_FIND_BY_PATH:
                    {
                        // For a path search, the header's dwID names the element the path is
                        // resolved from.
                        GameObject obj = GameObjectManager.INSTANCE.FindByPath(pkg.stHead.dwID, Command.GetTDRString(pkg.stBody.stFindElementReq.szData));
                        if (obj == null)
                        {
                            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
                        }
                        else
                        {
                            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
                            msg.pkg.stBody.stFindElementRes.dwID = GameObjectManager.INSTANCE.AddGameObject(obj);
                        }
                    }
                    break;
                default:
                    Logger.e("unknown find type: " + type);
                    break;
            }
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Touches a registered element for the travel actions. Instead of sending a reply, it
        /// returns an ATErrorCode as int. An id of 0xffffffff returns no error and touches nothing,
        /// since this path has no coordinates to use.
        /// </summary>
        private int touchElement(UInt32 dwID, UInt32 type)
        {
            int Result = (int)ATErrorCode.AT_ERR_NO_ERROR;
            GameObject obj = null;
            if (dwID != 0xffffffff)//fixed coordinate if 0xffffffff
            {
                obj = GameObjectManager.INSTANCE.FindGameObject(dwID);
                if (obj == null)
                {
                    Result = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
                }
                else
                {
                    Point pt = null;
                    // The point is recomputed unless this is a move on the same element as the
                    // last touch and a point is cached. So down, move and up on one element all
                    // use the point found at the down. ptLast and last_node_id are shared with
                    // handleTouch.
                    if (last_node_id != dwID || type != (UInt32)ATTouchType.AT_TOUCH_MOVE || ptLast == null)
                    {
                        Logger.d("GameObject: " + obj.name);
                        pt = AndroidRobot.GetTouchPoint(null, obj);
                        if (pt == null)
                        {
                            Result = (int)ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                            // Returns before touching anything and before the cache is updated.
                            return Result;
                        }
                        else
                        {
                            last_node_id = dwID;
                            ptLast = pt;
                        }
                    }
                    else
                    {
                        pt = ptLast;
                    }
                    Logger.d("touch point: " + pt.X + ", " + pt.Y);
                    switch (type)
                    {
                        case (UInt32)ATTouchType.AT_TOUCH_DOWN:
                            AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);
                            break;
                        case (UInt32)ATTouchType.AT_TOUCH_MOVE:
                            AndroidRobot.INSTANCE.TouchMove(pt.X, pt.Y);
                            break;
                        case (UInt32)ATTouchType.AT_TOUCH_UP:
                            AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                            break;
                        default:
                            Result = (int)ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                            break;
                    }
                }
            }
            return Result;

        }

        /// <summary>
        /// Last touch point computed for an element, reused by moves on the same element; written
        /// by both touchElement and handleTouch.
        /// </summary>
        private static Point ptLast = null;

        /// <summary>
        /// Applies the same element logic and point cache as touchElement, then replies with
        /// AT_CMD_TOUCH_RES, a result and no body. A header dwID of 0xffffffff instead takes X and
        /// Y from the request as screen coordinates.
        /// </summary>
        protected void handleTouch(int channelId, ATPkg pkg)
        {
            Logger.d("handleTouch: " + pkg.stBody.stTouchReq.bType);
            ATErrorCode Result = ATErrorCode.AT_ERR_NO_ERROR;
            if (pkg.stHead.dwID != 0xffffffff)//fixed coordinate if 0xffffffff
            {
                GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
                if (obj == null)
                {
                    Result = ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
                }
                else
                {
                    Point pt = null;
                    if (last_node_id != pkg.stHead.dwID || pkg.stBody.stTouchReq.bType != (byte)ATTouchType.AT_TOUCH_MOVE || ptLast == null)
                    {
                        Logger.d("GameObject: " + obj.name);
                        pt = AndroidRobot.GetTouchPoint(null, obj);
                        // When no point can be found, no touch is injected and the reply carries
                        // NOT_SUPPORT_METHOD.
                        if (pt == null)
                        {
                            Result = ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                            Logger.d("Not support method");
                        }
                        else
                        {
                            last_node_id = pkg.stHead.dwID;
                            ptLast = pt;
                        }
                    }
                    else
                    {
                        pt = ptLast;
                    }
                    if (pt != null)
                    {
                        Logger.d("touch point: " + pt.X + ", " + pt.Y);
                        switch ((ATTouchType)pkg.stBody.stTouchReq.bType)
                        {
                            case ATTouchType.AT_TOUCH_DOWN:
                                AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);
                                break;
                            case ATTouchType.AT_TOUCH_MOVE:
                                AndroidRobot.INSTANCE.TouchMove(pt.X, pt.Y);
                                break;
                            case ATTouchType.AT_TOUCH_UP:
                                AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                                break;
                            default:
                                Result = ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                                break;
                        }
                    }
                }
            }
            else
            {
                // Fixed-coordinate touches neither read nor update the cached point, so a later
                // element move still uses its own cache.
                Point pt = new Point(pkg.stBody.stTouchReq.X, pkg.stBody.stTouchReq.Y);
                Logger.d("touch point: " + pt.X + ", " + pt.Y);
                switch ((ATTouchType)pkg.stBody.stTouchReq.bType)
                {
                    case ATTouchType.AT_TOUCH_DOWN:
                        AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);
                        break;
                    case ATTouchType.AT_TOUCH_MOVE:
                        AndroidRobot.INSTANCE.TouchMove(pt.X, pt.Y);
                        break;
                    case ATTouchType.AT_TOUCH_UP:
                        AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                        break;
                    default:
                        Result = ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                        break;
                }
            }
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_TOUCH_RES;
            msg.pkg.stHead.iResult = (int)Result;
            Logger.d("Touch result is " + Result);
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Replies with the element's screen rectangle as integers. An unknown id gives
        /// ELEMENT_UNEXIST, and a control that cannot report a bound gives NOT_SUPPORT_METHOD; in
        /// both cases the bound fields are left unset.
        /// </summary>
        protected void handleElementBound(int channelId, ATPkg pkg)
        {
            Logger.d("handleElementBound");
            Command msg = new Command();
            ElementBound bound = new ElementBound();
            msg.pkg.stBody.stGetElementBoundRes = bound;
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                //obj doesn't exist. notify test process
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                Rectangle rect = control.GetBound();
                //translate object bound to the screen bound
                if (rect == null)
                {
                    msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
                }
                else
                {
                    msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
                    // The (int) casts truncate toward zero. Example: x = 12.7 and width = 99.9 are
                    // sent as 12 and 99.
                    bound.X = (int)rect.x;
                    bound.Y = (int)rect.y;
                    bound.W = (int)rect.width;
                    bound.H = (int)rect.height;
                }
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_BOUND_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        protected void handleGetElementText(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetElementText");
            Command msg = new Command();
            msg.pkg.stBody.stGetElementTextRes = new ElementText();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.GetText();
                msg.pkg.stHead.iResult = (int)r.Result;
                // szText is filled only on success. On failure the reply carries the control's own
                // error code and an empty ElementText.
                if (r.NoError())
                {
                    msg.pkg.stBody.stGetElementTextRes.szText = Command.GetBytes(r.StringValue);
                }
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_TEXT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Passes the request's text to the control and replies only with the control's result
        /// code.
        /// </summary>
        protected void handleSetElementText(int channelId, ATPkg pkg)
        {
            Logger.d("handleSetElementText");
            Command msg = new Command();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                string text = Command.GetTDRString(pkg.stBody.stSetElementTextReq.szText);
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.SetText(text);
                msg.pkg.stHead.iResult = (int)r.Result;
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_SET_ELEMENT_TEXT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Existence is checked by whether the header id still resolves. Visibility is checked
        /// through the control, and any other check type gets NOT_SUPPORT_METHOD.
        /// </summary>
        protected void handleCheckElement(int channelId, ATPkg pkg)
        {
            Logger.d("handleCheckElement");
            CheckElementReq req = pkg.stBody.stCheckElementReq;
            Command msg = new Command();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else if (req.bType == (byte)ATCheckType.AT_CHECK_EXIST)
            {
                // The id resolving is the proof of existence, so no control query is made.
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            }
            else if (req.bType == (byte)ATCheckType.AT_CHECK_VISIBLE)
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.IsVisible();
                msg.pkg.stHead.iResult = (int)r.Result;
                // A query that succeeds but reports the element as invisible becomes
                // AT_ERR_VISIBLE_INVALID. A query that fails passes its own code through.
                if (r.NoError() && !r.BoolValue)
                {
                    msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_VISIBLE_INVALID;
                }
            }
            else
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_CHECK_ELEMENT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Remembers the requesting channel, so the touch events HandleEvent sends go back to it.
        /// </summary>
        protected void handleEnterRecord(int channelId, ATPkg pkg)
        {
            Logger.d("handleEnterRecord");
            RecordMode = true;
            recordChannelId = channelId;
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_ENTER_RECORD_RES;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Clears the tree flag as well as record mode, so the next record session starts without
        /// tree sending.
        /// </summary>
        protected void handleLeaveRecord(int channelId, ATPkg pkg)
        {
            Logger.d("handleLeaveRecord");
            RecordMode = false;
            isSendTree = false;

            // A channel id of 0 resets the state but sends no reply.
            if (channelId == 0) return;

            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_EXIT_RECORD_RES;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            CommandDispatcher.INSTANCE.SendCommand(msg);

        }

        /// <summary>
        /// Only sets the flag. The tree is sent from HandleEvent, so it has an effect only while
        /// record mode is on.
        /// </summary>
        protected void handlePrintNodeTree(int channelId, ATPkg pkg)
        {
            Logger.d("handlePrintNodeTree");
            isSendTree = (pkg.stBody.stPrintNodeTreeReq.bStart != 0);
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_PRINT_NODE_TREE_RES;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Replies with the id GameObjectManager gives for the parent, passed on unchanged.
        /// </summary>
        protected void handleGetParent(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetParent");
            Command msg = new Command();
            msg.pkg.stBody.stGetParentRes = new GetParentRes();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                UInt32 id = GameObjectManager.INSTANCE.GetParent(obj);
                msg.pkg.stBody.stGetParentRes.dwParent = id;
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_PARENT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Copies at most 1000 child ids into Child, while wNum carries ids.Length.
        /// </summary>
        protected void handleGetChildren(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetChildren");
            Command msg = new Command();
            msg.pkg.stBody.stGetChildrenRes = new GetChildrenRes();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                UInt32[] ids = GameObjectManager.INSTANCE.GetChildren(obj);
                for (int i = 0; i < ids.Length && i < 1000; i++)
                {
                    msg.pkg.stBody.stGetChildrenRes.Child[i] = ids[i];
                }
                msg.pkg.stBody.stGetChildrenRes.wNum = (UInt16)ids.Length;
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_CHILDREN_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// szImage is set from StringValue whatever the result, while the log line is written only
        /// on success.
        /// </summary>
        protected void handleGetElementImage(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetElementImage");

            Command msg = new Command();
            msg.pkg.stBody.stGetElementImageRes = new GetElementImageRes();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.GetImage();
                if (r.NoError())
                {
                    Logger.d("Image:" + r.StringValue);
                }
                msg.pkg.stHead.iResult = (int)r.Result;
                msg.pkg.stBody.stGetElementImageRes.szImage = Command.GetBytes(r.StringValue);
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_IMAGE_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Both the control's result code and its type string are sent back, whether or not the
        /// query succeeded.
        /// </summary>
        protected void handleGetElementType(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetElementType");

            Command msg = new Command();
            msg.pkg.stBody.stGetElementTypeRes = new GetElementTypeRes();
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.GetObjectType();
                msg.pkg.stHead.iResult = (int)r.Result;
                msg.pkg.stBody.stGetElementTypeRes.szType = Command.GetBytes(r.StringValue);
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_TYPE_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// An AT_HIGHLIGHT_LOCAL request resolves the id through FindGameObject, and any other type
        /// through FindGameObjectGlobal. The reply only confirms that blinking started; OnGUI runs
        /// it later, eight toggles 500 ms apart.
        /// </summary>
        protected void handleHighlight(int channelId, ATPkg pkg)
        {
            Logger.d("handleHighlight");
            Command msg = new Command();
            GameObject obj = null;
            if (pkg.stBody.stElementHighlightReq.bType == (byte)ATHightLightType.AT_HIGHLIGHT_LOCAL)
            {
                obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            }
            else
            {
                obj = GameObjectManager.INSTANCE.FindGameObjectGlobal(pkg.stHead.dwID);
            }
            if (obj == null)
            {
                Logger.e("Can't find gameobject: " + pkg.stHead.dwID);
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                StartHighlight(obj, 8, 500);
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            }

            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_ELEMENT_HIGHLIGHT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// bResult keeps the default of a new IsEnableRes unless the query succeeds. On success it
        /// is 1 for enabled and 0 otherwise.
        /// </summary>
        protected void handleIsEnable(int channelId, ATPkg pkg)
        {
            Logger.d("handleIsEnable");

            Command msg = new Command();
            IsEnableRes res = new IsEnableRes();
            msg.pkg.stBody.stIsEnableRes = res;
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.IsEnable();
                msg.pkg.stHead.iResult = (int)r.Result;
                if (r.NoError())
                {
                    res.bResult = (r.BoolValue ? (byte)1 : (byte)0);
                }
            }

            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_IS_ENABLE_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Unlike the visible check in handleCheckElement, this reports the flag in bResult, as 1
        /// or 0, rather than turning an invisible element into an error code.
        /// </summary>
        protected void handleIsVisible(int channelId, ATPkg pkg)
        {
            Logger.d("handleIsVisible");
            Command msg = new Command();
            IsVisibleRes res = new IsVisibleRes();
            msg.pkg.stBody.stIsVisibleRes = res;
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.IsVisible();
                msg.pkg.stHead.iResult = (int)r.Result;
                if (r.NoError())
                {
                    res.bResult = (r.BoolValue ? (byte)1 : (byte)0);
                }
            }

            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_IS_VISIBLE_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Asks the control for the named attribute of the named component. On success the value's
        /// ToString text is sent; otherwise only the code is sent.
        /// </summary>
        protected void handleGetProperty(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetProperty");
            Command msg = new Command();
            ElementPropertyRes res = new ElementPropertyRes();
            msg.pkg.stBody.stElementPropertyRes = res;
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
            if (obj == null)
            {
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                string component = Command.GetTDRString(pkg.stBody.stElementPropertyReq.szComponent);
                string attr = Command.GetTDRString(pkg.stBody.stElementPropertyReq.szAttributeName);
                U3DControl control = U3DControl.GetU3DControl(obj);
                U3DResult r = control.GetProperty(component, attr);
                msg.pkg.stHead.iResult = (int)r.Result;
                Logger.e("handleGetProperty  iResult=" + msg.pkg.stHead.iResult);
                if (r.NoError())
                {
                    res.szProperty = Command.GetBytes(r.Value.ToString());
                }
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_PROPERTY_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// A header dwID of 0 searches the whole scene, by passing a null root; any other id
        /// searches under that element. An id that does not resolve gives ELEMENT_UNEXIST and no id
        /// list.
        /// </summary>
        protected void handleGetElementByType(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetElementByType: Id=" + pkg.stHead.dwID);
            Command msg = new Command();
            GetElementByTypeRes res = new GetElementByTypeRes();
            msg.pkg.stBody.stGetElementByTypeRes = res;
            string type = Command.GetTDRString(pkg.stBody.stGetElementByTypeReq.szType);
            List<uint> objs = null;
            if (pkg.stHead.dwID == 0)
            {
                objs = GameObjectManager.INSTANCE.GetGameObjectsByComponents(null, type);
            }
            else
            {
                GameObject obj = GameObjectManager.INSTANCE.FindGameObject(pkg.stHead.dwID);
                if (obj == null)
                {
                    msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
                }
                else
                {
                    objs = GameObjectManager.INSTANCE.GetGameObjectsByComponents(obj, type);
                }
            }

            if (objs != null)
            {
                // At most 1000 ids are copied into ID, while dwNum carries the full count.
                for (int i = 0; i < objs.Count && i < 1000; ++i)
                {
                    res.ID[i] = objs[i];
                }
                res.dwNum = (UInt32)objs.Count;
                msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_ELEMENT_BY_TYPE_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Filters accumulate across calls with no check for duplicates. A log that matches several
        /// filters is still recorded once, since OnLogMessage stops at the first match.
        /// </summary>
        protected void handleAddLogMonitor(int channelId, ATPkg pkg)
        {
            Logger.d("handleAddLogMonitor");
            Command msg = new Command();
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;

            LogFilter filter;
            filter.messageFilter = Command.GetTDRString(pkg.stBody.stLogMonitorReq.szMessageFilter);
            filter.stackFilter = Command.GetTDRString(pkg.stBody.stLogMonitorReq.szStackFilter);
            logFilters.Add(filter);

            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_ADD_LOG_MONITOR_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Removes every filter; logs already collected stay until handleGetExceptions drains them.
        /// </summary>
        protected void handleClearLogMonitor(int channelId, ATPkg pkg)
        {
            Logger.d("handleClearLogMonitor");
            Command msg = new Command();
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            logFilters.Clear();

            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_CLEAR_MONITOR_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Reports up to ten collected logs, then clears the whole list. Example: with 13 records,
        /// the first ten are sent with dwCount = 10 and the other three are discarded.
        /// </summary>
        protected void handleGetExceptions(int channelId, ATPkg pkg)
        {
            Command msg = new Command();
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            GetExceptionsRes res = new GetExceptionsRes();
            msg.pkg.stBody.stGetExceptionsRes = res;
            int i = 0;
            foreach (ExceptionRecord ex in exceptions)
            {
                if (i >= 10)
                {
                    break;
                }
                res.astExceptions[i].szMessage = Command.GetBytes(ex.message);
                res.astExceptions[i].szStack = Command.GetBytes(ex.stack);
                i++;
            }
            res.dwCount = (UInt32)i;
            exceptions.Clear();
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_GET_EXCEPTIONS_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Unity's log callback. A log whose message contains a filter's messageFilter and whose
        /// stack contains its stackFilter is kept for handleGetExceptions; an empty part matches
        /// anything.
        /// </summary>
        public void OnLogMessage(string condition, string stackTrace, LogType type)
        {
            // Returns at the first matching filter, so a log is recorded at most once. With no
            // filters nothing is recorded. The list grows with each match until
            // handleGetExceptions clears it.
            foreach (LogFilter filter in logFilters)
            {
                if (condition.Contains(filter.messageFilter) && stackTrace.Contains(filter.stackFilter))
                {
                    ExceptionRecord record;
                    record.message = CutToField(condition);
                    record.stack = CutToField(stackTrace);
                    exceptions.Add(record);
                    return;
                }
            }
        }

        /// <summary>
        /// U3DException's fields hold 255 bytes of UTF-8 and the terminator; a longer text would
        /// fail the reply's pack.
        /// </summary>
        private static string CutToField(string text)
        {
            // Each char takes at least one UTF-8 byte, so a 255-char cut comes first; the loop
            // then drops one char at a time until the bytes fit. Example: 200 two-byte chars (400
            // bytes) pass the first cut and shrink to 127 chars, 254 bytes.
            if (text.Length > 255)
            {
                text = text.Substring(0, 255);
            }
            while (System.Text.Encoding.UTF8.GetByteCount(text) > 255)
            {
                text = text.Substring(0, text.Length - 1);
            }
            return text;
        }

        /// <summary>
        /// Lists clickable elements of the current scene grouped by root object. Only active
        /// objects whose type IsNGUIType matches against TravelTypeList are included, and those
        /// whose BoxCollider is disabled are left out. Each kept element is stored as its name path
        /// under its root's layer entry.
        /// </summary>
        protected void handleGetClickableObjs(int channelId, ATPkg pkg)
        {
            Logger.d("handleGetClickableObjs");
            Command msg = new Command();
            AutoTravelLayerStatusRes res = new AutoTravelLayerStatusRes();
            msg.pkg.stBody.stAutoTravelLayerStatusRes = res;
            string[] TravelTypeList = { "Button", "Toggle", "Event Listener" };

            //Find All objects in the current scene
            GameObject[] gameObjs = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
            // Walks the array from its end, so when a layer reaches its node limit, the objects
            // dropped are those earliest in the array.
            for (int i = gameObjs.Length - 1; i >= 0; --i)
            {
                if (!gameObjs[i].activeInHierarchy)
                {
                    continue;//skip the objects is invisible
                }
                // Built for every active object before the type check; it is used both in the log
                // and as the node name.
                string obj_path = RecorderHelper.GenerateNamePath(gameObjs[i]);
                Logger.d("Full path is " + obj_path);
                if (U3DControl.IsNGUIType(gameObjs[i], TravelTypeList) == false)
                {
                    Logger.d("It is not a Button or Toggle");
                    continue;
                }

                // An object with no BoxCollider passes this check; only a collider that is present
                // and disabled excludes it.
                BoxCollider collider = (BoxCollider)gameObjs[i].GetComponent(typeof(BoxCollider));
                if (collider != null && collider.enabled == false)
                {
                    Logger.d(gameObjs[i].name + "collider is disabled");
                    continue;
                }

                // Objects are grouped by the name of their root transform, so different roots with
                // the same name share one layer entry.
                string layername = gameObjs[i].transform.root.name;
                int j = 0;
                //Find if the layer exist
                for (; j < res.bNum; ++j)
                {
                    if (layername == Command.GetTDRString(res.astLayerStatusArr[j].szLayername))
                        break;
                }

                // Four layer slots: once four distinct root names are taken, a new name leaves j
                // at 4 and its objects are skipped.
                if (j >= 4)
                    continue;//not enough room for the new layer

                // A new root name is appended at index bNum, and its node count is reset before
                // the first node is stored.
                if (j == res.bNum)
                {//New layer
                    res.astLayerStatusArr[j].szLayername = Command.GetBytes(layername);
                    res.bNum++;
                    res.astLayerStatusArr[j].iNum = 0;
                }

                // Only the first 128 elements of a layer get a node slot; later ones are dropped,
                // as the elements of a fifth root are.
                if (res.astLayerStatusArr[j].iNum >= res.astLayerStatusArr[j].astNodes.Length)
                    continue;//not enough room for the new node

                // iNum is post-incremented: the path goes into the next free node slot, and then
                // the layer's count moves past it.
                res.astLayerStatusArr[j].astNodes[res.astLayerStatusArr[j].iNum++].szNodename = Command.GetBytes(obj_path);
                Logger.d("Obj name: " + obj_path);
                Logger.d("Obj type: " + gameObjs[i].GetType());
            }
            msg.channelId = channelId;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_TRAVEL_LAYER_STATUS_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }


        /// <summary>
        /// Taps an element found by name, sending down, move and up through touchElement and
        /// returning the first failing code. Because the down sets last_node_id to this id, the
        /// move reuses the cached point and all three steps land on the same spot.
        /// </summary>
        private int ActionTouchObj(string name)
        {
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(name);
            if (obj == null)
            {
                return (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            else
            {
                int ret = 0;
                // Registers the object so that touchElement can resolve it by id. It presses down,
                // moves on the same spot and releases there.
                UInt32 dwID = GameObjectManager.INSTANCE.AddGameObject(obj);
                ret = touchElement(dwID, (UInt32)ATTouchType.AT_TOUCH_DOWN);
                if (ret != (int)ATErrorCode.AT_ERR_NO_ERROR)
                {
                    return ret;
                }
                ret = touchElement(dwID, (UInt32)ATTouchType.AT_TOUCH_MOVE);
                if (ret != (int)ATErrorCode.AT_ERR_NO_ERROR)
                {
                    return ret;
                }
                ret = touchElement(dwID, (UInt32)ATTouchType.AT_TOUCH_UP);
                return ret;
            }
        }

        /// <summary>
        /// Taps the first point only: down and then up at once, with no move. Other points and any
        /// dwNum above 1 are ignored. A null or empty array, or a dwNum of 0, returns
        /// MISSING_ARGUMENT and touches nothing.
        /// </summary>
        private int ActionTouchScreen(AutoPoint []astPoints, UInt32 dwNum)
        {
            if (astPoints == null || dwNum < 1 || astPoints.Length < 1)
            {
                Logger.d("ActionTouchScreen, not useful , dwNum=" + dwNum);
                return (int)ATErrorCode.AT_ERR_MISSING_ARGUMENT;
            }
            Point pt = new Point(astPoints[0].x, astPoints[0].y);
            Logger.d("touch point: " + pt.X + ", " + pt.Y);

            AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);
            AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
            return (int)ATErrorCode.AT_ERR_NO_ERROR;
        }

        /// <summary>
        /// Swipes from an element's touch point along the given points and returns an ATErrorCode
        /// as int. The element is registered first through AddGameObject.
        /// </summary>
        private int ActionSwipeObj(string name, AutoPoint[] astPoints, UInt32 dwNum, UInt32 dwInterval)
        {
            // The sleep between moves is capped at 20 ms. Thread.Sleep blocks the calling thread
            // for the whole swipe.
            if (dwInterval > 20)
            {
                dwInterval = 20;
            }
            GameObject obj = GameObjectManager.INSTANCE.FindGameObject(name);
            if (obj == null)
            {
                return (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            }
            GameObjectManager.INSTANCE.AddGameObject(obj);
            Point pt = AndroidRobot.GetTouchPoint(null, obj);
            if (pt == null)
            {
                Logger.d("ActionSwipeObj, pt is null");
                return (int)ATErrorCode.AT_ERR_MISSING_ARGUMENT;
            }
            Logger.d("touch down , pt.x=" + pt.X +" , pt.y=" + pt.Y);
            AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);

            // Clamps dwNum to the array length, so a larger count cannot index past the array.
            if (astPoints != null && dwNum > astPoints.Length)
            {
                dwNum = (UInt32)astPoints.Length;
            }

            // With no points left, the gesture becomes a tap on the element's touch point.
            if (astPoints == null || dwNum < 1)
            {
                Logger.d("touch up , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                return (int)ATErrorCode.AT_ERR_NO_ERROR;
            }

            // Example: points p0, p1 and p2 give a down at the element, then sleep and move to p0,
            // sleep and move to p1, and finally an up at p2 with no move to it.
            for (int i = 0; i < dwNum; ++i)
            {
                 pt.X = astPoints[i].x;
                 pt.Y = astPoints[i].y;
                if (i == dwNum - 1)
                {
                    Logger.d("touch up , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                    AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                }
                else
                {
                    System.Threading.Thread.Sleep((int)dwInterval);
                    Logger.d("move to  , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                    AndroidRobot.INSTANCE.TouchMove(pt.X, pt.Y);
                }
            }
            return (int)ATErrorCode.AT_ERR_NO_ERROR;
        }

        /// <summary>
        /// Swipes along screen points only: down at the first point, moves through the middle ones
        /// with a sleep before each, and up at the last. The interval cap and the count clamp are
        /// as in ActionSwipeObj.
        /// </summary>
        private int ActionSwipeScreen(AutoPoint[] astPoints, UInt32 dwNum, UInt32 dwInterval)
        {
            if (dwInterval > 20)
            {
                dwInterval = 20;
            }

            if (astPoints == null)
            {
                dwNum = 0;
            }
            else if (dwNum > astPoints.Length)
            {
                dwNum = (UInt32)astPoints.Length;
            }

            Point pt = new Point();
            // Example: one point gives a down and an up at it. Two points give a down at p0 and an
            // up at p1 with no move, and four points add moves to p1 and p2. A null array or a
            // dwNum of 0 sends nothing and still returns no error.
            for (int i = 0; i < dwNum; ++i)
            {
                pt.X = astPoints[i].x;
                pt.Y = astPoints[i].y;
                if (i == 0)
                {
                    Logger.d("touch down , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                    AndroidRobot.INSTANCE.TouchDown(pt.X, pt.Y);
                }
                if (i == dwNum - 1)
                {
                    Logger.d("touch up , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                    AndroidRobot.INSTANCE.TouchUp(pt.X, pt.Y);
                }
                if ((i != 0) && (i != dwNum - 1))
                {
                    System.Threading.Thread.Sleep((int)dwInterval);
                    Logger.d("move to  , pt.x=" + pt.X + " , pt.y=" + pt.Y);
                    AndroidRobot.INSTANCE.TouchMove(pt.X, pt.Y);
                }
            }
            return (int)ATErrorCode.AT_ERR_NO_ERROR;
        }

        /// <summary>
        /// Runs one automation step chosen by dwOptype: 1 taps an element by name, 2 taps a screen
        /// point, 3 swipes from an element and 4 swipes along screen points. The step's code goes
        /// back in AT_CMD_TRAVEL_ACTION_RES.
        /// </summary>
        protected void handleTravelAction(int channelId, ATPkg pkg)
        {
            Logger.d("handleTravelAction, type=" + pkg.stBody.stAutoTravelActionReq.dwOptype);
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_TRAVEL_ACTION_RES;
            int ret = 0;
            switch(pkg.stBody.stAutoTravelActionReq.dwOptype)
            {
                case 1:
                    ret = ActionTouchObj(Command.GetTDRString(pkg.stBody.stAutoTravelActionReq.szName));
                    break;
                case 2:
                    ret = ActionTouchScreen(pkg.stBody.stAutoTravelActionReq.astPoints, pkg.stBody.stAutoTravelActionReq.dwNum);
                    break;
                case 3:
                    ret = ActionSwipeObj(Command.GetTDRString(pkg.stBody.stAutoTravelActionReq.szName), pkg.stBody.stAutoTravelActionReq.astPoints,
                        pkg.stBody.stAutoTravelActionReq.dwNum, pkg.stBody.stAutoTravelActionReq.dwInterval);
                    break;
                case 4:
                    ret = ActionSwipeScreen(pkg.stBody.stAutoTravelActionReq.astPoints,
                        pkg.stBody.stAutoTravelActionReq.dwNum, pkg.stBody.stAutoTravelActionReq.dwInterval);
                    break;
                default:
                    Logger.d("handleTravelAction, unexpected type = " + pkg.stBody.stAutoTravelActionReq.dwOptype);
                    break;
            }
            // ret replaces the ELEMENT_UNEXIST default in every case; for an unknown dwOptype it
            // is still 0.
            msg.pkg.stHead.iResult = ret;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }

        /// <summary>
        /// Answers at once with no error and changes no state, so the sender can tell the handler
        /// loop is still running.
        /// </summary>
        protected void handleTravelHeartbeat(int channelId, ATPkg pkg)
        {
            Logger.d("handleTravelHeartbeat");
            Command msg = new Command();
            msg.channelId = channelId;
            msg.pkg.stHead.iResult = (int)ATErrorCode.AT_ERR_NO_ERROR;
            msg.pkg.stHead.wCmd = (UInt16)ATCmd.AT_CMD_TRAVEL_HEARTBEAT_RES;
            CommandDispatcher.INSTANCE.SendCommand(msg);
        }
    }
}
