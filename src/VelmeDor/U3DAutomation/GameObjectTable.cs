/*
 * Maps uint instance IDs to WeakReferences of GameObjects, so registering an object does not keep
 * it alive. Find scans the entries and removes one whose target is gone; the null test uses
 * Unity's overloaded ==, so a destroyed object counts as gone too.
 */
using System;
using System.Collections;

namespace VelmeDor.U3DAutomation
{
    class GameObjectTable : Hashtable
    {
        public GameObjectTable()
        {
        }

        public void Add(UnityEngine.GameObject obj)
        {
            this.Add((uint)obj.GetInstanceID(), new WeakReference(obj));
        }

        public UnityEngine.GameObject Find(uint instanceID)
        {
            try
            {
                foreach (DictionaryEntry entry in this)
                {

                    if ((uint)entry.Key == instanceID)
                    {
                        UnityEngine.GameObject o = (UnityEngine.GameObject)((WeakReference)entry.Value).Target;
                        if (o == null)
                        {
                            // Return follows the removal at once, so the foreach enumerator is
                            // never advanced after the table changes.
                            this.Remove(instanceID);
                            return null;
                        }

                        return o;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            return null;
        }
    }

}
