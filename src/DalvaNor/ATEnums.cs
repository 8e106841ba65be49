namespace DalvaNor
{
    /// <summary>
    /// Command codes carried in ATHead.wCmd. A code with a body equals ATBody's selector for that
    /// body; a code with no body is one that no selector uses. 127, 130 and 177 are sent as raw
    /// numbers (channel closed, node tree chunk, quit).
    /// </summary>
    enum ATCmd
    {
        AT_CMD_FIND_ELEMENT_REQ = 102,
        AT_CMD_FIND_ELEMENT_RES = 103,
        AT_CMD_TOUCH_REQ = 104,
        AT_CMD_TOUCH_RES = 105,
        AT_CMD_GET_ELEMENT_BOUND_REQ = 106,
        AT_CMD_GET_ELEMENT_BOUND_RES = 107,
        AT_CMD_GET_ELEMENT_TEXT_REQ = 108,
        AT_CMD_GET_ELEMENT_TEXT_RES = 109,
        AT_CMD_SET_ELEMENT_TEXT_REQ = 110,
        AT_CMD_SET_ELEMENT_TEXT_RES = 111,
        AT_CMD_CHECK_ELEMENT_REQ = 112,
        AT_CMD_CHECK_ELEMENT_RES = 113,
        AT_CMD_ENTER_RECORD_REQ = 114,
        AT_CMD_ENTER_RECORD_RES = 115,
        AT_CMD_EXIT_RECORD_REQ = 116,
        AT_CMD_EXIT_RECORD_RES = 117,
        AT_CMD_TOUCH_EVT = 129,
        AT_CMD_PRINT_NODE_TREE_REQ = 131,
        AT_CMD_PRINT_NODE_TREE_RES = 132,
        AT_CMD_GET_ELEMENT_IMAGE_REQ = 133,
        AT_CMD_GET_ELEMENT_IMAGE_RES = 134,
        AT_CMD_GET_PARENT_REQ = 135,
        AT_CMD_GET_PARENT_RES = 136,
        AT_CMD_GET_CHILDREN_REQ = 137,
        AT_CMD_GET_CHILDREN_RES = 138,
        AT_CMD_GET_ELEMENT_TYPE_REQ = 139,
        AT_CMD_GET_ELEMENT_TYPE_RES = 140,
        AT_CMD_ELEMENT_HIGHLIGHT_REQ = 143,
        AT_CMD_ELEMENT_HIGHLIGHT_RES = 144,
        AT_CMD_IS_VISIBLE_REQ = 147,
        AT_CMD_IS_VISIBLE_RES = 148,
        AT_CMD_IS_ENABLE_REQ = 149,
        AT_CMD_IS_ENABLE_RES = 150,
        AT_CMD_GET_ELEMENT_BY_TYPE_REQ = 161,
        AT_CMD_GET_ELEMENT_BY_TYPE_RES = 162,
        AT_CMD_ADD_LOG_MONITOR_REQ = 163,
        AT_CMD_ADD_LOG_MONITOR_RES = 164,
        AT_CMD_CLEAR_MONITOR_REQ = 165,
        AT_CMD_CLEAR_MONITOR_RES = 166,
        AT_CMD_GET_EXCEPTIONS_REQ = 167,
        AT_CMD_GET_EXCEPTIONS_RES = 168,
        AT_CMD_GET_ELEMENT_PROPERTY_REQ = 800,
        AT_CMD_GET_ELEMENT_PROPERTY_RES = 801,
        AT_CMD_TRAVEL_LAYER_STATUS_REQ = 804,
        AT_CMD_TRAVEL_LAYER_STATUS_RES = 805,
        AT_CMD_TRAVEL_ACTION_REQ = 806,
        AT_CMD_TRAVEL_ACTION_RES = 807,
        AT_CMD_TRAVEL_HEARTBEAT_REQ = 808,
        AT_CMD_TRAVEL_HEARTBEAT_RES = 809,
    }

    /// <summary>
    /// Values of ATHead.iResult in a reply.
    /// </summary>
    enum ATErrorCode
    {
        AT_ERR_NO_ERROR = 0,
        AT_ERR_ELEMENT_UNEXIST = 1,
        AT_ERR_NOT_SUPPORT_METHOD = 2,
        AT_ERR_VISIBLE_INVALID = 3,
        AT_ERR_MISSING_ARGUMENT = 4,
    }

    /// <summary>
    /// FindElementReq.bType.
    /// </summary>
    enum ATFindType
    {
        AT_FIND_BY_NAME = 0,
        AT_FIND_BY_PATH = 1,
    }

    /// <summary>
    /// TouchReq.bType.
    /// </summary>
    enum ATTouchType
    {
        AT_TOUCH_DOWN = 0,
        AT_TOUCH_UP = 1,
        AT_TOUCH_MOVE = 2,
    }

    /// <summary>
    /// CheckElementReq.bType.
    /// </summary>
    enum ATCheckType
    {
        AT_CHECK_EXIST = 0,
        AT_CHECK_VISIBLE = 1,
    }

    /// <summary>
    /// ElementHighlightReq.bType; any other value looks the id up in the whole scene.
    /// </summary>
    enum ATHightLightType
    {
        AT_HIGHLIGHT_LOCAL = 0,
    }

    /// <summary>
    /// ATTouchNotify.bType.
    /// </summary>
    enum ATTouchEventType
    {
        AT_EVT_TOUCH_NAME = 0,
    }
}
