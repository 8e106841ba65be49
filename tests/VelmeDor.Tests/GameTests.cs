/*
 * Drives the example game's automation commands over TCP and checks both the replies and the lines
 * the game prints. xUnit builds one ExampleGame for the class and places the class in a collection
 * whose tests run one at a time, because they share that process, its log and its scene. Each test
 * opens its own GameClient, looks up elements to get their IDs, and sends requests whose header
 * dwID names an element. Helpers build the request bodies. Tests that change text, record mode or
 * log monitors set them back before they end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using DalvaNor;
using Xunit;

namespace VelmeDor.Tests
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside others, so no other test
    /// connects or prints while one is reading the game's output.
    /// </summary>
    [CollectionDefinition("Example game", DisableParallelization = true)]
    public class ExampleGameCollection
    {
    }

    // Every job in ../shared/JOBS.md but start and quit, driven over TCP against one example game.
    [Collection("Example game")]
    public class GameTests : IClassFixture<ExampleGame>
    {
        /// <summary>
        /// A reply header's iResult is an int, so the error codes are cast once here for
        /// Assert.Equal.
        /// </summary>
        const int NoError = (int)ATErrorCode.AT_ERR_NO_ERROR;
        const int Unexist = (int)ATErrorCode.AT_ERR_ELEMENT_UNEXIST;
        const int NotSupported = (int)ATErrorCode.AT_ERR_NOT_SUPPORT_METHOD;
        readonly ExampleGame game;

        public GameTests(ExampleGame game)
        {
            this.game = game;
        }

        /// <summary>
        /// The parent goes in the header's dwID and limits the search to that element, as
        /// FindByPath does with the second button. The reply carries the found element's ID.
        /// </summary>
        static ATPkg FindRequest(ATFindType type, string data, uint parent = 0)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_FIND_ELEMENT_REQ, parent);
            req.stBody.stFindElementReq = new FindElementReq();
            req.stBody.stFindElementReq.bType = (byte)type;
            req.stBody.stFindElementReq.szData = GameClient.Text(data);
            return req;
        }

        /// <summary>
        /// Fails the test unless the game found the element, so callers always get a usable ID.
        /// </summary>
        internal static uint Find(GameClient client, string data, ATFindType type = ATFindType.AT_FIND_BY_NAME, uint parent = 0)
        {
            ATPkg res = client.Call(FindRequest(type, data, parent));
            Assert.Equal(NoError, res.stHead.iResult);
            return res.stBody.stFindElementRes.dwID;
        }

        /// <summary>
        /// With a real element ID, the tests expect the touch to land on that element's centre,
        /// ignoring X and Y. With 0xffffffff, the touch lands at X and Y, as TouchReachesTheDevice
        /// shows.
        /// </summary>
        static ATPkg Touch(GameClient client, uint id, ATTouchType type, ushort x = 0, ushort y = 0)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_TOUCH_REQ, id);
            req.stBody.stTouchReq = new TouchReq();
            req.stBody.stTouchReq.bType = (byte)type;
            req.stBody.stTouchReq.X = x;
            req.stBody.stTouchReq.Y = y;
            return client.Call(req);
        }

        /// <summary>
        /// Each line is awaited for up to 5 seconds, in any order, counting only what was printed
        /// after mark.
        /// </summary>
        void AssertPrinted(int mark, params string[] expected)
        {
            foreach (string line in expected)
            {
                Assert.True(game.WaitForLine(line, mark, 5000), "not printed: " + line);
            }
        }

        [Fact]
        public void ConnectionsAreServedTogetherAndFramesInPieces()
        {
            using (GameClient first = new GameClient())
            using (GameClient second = new GameClient())
            {
                // The frame is split after its 4-byte length plus two more bytes. The game then
                // holds a partial frame from first while second's whole request arrives.
                byte[] frame = ProtocolTests.Pack(FindRequest(ATFindType.AT_FIND_BY_NAME, "Title"));
                first.SendRaw(new ArraySegment<byte>(frame, 0, 6).ToArray());
                // The pause gives the game time to read the partial bytes before the second
                // connection sends its request.
                Thread.Sleep(700);
                second.Send(FindRequest(ATFindType.AT_FIND_BY_NAME, "Title"));
                first.SendRaw(new ArraySegment<byte>(frame, 6, frame.Length - 6).ToArray());
                // second is answered while first is still incomplete. Both must then get the same
                // element ID, which shows the split frame was joined correctly.
                uint id = second.Next((int)ATCmd.AT_CMD_FIND_ELEMENT_RES).stBody.stFindElementRes.dwID;
                Assert.Equal(id, first.Next((int)ATCmd.AT_CMD_FIND_ELEMENT_RES).stBody.stFindElementRes.dwID);
            }
        }

        [Fact]
        public void AFrameOver4096BytesDropsOnlyThatConnection()
        {
            using (GameClient bad = new GameClient())
            using (GameClient good = new GameClient())
            {
                // The length bytes 0x13, 0x88 give 19 * 256 + 136 = 5000, which is over the game's
                // 4096 limit. The game closes this connection, so Receive reaches end of stream.
                bad.SendRaw(new byte[] { 0, 0, 0x13, 0x88, 0, 0, 0, 0 });
                Assert.Throws<IOException>(() => bad.Receive());
                // The other connection is still answered.
                Find(good, "Title");
            }
        }

        [Fact]
        public void FindByName()
        {
            using (GameClient client = new GameClient())
            {
                // A path from the root and a path from the parent name the same element, while the
                // plain name Title finds a different one.
                uint button = Find(client, "/UIRoot/Panel/Button");
                Assert.Equal(button, Find(client, "Panel/Button"));
                Assert.NotEqual(button, Find(client, "Title"));
                // This path gives Unexist rather than an ID.
                Assert.Equal(Unexist, client.Call(FindRequest(ATFindType.AT_FIND_BY_NAME, "/UIRoot/Hidden")).stHead.iResult);
            }
        }

        [Fact]
        public void FindByPath()
        {
            using (GameClient client = new GameClient())
            {
                // The test expects 2Button under Panel to be the same element as the Button whose
                // Label reads Options, while 3Button below finds nothing.
                uint second = Find(client, "Panel/2Button", ATFindType.AT_FIND_BY_PATH);
                Assert.Equal(second, Find(client, "Button@Label:txt=Options", ATFindType.AT_FIND_BY_PATH));
                // With dwID as parent, the path search stays under the second button, where the
                // plain name Label is found.
                uint label = Find(client, "Label", ATFindType.AT_FIND_BY_PATH, second);
                ATPkg text = client.Call(ATCmd.AT_CMD_GET_ELEMENT_TEXT_REQ, label);
                Assert.Equal("Options", GameClient.Text(text.stBody.stGetElementTextRes.szText));
                Assert.Equal(Unexist, client.Call(FindRequest(ATFindType.AT_FIND_BY_PATH, "Panel/3Button")).stHead.iResult);
                Assert.Equal(Unexist, client.Call(FindRequest(ATFindType.AT_FIND_BY_PATH, "0Button")).stHead.iResult);
            }
        }

        [Fact]
        public void TouchReachesTheDevice()
        {
            using (GameClient client = new GameClient())
            {
                uint button = Find(client, "/UIRoot/Panel/Button");
                int mark = game.Mark;
                Assert.Equal(NoError, Touch(client, button, ATTouchType.AT_TOUCH_DOWN).stHead.iResult);
                Assert.Equal(NoError, Touch(client, button, ATTouchType.AT_TOUCH_MOVE).stHead.iResult);
                // 0xffffffff names no element, so this touch lands at (10, 20). The two touches
                // above land on the button's centre, (340, 260).
                Assert.Equal(NoError, Touch(client, 0xffffffff, ATTouchType.AT_TOUCH_UP, 10, 20).stHead.iResult);
                AssertPrinted(mark, "device: touch down at (340, 260)", "device: touch move at (340, 260)",
                    "device: touch up at (10, 20)");
            }
        }

        [Fact]
        public void TouchWithoutATargetFails()
        {
            using (GameClient client = new GameClient())
            {
                // 12345 is an ID that no element has. Title exists, but its touch is answered with
                // NotSupported.
                Assert.Equal(Unexist, Touch(client, 12345, ATTouchType.AT_TOUCH_DOWN).stHead.iResult);
                Assert.Equal(NotSupported, Touch(client, Find(client, "Title"), ATTouchType.AT_TOUCH_DOWN).stHead.iResult);
            }
        }

        [Fact]
        public void BoundIsInScreenPixelsFromTheTopLeft()
        {
            using (GameClient client = new GameClient())
            {
                ElementBound bound = client.Call(ATCmd.AT_CMD_GET_ELEMENT_BOUND_REQ, Find(client, "Toggle")).stBody.stGetElementBoundRes;
                // X and Y are the top-left corner, with Y counted down from the top of the screen.
                // The centre, 240 + 200 / 2 = 340 and 420 + 80 / 2 = 460, is where AutoTravel
                // expects the Toggle to be touched.
                Assert.Equal(new[] { 240, 420, 200, 80 }, new[] { bound.X, bound.Y, bound.W, bound.H });
            }
        }

        [Fact]
        public void TextIsReadAndSet()
        {
            using (GameClient client = new GameClient())
            {
                uint title = Find(client, "Title");
                ATPkg set = GameClient.Request(ATCmd.AT_CMD_SET_ELEMENT_TEXT_REQ, title);
                set.stBody.stSetElementTextReq = new ElementText();
                set.stBody.stSetElementTextReq.szText = GameClient.Text("Paused");
                Assert.Equal(NoError, client.Call(set).stHead.iResult);
                ATPkg get = client.Call(ATCmd.AT_CMD_GET_ELEMENT_TEXT_REQ, title);
                Assert.Equal("Paused", GameClient.Text(get.stBody.stGetElementTextRes.szText));
                set.stBody.stSetElementTextReq.szText = GameClient.Text("Main Menu");
                // Puts the title back, since later tests share the same scene.
                client.Call(set);

                // The same request is reused on Panel, which has no text to read or write.
                set.stHead.dwID = Find(client, "Panel");
                Assert.Equal(NotSupported, client.Call(set).stHead.iResult);
                Assert.Equal(NotSupported, client.Call(ATCmd.AT_CMD_GET_ELEMENT_TEXT_REQ, set.stHead.dwID).stHead.iResult);
            }
        }

        static int Check(GameClient client, uint id, byte type)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_CHECK_ELEMENT_REQ, id);
            req.stBody.stCheckElementReq = new CheckElementReq();
            req.stBody.stCheckElementReq.bType = type;
            return client.Call(req).stHead.iResult;
        }

        [Fact]
        public void CheckExistAndVisible()
        {
            using (GameClient client = new GameClient())
            {
                uint button = Find(client, "Panel/Button");
                uint hidden = Find(client, "Panel/Hidden", ATFindType.AT_FIND_BY_PATH);
                Assert.Equal(NoError, Check(client, button, (byte)ATCheckType.AT_CHECK_EXIST));
                Assert.Equal(NoError, Check(client, button, (byte)ATCheckType.AT_CHECK_VISIBLE));
                Assert.Equal((int)ATErrorCode.AT_ERR_VISIBLE_INVALID, Check(client, hidden, (byte)ATCheckType.AT_CHECK_VISIBLE));
                // 9 is not a check type the game knows.
                Assert.Equal(NotSupported, Check(client, button, 9));
                Assert.Equal(Unexist, Check(client, 12345, (byte)ATCheckType.AT_CHECK_EXIST));
            }
        }

        [Fact]
        public void RecordSendsTouchedElementsAndTheTree()
        {
            using (GameClient client = new GameClient())
            {
                uint button = Find(client, "/UIRoot/Panel/Button");
                // Record mode makes the game send frames the client did not ask for. The finally
                // block leaves record mode even if an assertion fails, so later tests don't
                // receive them.
                Assert.Equal(NoError, client.Call(ATCmd.AT_CMD_ENTER_RECORD_REQ).stHead.iResult);
                try
                {
                    ATPkg print = GameClient.Request(ATCmd.AT_CMD_PRINT_NODE_TREE_REQ);
                    print.stBody.stPrintNodeTreeReq = new PrintNodeTreeReq();
                    print.stBody.stPrintNodeTreeReq.bStart = 1;
                    // bStart = 1 asks for the node tree, which is read below as the frame with
                    // command 130.
                    client.Call(print);
                    Touch(client, button, ATTouchType.AT_TOUCH_DOWN);
                    // Touch's Call waited only for the touch reply. The event may have come before
                    // that reply and been set aside in Early, where Next finds it.
                    ATPkg evt = client.Next((int)ATCmd.AT_CMD_TOUCH_EVT);
                    Assert.Equal("/UIRoot/Panel/Button", GameClient.Text(evt.stBody.stATTouchNotify.szData));
                    ATNodeTreeNotify tree = client.Next(130).stBody.stATNodeTreeNotify;
                    // One node is expected: the touched button, with its component list, ID,
                    // sprite name and sel attribute.
                    Assert.Equal(1u, tree.dwTotal);
                    Assert.Contains("<GameObject name=\"Button\" components=\"Transform,BoxCollider,UIButton,UISprite\" id=\""
                        + button + "\" img=\"btn_start\" sel=\"true\">", GameClient.Text(tree.szData));
                    Touch(client, button, ATTouchType.AT_TOUCH_UP);
                }
                finally
                {
                    Assert.Equal(NoError, client.Call(ATCmd.AT_CMD_EXIT_RECORD_REQ).stHead.iResult);
                }
                // After leaving record mode, these touches are followed by a heartbeat round trip,
                // and Early must then hold nothing left over.
                Touch(client, button, ATTouchType.AT_TOUCH_DOWN);
                Touch(client, button, ATTouchType.AT_TOUCH_UP);
                client.Call(ATCmd.AT_CMD_TRAVEL_HEARTBEAT_REQ);
                Assert.Empty(client.Early);
            }
        }

        [Fact]
        public void ParentAndChildren()
        {
            using (GameClient client = new GameClient())
            {
                uint root = Find(client, "/UIRoot");
                uint panel = Find(client, "/UIRoot/Panel");
                Assert.Equal(root, client.Call(ATCmd.AT_CMD_GET_PARENT_REQ, panel).stBody.stGetParentRes.dwParent);
                // The game answers that the root is its own parent.
                Assert.Equal(root, client.Call(ATCmd.AT_CMD_GET_PARENT_REQ, root).stBody.stGetParentRes.dwParent);
                GetChildrenRes children = client.Call(ATCmd.AT_CMD_GET_CHILDREN_REQ, panel).stBody.stGetChildrenRes;
                // Panel has seven children, and the one at index 5, the sixth, is Hidden.
                Assert.Equal(7, children.wNum);
                Assert.Equal(Find(client, "Panel/Hidden", ATFindType.AT_FIND_BY_PATH), children.Child[5]);
                Assert.Equal(Unexist, client.Call(ATCmd.AT_CMD_GET_PARENT_REQ, 12345).stHead.iResult);
            }
        }

        [Fact]
        public void ImageIsTheSpriteName()
        {
            using (GameClient client = new GameClient())
            {
                ATPkg image = client.Call(ATCmd.AT_CMD_GET_ELEMENT_IMAGE_REQ, Find(client, "Panel/2Button", ATFindType.AT_FIND_BY_PATH));
                Assert.Equal("btn_options", GameClient.Text(image.stBody.stGetElementImageRes.szImage));
                Assert.Equal(NotSupported, client.Call(ATCmd.AT_CMD_GET_ELEMENT_IMAGE_REQ, Find(client, "Title")).stHead.iResult);
            }
        }

        [Fact]
        public void TypeListsTheComponents()
        {
            using (GameClient client = new GameClient())
            {
                ATPkg type = client.Call(ATCmd.AT_CMD_GET_ELEMENT_TYPE_REQ, Find(client, "Listener"));
                // Component type names are joined by commas, with Transform first.
                Assert.Equal("Transform,BoxCollider,UIEventListener", GameClient.Text(type.stBody.stGetElementTypeRes.szType));
            }
        }

        [Fact]
        public void HighlightFlashesTheBoundFourTimes()
        {
            using (GameClient client = new GameClient())
            {
                // 12345 is unknown for both highlight types, 0 here and 1 below.
                ATPkg req = GameClient.Request(ATCmd.AT_CMD_ELEMENT_HIGHLIGHT_REQ, 12345);
                req.stBody.stElementHighlightReq = new ElementHighlightReq();
                Assert.Equal(Unexist, client.Call(req).stHead.iResult);
                req.stBody.stElementHighlightReq.bType = 1;
                Assert.Equal(Unexist, client.Call(req).stHead.iResult);

                req.stHead.dwID = Find(client, "Listener");
                // Mark is taken before the highlight, so only the boxes it draws are counted.
                int mark = game.Mark;
                Assert.Equal(NoError, client.Call(req).stHead.iResult);
                List<string> drawn = null;
                // Polls every 100 ms, for up to 10 seconds, until eight GUI.Box lines are seen.
                // GUI prints a line only when a frame's boxes differ from the frame before, so the
                // flashing shows up as changes.
                for (int i = 0; i < 100 && (drawn == null || drawn.Count < 8); i++)
                {
                    Thread.Sleep(100);
                    drawn = game.LinesSince(mark).FindAll(line => line.StartsWith("GUI.Box:"));
                }
                // Finding no new lines after another second shows that the flashing has stopped.
                Thread.Sleep(1000);
                Assert.Equal(drawn.Count, game.LinesSince(mark).FindAll(line => line.StartsWith("GUI.Box:")).Count);
                Assert.Equal(8, drawn.Count);
                // Four of the eight lines show Listener's bound, [840, 420, 200, 80]. The other
                // four come between the flashes.
                Assert.Equal(4, drawn.FindAll(line => line == "GUI.Box: [840, 420, 200, 80]").Count);
            }
        }

        [Fact]
        public void EnabledAndVisible()
        {
            using (GameClient client = new GameClient())
            {
                uint button = Find(client, "Panel/Button");
                uint disabled = Find(client, "Disabled");
                uint hidden = Find(client, "Panel/Hidden", ATFindType.AT_FIND_BY_PATH);
                // bResult is 1 or 0. Disabled is visible but not enabled, and Hidden is not
                // visible.
                Assert.Equal(1, client.Call(ATCmd.AT_CMD_IS_ENABLE_REQ, button).stBody.stIsEnableRes.bResult);
                Assert.Equal(0, client.Call(ATCmd.AT_CMD_IS_ENABLE_REQ, disabled).stBody.stIsEnableRes.bResult);
                Assert.Equal(1, client.Call(ATCmd.AT_CMD_IS_VISIBLE_REQ, disabled).stBody.stIsVisibleRes.bResult);
                Assert.Equal(0, client.Call(ATCmd.AT_CMD_IS_VISIBLE_REQ, hidden).stBody.stIsVisibleRes.bResult);
            }
        }

        [Fact]
        public void ElementsByComponentType()
        {
            using (GameClient client = new GameClient())
            {
                ATPkg req = GameClient.Request(ATCmd.AT_CMD_GET_ELEMENT_BY_TYPE_REQ);
                req.stBody.stGetElementByTypeReq = new GetElementByTypeReq();
                req.stBody.stGetElementByTypeReq.szType = GameClient.Text("UIButton");
                GetElementByTypeRes res = client.Call(req).stBody.stGetElementByTypeRes;
                // With dwID 0 the search covers the scene, and the three UIButton IDs are expected
                // in this order.
                Assert.Equal(3u, res.dwNum);
                Assert.Equal(new uint[] { Find(client, "Panel/Button"), Find(client, "Panel/2Button", ATFindType.AT_FIND_BY_PATH),
                    Find(client, "Disabled") }, new ArraySegment<uint>(res.ID, 0, 3).ToArray());

                // With dwID set, only the UILabel under the second button is found.
                req.stHead.dwID = Find(client, "Panel/2Button", ATFindType.AT_FIND_BY_PATH);
                req.stBody.stGetElementByTypeReq.szType = GameClient.Text("UILabel");
                res = client.Call(req).stBody.stGetElementByTypeRes;
                Assert.Equal(1u, res.dwNum);
                Assert.Equal(Find(client, "Label", ATFindType.AT_FIND_BY_PATH, req.stHead.dwID), res.ID[0]);
            }
        }

        static void Monitor(GameClient client, string message, string stack)
        {
            // Clears earlier monitors, then drains any logs they had collected, so the new
            // monitor's count starts from zero.
            client.Call(ATCmd.AT_CMD_CLEAR_MONITOR_REQ);
            client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ);
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_ADD_LOG_MONITOR_REQ);
            req.stBody.stLogMonitorReq = new LogMonitorReq();
            // A log is collected when its text matches the message filter and its stack trace
            // matches the stack filter. LogMonitorFilters passes an empty stack filter to match on
            // the message alone.
            req.stBody.stLogMonitorReq.szMessageFilter = GameClient.Text(message);
            req.stBody.stLogMonitorReq.szStackFilter = GameClient.Text(stack);
            Assert.Equal(NoError, client.Call(req).stHead.iResult);
        }

        static void HighlightMissing(GameClient client)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_ELEMENT_HIGHLIGHT_REQ, 12345);
            req.stBody.stElementHighlightReq = new ElementHighlightReq();
            // Highlighting the unknown ID 12345 makes the game log "Can't find gameobject: 12345"
            // from handleHighlight. The reply is not checked.
            client.Call(req);
        }

        [Fact]
        public void LogMonitorReturnsMatchingLogsOnce()
        {
            using (GameClient client = new GameClient())
            {
                Monitor(client, "Can't find gameobject", "CommandHandler.handleHighlight");
                HighlightMissing(client);
                GetExceptionsRes res = client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes;
                Assert.Equal(1u, res.dwCount);
                Assert.Equal("Can't find gameobject: 12345", GameClient.Text(res.astExceptions[0].szMessage));
                Assert.Contains("handleHighlight", GameClient.Text(res.astExceptions[0].szStack));
                // Each collected log is handed out once, so a second fetch finds none.
                Assert.Equal(0u, client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes.dwCount);

                client.Call(ATCmd.AT_CMD_CLEAR_MONITOR_REQ);
                HighlightMissing(client);
                // With the monitor cleared, the same log is no longer collected.
                Assert.Equal(0u, client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes.dwCount);
            }
        }

        [Fact]
        public void LogMonitorFilters()
        {
            using (GameClient client = new GameClient())
            {
                // The message matches, but no stack frame does, so nothing is collected.
                Monitor(client, "Can't find gameobject", "NoSuchFrame");
                HighlightMissing(client);
                Assert.Equal(0u, client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes.dwCount);

                // A log longer than U3DException's 255 bytes is cut at a character's end.
                Monitor(client, "handleFindElement", "");
                // The 120 é characters take 240 bytes in UTF-8, so the message is 19 bytes of
                // prefix plus 240, which is 259. Cutting it to fit 255 keeps 118 characters, 19 +
                // 236 = 255 bytes.
                client.Call(FindRequest(ATFindType.AT_FIND_BY_NAME, new string('\u00e9', 120)));
                GetExceptionsRes res = client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes;
                Assert.Equal("handleFindElement: " + new string('\u00e9', 118), GameClient.Text(res.astExceptions[0].szMessage));

                // The travel status logs a path for each of the scene's 11 active objects.
                Monitor(client, "Full path is", "");
                client.Call(ATCmd.AT_CMD_TRAVEL_LAYER_STATUS_REQ);
                Assert.Equal(10u, client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes.dwCount);
                // A second fetch returns nothing. The monitor is then cleared so later tests start
                // without it.
                Assert.Equal(0u, client.Call(ATCmd.AT_CMD_GET_EXCEPTIONS_REQ).stBody.stGetExceptionsRes.dwCount);
                client.Call(ATCmd.AT_CMD_CLEAR_MONITOR_REQ);
            }
        }

        static ATPkg Property(GameClient client, uint id, string component, string attribute)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_GET_ELEMENT_PROPERTY_REQ, id);
            req.stBody.stElementPropertyReq = new ElementPropertyReq();
            req.stBody.stElementPropertyReq.szComponent = GameClient.Text(component);
            req.stBody.stElementPropertyReq.szAttributeName = GameClient.Text(attribute);
            return client.Call(req);
        }

        [Fact]
        public void PropertyOfAComponent()
        {
            using (GameClient client = new GameClient())
            {
                uint button = Find(client, "Panel/Button");
                Assert.Equal("btn_start", GameClient.Text(Property(client, button, "UISprite", "spriteName").stBody.stElementPropertyRes.szProperty));
                // Values come back as text, so a bool reads True.
                Assert.Equal("True", GameClient.Text(Property(client, button, "UIButton", "isEnabled").stBody.stElementPropertyRes.szProperty));
                // A component the button lacks, or the atlas attribute of one it has, gives
                // NotSupported.
                Assert.Equal(NotSupported, Property(client, button, "UILabel", "text").stHead.iResult);
                Assert.Equal(NotSupported, Property(client, button, "UISprite", "atlas").stHead.iResult);
            }
        }

        static ATPkg Travel(GameClient client, uint type, string name, params float[] points)
        {
            ATPkg req = GameClient.Request(ATCmd.AT_CMD_TRAVEL_ACTION_REQ);
            AutoTravelActionReq action = req.stBody.stAutoTravelActionReq = new AutoTravelActionReq();
            action.dwOptype = type;
            action.szName = GameClient.Text(name);
            // points holds x, y pairs, so 6 values make 3 points. An odd last value is dropped by
            // the integer division.
            action.dwNum = (uint)points.Length / 2;
            for (int i = 0; i < points.Length / 2; i++)
            {
                action.astPoints[i].x = points[2 * i];
                action.astPoints[i].y = points[2 * i + 1];
            }
            return client.Call(req);
        }

        [Fact]
        public void AutoTravel()
        {
            using (GameClient client = new GameClient())
            {
                AutoTravelLayerStatusRes status = client.Call(ATCmd.AT_CMD_TRAVEL_LAYER_STATUS_REQ).stBody.stAutoTravelLayerStatusRes;
                // One layer, UIRoot, is expected, with its nodes listed by full path. The two
                // Buttons under Panel share a path, so that path appears twice.
                Assert.Equal(1, status.bNum);
                Assert.Equal("UIRoot", GameClient.Text(status.astLayerStatusArr[0].szLayername));
                List<string> nodes = new List<string>();
                for (int i = 0; i < status.astLayerStatusArr[0].iNum; i++)
                {
                    nodes.Add(GameClient.Text(status.astLayerStatusArr[0].astNodes[i].szNodename));
                }
                Assert.Equal(new[] { "/UIRoot/Panel/Listener", "/UIRoot/Panel/Toggle", "/UIRoot/Panel/Button", "/UIRoot/Panel/Button" }, nodes);

                int mark = game.Mark;
                // Going by the lines awaited below: type 1 touches a named element's centre with
                // down, move and up. Type 2 taps its one point. Type 3 presses the named element,
                // moves to the first point and lifts at the second. Type 4 presses the first
                // point, moves through the middle one and lifts at the last.
                Assert.Equal(NoError, Travel(client, 1, "/UIRoot/Panel/Toggle").stHead.iResult);
                Assert.Equal(NoError, Travel(client, 2, "", 5, 6).stHead.iResult);
                Assert.Equal(NoError, Travel(client, 3, "Listener", 900, 400, 950, 410).stHead.iResult);
                Assert.Equal(NoError, Travel(client, 4, "", 1, 2, 3, 4, 7, 8).stHead.iResult);
                AssertPrinted(mark, "device: touch down at (340, 460)", "device: touch move at (340, 460)", "device: touch up at (340, 460)",
                    "device: touch down at (5, 6)", "device: touch up at (5, 6)",
                    "device: touch down at (940, 460)", "device: touch move at (900, 400)", "device: touch up at (950, 410)",
                    "device: touch down at (1, 2)", "device: touch move at (3, 4)", "device: touch up at (7, 8)");
                Assert.Equal(Unexist, Travel(client, 1, "Nothing").stHead.iResult);
                // Type 2 with no points is missing its argument.
                Assert.Equal((int)ATErrorCode.AT_ERR_MISSING_ARGUMENT, Travel(client, 2, "").stHead.iResult);
                // The heartbeat still succeeds after the failed actions.
                Assert.Equal(NoError, client.Call(ATCmd.AT_CMD_TRAVEL_HEARTBEAT_REQ).stHead.iResult);
            }
        }

        [Fact]
        public void ACommandWithNoHandlerIsDroppedWithoutAReply()
        {
            using (GameClient client = new GameClient())
            {
                // 999 is not a command the game handles. The heartbeat's reply is awaited next,
                // and Early must hold no other frame.
                client.Send(GameClient.Request((ATCmd)999));
                client.Call(ATCmd.AT_CMD_TRAVEL_HEARTBEAT_REQ);
                Assert.Empty(client.Early);
            }
        }
    }
}
