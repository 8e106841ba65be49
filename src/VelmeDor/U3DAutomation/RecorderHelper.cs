/*
 * Supports recording: finds the active, visible objects with the smallest bounds containing a
 * point, serializes the active hierarchy to XML with selected objects marked, sends that XML in
 * numbered chunks through CommandDispatcher, and builds a name path from the root to an object.
 * Visibility, bounds, text, image and component list come from U3DControl.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using UnityEngine;
using DalvaNor;

namespace VelmeDor.U3DAutomation
{
    class RecorderHelper
    {
        /// <summary>
        /// Pre-order walk keeping in objs the hits with the smallest bound area: the first hit is
        /// added, a smaller one clears the list first, an equal one is appended and a larger one is
        /// ignored; areas 500, 200, 200 leave both 200 objects.
        /// </summary>
        private static void Find(GameObject obj, Point pt, List<GameObject> objs)
        {
            if (!obj.activeInHierarchy)
            {
                return;
            }

            //如果不可见
            if (!U3DControl.GetU3DControl(obj).IsVisible().BoolValue)
            {
                return;
            }

            Rectangle r = U3DControl.GetU3DControl(obj).GetBound();

            Logger.d("Obj name is " + obj.name);
            // A null bound skips the test for this object only; its children are still visited.
            if (r != null && r.ContainPt(pt))
            {
                Logger.d("Contain Point");
                Logger.d("Obj position: x " + r._x + "y " +  r._y);
                Logger.d("Obj size is " + r._height * r._width);
                Logger.d("Ojb z is " + obj.transform.position.z);
                if (objs.Count <= 0 )
                {
                    objs.Add(obj);
                    Logger.d("Add obj " + obj.name);
                }
                else
                {
                    // All kept objects share one area, so the first one's bound stands for them
                    // all.
                    Rectangle otherR = U3DControl.GetU3DControl(objs[0]).GetBound();
                    if (r._height * r._width <= (otherR._width * otherR._height))
                    {
                        if (objs.Count > 0 && r._height * r._width < (otherR._width * otherR._height))
                        {
                            objs.Clear();
                            Logger.d("Size Clear objs");
                        }
                        objs.Add(obj);
                        Logger.d("Add obj " + obj.name);
                    }
                }
            }
 
            {
            
            Transform t = obj.transform;
            for (int i = 0; i < t.childCount; i++) {
                GameObject subObj = t.GetChild(i).gameObject;               
                    Find(subObj, pt, objs);
                }
            }
        }

        /// <summary>
        /// May return no object, or several when their areas tie.
        /// </summary>
        public static GameObject[] FindGameObjectsByPoint(Point pt)
        {
            List<GameObject> objs = new List<GameObject>();

            Transform[] ts = GameObjectManager.INSTANCE.GetRootTransforms();
            foreach (Transform t in ts)
            {
                if (t != null) {
                    Find(t.gameObject, pt, objs);
                }
            }
            
            return objs.ToArray();
        }

        private static bool IsSelected(GameObject obj, GameObject[] selectedObjs)
        {
            foreach (GameObject t in selectedObjs)
            {
                if (t.GetInstanceID() == obj.GetInstanceID())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes name, component list and the signed instance ID, which differs from the uint IDs
        /// for negative values; txt, img and visible="false" appear only when the query has no
        /// error and gives a value, so a missing visible attribute means visible or unknown.
        /// Inactive children and their subtrees are left out.
        /// </summary>
        private static XmlElement Transform2XmlElement(Transform t, GameObject[] selectedObjs, XmlDocument doc)
        {
            XmlElement e = doc.CreateElement("GameObject");
            U3DControl control = U3DControl.GetU3DControl(t.gameObject);
            e.SetAttribute("name", t.gameObject.name);
            e.SetAttribute("components", control.GetObjectType().StringValue);
            e.SetAttribute("id", t.gameObject.GetInstanceID().ToString());
            U3DResult res = control.GetText(); 
            if (res.NoError()&& !String.IsNullOrEmpty(res.StringValue))
            {
                e.SetAttribute("txt", res.StringValue);
            }

            res = control.GetImage();
            if (res.NoError() && !String.IsNullOrEmpty(res.StringValue))
            {
                e.SetAttribute("img", res.StringValue);
            }

            //如果不可见
            res = control.IsVisible();
            if (res.NoError() && !res.BoolValue)
            {
                e.SetAttribute("visible", "false");
            }

            // A null selectedObjs marks nothing as selected.
            if (selectedObjs != null && IsSelected(t.gameObject, selectedObjs))
            {
                e.SetAttribute("sel", "true");
            }

            for (int i = 0; i < t.childCount; i++)
            {
                Transform child = t.GetChild(i);
                if (child.gameObject.activeInHierarchy)
                {
                    e.AppendChild(Transform2XmlElement(child, selectedObjs, doc));
                }
            }
            return e;
        }

        public static void SendTree(int recordChannelId, GameObject[] selectedObjs)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement rootElement = doc.CreateElement("AbstractRoot");
            doc.AppendChild(rootElement);
            // The abstract root carries id 0, the value FindByPath treats as searching from every
            // root.
            rootElement.SetAttribute("id", "0");

            Transform[] ts = GameObjectManager.INSTANCE.GetRootTransforms();
            foreach (Transform t in ts)
            {
                if (t.gameObject.activeInHierarchy)
                {
                    rootElement.AppendChild(Transform2XmlElement(t, selectedObjs, doc));
                }
            }

            String xmltext = doc.InnerXml;

            // The XML is split into chunks of 100000 characters, rounded up: 250000 characters
            // give dwTotal 3, the last chunk holding 50000; empty XML gives 0 and sends nothing.
            uint dwLen = 100000;
            uint dwTotalLen = (uint)xmltext.Length;
            uint dwTotal = (dwTotalLen % dwLen == 0) ? dwTotalLen / dwLen : dwTotalLen / dwLen + 1;

            Logger.d("stATNodeTreeNotify.dwTotal=" + dwTotal);
            Logger.d("xmltext.Length = " + xmltext.Length);
            for (uint dwIndex = 1; dwIndex <= dwTotal; dwIndex++)
            {
                Command notify = new Command();
                notify.pkg.stBody.stATNodeTreeNotify = new ATNodeTreeNotify();
                notify.channelId = recordChannelId;
                notify.pkg.stBody.stATNodeTreeNotify.dwTotal = dwTotal;

                if (dwIndex != dwTotal)
                {
                    // Indices start at 1, so chunk 2 starts at offset 100000.
                    notify.pkg.stBody.stATNodeTreeNotify.szData = Command.GetBytes(xmltext.Substring((int)(dwLen * (dwIndex - 1)), (int)dwLen));
                }
                else
                {
                    notify.pkg.stBody.stATNodeTreeNotify.szData = Command.GetBytes(xmltext.Substring((int)(dwLen * (dwIndex - 1))));
                }
                Logger.d("index=" + dwIndex);
                notify.pkg.stBody.stATNodeTreeNotify.dwIndex = dwIndex;
                notify.pkg.stHead.wCmd = 130;
                // Each chunk goes out as its own command on the given channel, carrying dwTotal
                // and its own dwIndex.
                CommandDispatcher.INSTANCE.SendCommand(notify);
            }
        }

        /// <summary>
        /// Walks parent links up to the hierarchy root and joins the names with '/': Leaf under
        /// Panel under Canvas gives "/Canvas/Panel/Leaf", a root alone gives "/Canvas". Segments
        /// carry no index or '@' condition.
        /// </summary>
        public static String GenerateNamePath(GameObject obj)
        {
            GameObject r = obj;
            String path = null;
            while(r.transform.root != r.transform)
            {
                if (path == null)
                {
                    path = r.name;
                }
                else
                {
                    path = r.name + "/" + path;
                }

                r = r.transform.parent.gameObject;
            }
            if (path == null)
            {
                return "/"+r.name;
            }
            else
            {
                return "/" + r.name + "/" + path;
            }
        }
    }
}
