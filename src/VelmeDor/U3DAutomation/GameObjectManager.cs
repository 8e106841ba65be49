/*
 * Tracks Unity GameObjects under unsigned instance IDs and finds them by Unity's own name lookup,
 * by component type name, by a global scan, or by a slash-separated path expression. Every object
 * reported by ID goes through AddGameObject, so FindGameObject(uint) and FindByPath can resolve
 * that ID later. For a path, ParsePath builds a chain of FindNodeInfo steps, and FindByPath walks
 * each start node depth-first through FindSubNode. Matching changes counters inside the
 * FindNodeInfo objects, so each FindByPath call parses its expression anew.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    class GameObjectManager
    {
        /// <summary>
        /// Registry of objects handed out by ID; it keeps weak references only, so a registered
        /// object that is destroyed later resolves to null.
        /// </summary>
        GameObjectTable objectTable = new GameObjectTable();

        public GameObjectManager()
        {
        }

        static GameObjectManager instance = new GameObjectManager();
        public static GameObjectManager INSTANCE
        {
            get
            {
                return instance;
            }
        }
                
        /// <summary>
        /// 在当前窗口下搜索GameObject
        /// </summary>
        public GameObject FindGameObject(string findexpr)
        {
            // Unity's GameObject.Find takes a name or a '/'-separated hierarchy path, returns only
            // active objects and gives null when none matches.
            GameObject obj = GameObject.Find(findexpr);
            return obj;
        }

        /// <summary>
        /// 将GameObject加入管理对象hashtable。
        /// 返回GameObject的InstandID
        /// </summary>
        public uint AddGameObject(GameObject obj)
        {
            // The signed instance ID is cast to uint, so a negative ID wraps: -1234 becomes
            // 4294966062; FindGameObjectGlobal casts back with (int) so the two sides agree.
            uint objID = (uint)obj.GetInstanceID();
            // Hashtable.Add throws on an existing key, so an object already registered keeps its
            // first entry and only its ID is returned.
            if (!objectTable.ContainsKey(objID))
            {
                objectTable.Add(obj);
            }
            return objID;
        }

        /// <summary>
        /// 通过U3D的object的InstanceID获取到对应的GameObject
        /// </summary>
        public GameObject FindGameObject(uint id)
        {
            return objectTable.Find(id);
        }

        /// <summary>
        /// Compares the short class name of each component, case-sensitively and without namespace;
        /// null component entries are skipped.
        /// </summary>
        private bool HasComponent(GameObject obj, string type)
        {
            Component[] coms = obj.GetComponents(typeof(Component));
            foreach (Component com in coms)
            {
                if (com != null && type.Equals(com.GetType().Name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Pre-order walk that appends the IDs of matching objects to result; a null obj starts the
        /// walk at every root.
        /// </summary>
        private void GetGameObjectsByComponents(GameObject obj, string type, List<uint> result)
        {
            if (obj == null)
            {
                Transform[] ts = INSTANCE.GetRootTransforms();
                foreach (Transform t in ts)
                {
                    if (t != null)
                    {
                        GetGameObjectsByComponents(t.gameObject, type, result);
                    }
                }
                return;
            }

            // An object inactive in the hierarchy has only inactive descendants, so returning here
            // drops its whole subtree.
            if (!obj.activeInHierarchy)
            {
                return;
            }

            if (HasComponent(obj, type))
            {//组件匹配
                result.Add(AddGameObject(obj));
            }

            {
                Transform t = obj.transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    GetGameObjectsByComponents(t.GetChild(i).gameObject, type, result);
                }
            }
        }

        public List<uint> GetGameObjectsByComponents(GameObject obj, string type)
        {
            List<uint> result = new List<uint>();
            GetGameObjectsByComponents(obj, type, result);
            return result;
        }

        /// <summary>
        /// 在全局范围内查找GameObject
        /// </summary>
        public GameObject FindGameObjectGlobal(uint id)
        {
            // Needs no registration, unlike FindGameObject(uint): it scans what FindObjectsOfType
            // returns, which leaves inactive objects out, on every call.
            UnityEngine.Object[] objs = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
            foreach (UnityEngine.Object obj in objs)
            {
                if (obj != null && obj is GameObject)
                {
                    GameObject gameObj = (GameObject)obj;
                    if (gameObj.GetInstanceID() == (int)id)
                    {
                        return gameObj;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取根目录下transform
        /// </summary>
        public Transform[] GetRootTransforms()
        {
            // FindObjectsOfType returns only active transforms, so inactive roots are never
            // listed; which ones count as roots is decided by U3DControl.IsRoot.
            UnityEngine.Object[] objs = UnityEngine.Object.FindObjectsOfType(typeof(Transform));
            List<Transform> ts = new List<Transform>();
            foreach (UnityEngine.Object obj in objs)
            {
                if (obj != null && obj is Transform)
                {
                    Transform objt = (Transform)obj;
                    if (U3DControl.IsRoot(objt.gameObject))
                    {
                        ts.Add(objt);
                    }
                }
            }

            return ts.ToArray(); 
        }

        /// <summary>
        /// 获取指定GameObject的父节点
        /// </summary>
        public uint GetParent(GameObject obj)
        {
            // An object without a parent, or one that is its own parent, reports its own ID as its
            // parent.
            if (obj.transform.parent == null || obj.transform == obj.transform.parent)
            {
                return AddGameObject(obj);
            }
            return AddGameObject(obj.transform.parent.gameObject);
        }

        /// <summary>
        /// 获取指定GameObject的子结点
        /// </summary>
        public uint[] GetChildren(GameObject obj)
        {
            Transform t = obj.transform;
            List<uint> uids = new List<uint>();
            for (int i = 0, n = t.childCount; i < n; i++)
            {
                GameObject o = t.GetChild(i).gameObject;
                if (o != null)
                {
                    uids.Add(AddGameObject(o));
                }
            }
            return uids.ToArray();
        }

        /// <summary>
        /// Counts decimal digits by repeated division: 120 goes to 12, then 1, then 0, giving 3; 0
        /// and 1 to 9 give 1.
        /// </summary>
        private int GetNumLen(int iNum)
        {
            int iRet = 1;

            while ((iNum = iNum / 10) != 0)
            {
                iRet++;
            }

            return iRet;
        }

        /// <summary>
        /// Parses one ':'-separated step such as "2Button:txt=OK:img=icon" into name Button, index
        /// 2, text OK and image icon, and resets the counters; returns 0 on success, -1 on a zero
        /// index or on any exception, which is logged.
        /// </summary>
        private int ParseNodeName(string strName, ref FindNodeInfo pInfo)
        {
            string[] fields;
            string[] keyValue;
            int iNum;

            try
            {
                fields = strName.Split(':');
                if (fields.Length == 0)
                {
                    return -1;
                }

                iNum = 0;
                try
                {
                    // The field's leading digits are the index: "2Btn" gives 2. Without a
                    // leading digit int.Parse throws, iNum stays 0 and the field is a plain name.
                    int digits = 0;
                    while (digits < fields[0].Length && fields[0][digits] >= '0' && fields[0][digits] <= '9')
                    {
                        digits++;
                    }
                    // A digit run too large for int throws OverflowException, also caught here, so
                    // the field is then read as a plain name unless it starts with '0'.
                    iNum = int.Parse(fields[0].Substring(0, digits));
                    if (iNum < 0)
                    {
                        return -1;
                    }
                }
                catch (Exception) { }

                // Rejects a zero index such as "0Btn"; an empty field, such as the part before a
                // leading '@', makes fields[0][0] throw, which the outer catch logs and turns into
                // -1.
                if (iNum == 0 && fields[0][0] == '0')
                {
                    return -1;
                }

                // Reached when the field starts with a positive number; it becomes the index and
                // the name is what follows its digits, so "2Btn" gives index 2 and name "Btn".
                if (iNum > 0)
                {
                    pInfo.strName = fields[0].Substring(GetNumLen(iNum));
                    pInfo.iIndex = iNum;
                    // iTmpIndex counts full matches seen so far, starting at 1; CheckNodeInfo
                    // advances it until it reaches iIndex.
                    pInfo.iTmpIndex = 1;
                }
                else
                {
                    pInfo.strName = fields[0];
                    pInfo.iIndex = 1;
                    pInfo.iTmpIndex = 1;
                }
                pInfo.iCheckCnt = 0;
                pInfo.strText = "";
                pInfo.strImg = "";

                // Every field, the first included, is tested for txt= or img=; keys are
                // case-sensitive, a field with more than one '=' is ignored, and a later key
                // overrides an earlier one.
                foreach (String str in fields)
                {
                    keyValue = str.Split('=');
                    if (keyValue.Length == 2)
                    {
                        if (keyValue[0].Equals("txt"))
                        {
                            pInfo.strText = keyValue[1];
                        }
                        else if(keyValue[0].Equals("img"))
                        {
                            pInfo.strImg = keyValue[1];
                        }
                    }
                }

                return 0;
            }
            catch (Exception e)
            {
                Logger.e(e.ToString());
                return -1;
            }
        }
        /// <summary>
        /// Turns "/Canvas/2Button@Label:txt=OK" into a chain: the returned root step matches
        /// Canvas, its stSubInfo child matches the second Button and holds one check for a Label
        /// with text OK; null if any part fails to parse.
        /// </summary>
        private FindNodeInfo ParsePath(string strPath)
        {
            // Empty segments are skipped, so a leading '/' or '//' adds no step, and trailing '/'s
            // are cut so that they add no empty step either.
            string[] steps = strPath.TrimEnd('/').Split('/');
            FindNodeInfo pRoot = new FindNodeInfo();
            FindNodeInfo pParent = pRoot;

            for (int i = 0; i < steps.Length; i++)
            {
                FindNodeInfo pInfo;
                String strItem = steps[i];
                String[] parts;

                if (String.IsNullOrEmpty(strItem))
                {
                    continue;
                }

                parts = strItem.Split('@');
                // ParseNodeName only sets fields on the object, so pParent still refers to the
                // current step afterwards.
                if (ParseNodeName(parts[0], ref pParent) != 0)
                {
                    return null;
                }

                // Every non-empty '@' part after the first becomes a separate check condition
                // with its own counters; the first is the step itself.
                for (int j = 1; j < parts.Length; j++)
                {
                    String str = parts[j];
                    if (String.IsNullOrEmpty(str))
                    {
                        continue;
                    }

                    pInfo = new FindNodeInfo();
                    if (ParseNodeName(str, ref pInfo) != 0)
                    {
                        return null;
                    }
                    pParent.stCheck.Add(pInfo);
                }


                // Only the first stSubInfo entry is ever used, so steps form a single chain, and
                // no step is added after the last segment.
                if(i < steps.Length - 1)
                {
                    pInfo = new FindNodeInfo();
                    pParent.stSubInfo.Add(pInfo);
                    pParent = pParent.stSubInfo[0];
                }
            }

            return pRoot;
        }

        /// <summary>
        /// 节点过滤回调
        /// </summary>
        private bool FilterNode(GameObject obj)
        {
            return false;
        }

        private string GetNodeType(GameObject obj)
        {
            // A step's name is matched against the GameObject's name, not against a component
            // type.
            return obj.name;
        }

        private string GetNodeText(GameObject obj)
        {

            return (U3DControl.GetU3DControl(obj)).GetText().StringValue;
        }

        private string GetNodeResource(GameObject obj)
        {

            return (U3DControl.GetU3DControl(obj)).GetImage().StringValue;
        }

        /// <summary>
        /// Name must be equal; text and image are compared only when the step sets them. A full
        /// match still fails until it is the iIndex-th: with index 2 the first match moves
        /// iTmpIndex from 1 to 2 and fails, and the second and later matches succeed. The counter
        /// lives in pInfo, so the nth match depends on visiting order.
        /// </summary>
        private bool CheckNodeInfo(GameObject pNode, FindNodeInfo pInfo)
        {
            //指定GameObject的类型
            String type = GetNodeType(pNode);
            if (!pInfo.strName.Equals(type))
            {
                return false;
            }

            //文本过滤
            if(!String.IsNullOrEmpty(pInfo.strText))
            {
                if (!pInfo.strText.Equals(GetNodeText(pNode)))
                {
                    return false;
                }
            }

            //资源过滤
            if (!String.IsNullOrEmpty(pInfo.strImg))
            {
                if (!pInfo.strImg.Equals(GetNodeResource(pNode)))
                {
                    return false;
                }
            }

            if (pInfo.iTmpIndex < pInfo.iIndex)
            {
                pInfo.iTmpIndex++;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Succeeds at once without checks. Otherwise pNode and then its descendants are visited
        /// depth-first; at each, the first matching check adds one to iCheckCnt, and the walk
        /// returns true once iCheckCnt reaches the number of checks.
        /// </summary>
        private bool CheckSubNodeInfo(GameObject pNode, FindNodeInfo pInfo)
        {
            if (pInfo.stCheck.Count <= 0)
            {
                return true;
            }

            foreach (FindNodeInfo pCheck in pInfo.stCheck)
            {
                if (CheckNodeInfo(pNode, pCheck))
                {
                    pInfo.iCheckCnt++;
                    break;
                }
            }

            if (pInfo.iCheckCnt >= pInfo.stCheck.Count)
            {
                return true;
            }

            {
                Transform t = pNode.transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    if( CheckSubNodeInfo(t.GetChild(i).gameObject, pInfo))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 在指定节点下查找符合条件的节点
        /// </summary>
        private GameObject FindSubNode(GameObject pNode, FindNodeInfo pInfo)
        {
            //是否过滤该节点
            if (FilterNode(pNode))
            {
                return null;
            }

            // A node meeting the step and its checks is returned if the step is the last, else its
            // descendants are searched for the next step; a node that does not meet it passes the
            // same step to its descendants. Later steps may therefore sit at any depth below the
            // earlier match.
            if (CheckNodeInfo(pNode, pInfo))
            {
                // Cleared before each candidate so check matches counted under an earlier
                // candidate do not carry over.
                pInfo.iCheckCnt = 0;
                if (CheckSubNodeInfo(pNode, pInfo))
                {
                    if (pInfo.stSubInfo.Count > 0)
                    {
                        // Only this call's local pInfo moves on; if the subtree yields nothing,
                        // the caller continues with its siblings under the previous step.
                        pInfo = pInfo.stSubInfo[0];
                    }
                    else
                    {
                        return pNode;
                    }
                }
            }

            {
                Transform t = pNode.transform;
                for (int i = 0; i < t.childCount; i++)
                {
                    GameObject found = FindSubNode(t.GetChild(i).gameObject, pInfo);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A non-zero parentid must be an ID registered through AddGameObject, and the search
        /// covers that object and its subtree; zero searches under every root. Gives the first
        /// match, or null, also when the expression fails to parse.
        /// </summary>
        public GameObject FindByPath(uint parentid, string findexpr)
        {
            FindNodeInfo pInfo = ParsePath(findexpr);
            if (pInfo == null)
            {
                return null;
            }

            List<GameObject> nodes = new List<GameObject>();

            if (parentid > 0)
            {
                GameObject parent = FindGameObject(parentid);

				if (parent == null) {
					Logger.e("Can't get object by " + parentid );
					return null;
				}

                nodes.Add(parent);
            }
            else
            {
                Transform[] ts = GetRootTransforms();
                foreach (Transform t in ts)
                {
                    if (t != null)
                    {
                        nodes.Add(t.gameObject);
                    }
                }
            }    

            foreach (GameObject node in nodes)
            {
                // The same step chain is reused for every start node, so an index counts matches
                // across roots in the order they were listed.
                GameObject obj = FindSubNode(node, pInfo);
                if (obj != null)
                {
                    return obj;
                }
            }

            return null;
        }
    }
}
