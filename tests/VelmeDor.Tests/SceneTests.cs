/*
 * Builds the example's scene once in this process and checks the SDK's lookups against it. It
 * covers GameObjectManager path queries with their index, image and text filters, RecorderHelper
 * hit testing and name paths, and one CommandHandler handler run on an oversized layer.
 */
using System.Reflection;
using DalvaNor;
using UnityEngine;
using VelmeDor.U3DAutomation;
using Xunit;

namespace VelmeDor.Tests
{
    // The SDK's lookups over the example's scene, built in this process.
    public class SceneTests
    {
        /// <summary>
        /// The static constructor runs once before the class is first used, so every test shares
        /// one scene and must leave it as the others expect.
        /// </summary>
        static SceneTests()
        {
            SampleGame.Program.BuildScene();
        }

        static GameObject Path(string path, uint parent = 0)
        {
            return GameObjectManager.INSTANCE.FindByPath(parent, path);
        }

        static string Text(GameObject obj)
        {
            return U3DControl.GetU3DControl(obj).GetText().StringValue;
        }

        [Fact]
        public void PathGrammar()
        {
            GameObject first = GameObject.Find("/UIRoot/Panel/Button");
            // A number before a name picks among same-named siblings here: 2Button differs from
            // the first Button, while 0Button and Panel/3Button find nothing.
            GameObject second = Path("Panel/2Button");
            Assert.Same(first, Path("/UIRoot/Panel/Button"));
            Assert.NotSame(first, second);
            Assert.Equal("btn_options", U3DControl.GetU3DControl(second).GetImage().StringValue);
            Assert.Same(second, Path("Button:img=btn_options"));
            // Name@Child:txt=Text returns the named object whose child matches, not the child
            // itself.
            Assert.Same(second, Path("Panel/Button@Label:txt=Options"));
            Assert.Same(first, Path("Button@Label:txt=Start"));
            GameObject label = Path("Label:txt=Options");
            Assert.Equal("Options", Text(label));
            // AddGameObject returns the id that makes second the parent, so Label is looked up
            // beneath it; an unknown id such as 12345 gives null.
            Assert.Same(label, Path("Label", GameObjectManager.INSTANCE.AddGameObject(second)));

            Assert.Null(Path("Panel/3Button"));
            Assert.Null(Path("Button@Label:txt=Nothing"));
            Assert.Null(Path("0Button"));
            Assert.Null(Path("Panel/:txt=Start"));
            Assert.Null(Path("Label", 12345));
        }

        [Fact]
        public void PointHitsTheSmallestActiveElement()
        {
            // Each point yields a one-element array, and (5,5) hits nothing smaller than Panel.
            Assert.Equal(new[] { GameObject.Find("/UIRoot/Panel/Button") }, RecorderHelper.FindGameObjectsByPoint(new Point(340, 260)));
            // The inactive Hidden lies inside Toggle and is smaller.
            Assert.Equal(new[] { GameObject.Find("Toggle") }, RecorderHelper.FindGameObjectsByPoint(new Point(340, 460)));
            Assert.Equal(new[] { GameObject.Find("Panel") }, RecorderHelper.FindGameObjectsByPoint(new Point(5, 5)));
        }

        [Fact]
        public void NamePathsAreFoundAgain()
        {
            foreach (GameObject obj in (GameObject[])Object.FindObjectsOfType(typeof(GameObject)))
            {
                string path = RecorderHelper.GenerateNamePath(obj);
                // Paths are compared, not objects, so same-named siblings that share one name path
                // still pass.
                Assert.Equal(path, RecorderHelper.GenerateNamePath(GameObjectManager.INSTANCE.FindGameObject(path)));
            }
            GameObject label = Path("Label:txt=Start");
            Assert.Equal("/UIRoot/Panel/Button/Label", RecorderHelper.GenerateNamePath(label));
            Assert.Same(label, GameObjectManager.INSTANCE.FindGameObject("/UIRoot/Panel/Button/Label"));
        }

        [Fact]
        public void TravelStatusOfALayerWithMoreElementsThanNodeSlots()
        {
            GameObject crowd = new GameObject("Crowd");
            for (int i = 0; i < 130; i++)
            {
                GameObject item = new GameObject("Item");
                item.transform.SetParent(crowd.transform);
                item.AddComponent<UIButton>();
            }
            // The handler is private and reached through reflection; Invoke wraps any exception it
            // throws in TargetInvocationException, which fails the test.
            try
            {
                // The reply has no channel to go to here; the handler must get that far.
                typeof(CommandHandler).GetMethod("handleGetClickableObjs", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(CommandHandler.INSTANCE, new object[] { 0, new ATPkg() });
            }
            finally
            {
                // Runs even when the call fails, so the 130 extra buttons do not change what the
                // other tests find in the shared scene.
                crowd.SetActive(false);
            }
        }
    }
}
