/*
 * Starts the example game as separate processes and drives them over GameClient connections. It
 * checks that a newer game takes the listening port from a running one, and that a request on one
 * connection ends the game and closes the others.
 */
using System.IO;
using DalvaNor;
using Xunit;

namespace VelmeDor.Tests
{
    // Start and quit: each test runs its own games.
    [Collection("Example game")]
    public class LifecycleTests
    {
        [Fact]
        public void StartTakesThePortFromAnEarlierGame()
        {
            using (ExampleGame earlier = new ExampleGame())
            using (GameClient client = new GameClient())
            {
                GameTests.Find(client, "Title");
                using (ExampleGame later = new ExampleGame())
                {
                    Assert.True(earlier.Process.WaitForExit(15000));
                    Assert.Equal(0, earlier.Process.ExitCode);
                    // The earlier game has exited, so the client's connection to it is gone and
                    // Receive throws IOException.
                    Assert.Throws<IOException>(() => client.Receive());

                    ExampleGame.WaitForPort();
                    // The mark is read before the new connection is made, so the log check looks
                    // only at what the later game writes for this Find.
                    int mark = later.Mark;
                    using (GameClient again = new GameClient())
                    {
                        GameTests.Find(again, "Title");
                    }
                    Assert.Contains("handleFindElement: Title", later.LinesSince(mark));
                }
            }
        }

        [Fact]
        public void QuitClosesEveryConnectionAndEndsTheGame()
        {
            using (ExampleGame game = new ExampleGame())
            using (GameClient first = new GameClient())
            using (GameClient second = new GameClient())
            {
                GameTests.Find(second, "Title");
                // Command 177 goes over the first connection, and the second connection is the one
                // checked for closing.
                first.Send(GameClient.Request((ATCmd)177));
                Assert.True(game.Process.WaitForExit(15000));
                Assert.Equal(0, game.Process.ExitCode);
                Assert.Throws<IOException>(() => second.Receive());
            }
        }
    }
}
