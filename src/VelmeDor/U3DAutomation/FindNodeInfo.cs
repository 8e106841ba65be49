/*
 * Holds one parsed step of a path expression: the name, text and image to match, the wanted
 * occurrence index with its running counter, extra check conditions, and the next step in
 * stSubInfo.
 */
using System.Collections.Generic;

namespace VelmeDor.U3DAutomation
{
    class FindNodeInfo
    {
        public string strName;  //节点类型
        public string strText;  //节点文本
        public string strImg;   //节点资源

        public int iIndex;      //节点位置
        public int iTmpIndex;   //节点当前检测位置
        public int iCheckCnt;   //已经检查匹配数

        public List<FindNodeInfo> stCheck = new List<FindNodeInfo>();   //节点检测条件
        public List<FindNodeInfo> stSubInfo = new List<FindNodeInfo>(); //子节点
    }
}
